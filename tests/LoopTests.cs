/*
 * Tests check that a loopCharacter piece leaving the play area bounded by the Max and Min objects
 * is copied to the opposite edge. On some levels the tests also expect Master.counter to track the
 * order of exits. The constructor makes one prefab per facing name and wires each of them to all
 * four. That wiring lets a copy spawn with any facing. Spawn places an unrotated Link clone.
 * CopyOnMove gives a piece one frame inside the area before moving it, so the next frame sees the
 * crossing.
 */
using UnityEngine;
using Xunit;

public class LoopTests : SceneTest
{
	readonly GameObject[] prefabs = new GameObject[4];

	/// <summary>A play area from -100 to 100 on both axes, and one Link prefab per facing.</summary>
	public LoopTests()
	{
		Make("Max", "Untagged", new Vector3(100, 0, 100));
		Make("Min", "Untagged", new Vector3(-100, 0, -100));
		string[] names = { "Link", "Link90", "Link180", "Link270" };
		for (int i = 0; i < 4; i++)
		{
			// Every prefab must exist before any is wired, hence two loops.
			prefabs[i] = Engine.Prefab(names[i], typeof(loopCharacter));
		}
		foreach (GameObject prefab in prefabs)
		{
			Prefabs(prefab);
		}
	}

	void Prefabs(GameObject g)
	{
		loopCharacter loop = Get<loopCharacter>(g);
		(loop.linkPrefab, loop.link90Prefab, loop.link180Prefab, loop.link270Prefab) = (prefabs[0], prefabs[1], prefabs[2], prefabs[3]);
	}

	GameObject Spawn(float x, float z) => (GameObject)Object.Instantiate(prefabs[0], new Vector3(x, 0, z), Quaternion.identity);

	/// <summary>Starts a piece inside the area, then moves it to (x, z).</summary>
	Vector3 CopyOnMove(float x, float z, string copy)
	{
		GameObject piece = Make("Piece", "Player", Vector3.zero, typeof(loopCharacter));
		Prefabs(piece);
		Run(Step);
		piece.transform.position = new Vector3(x, 0, z);
		Run(Step);
		return GameObject.Find(copy).transform.position;
	}

	[Fact]
	public void loopCharacter_CopiesAtTheOppositeEdge()
	{
		// Moving to z = 96, near the top edge at 100, puts a copy at z = -105 with x kept at 10.
		Assert.Equal(new Vector3(10, 0, -105), CopyOnMove(10, 96, "Link(Clone)"));
	}

	[Fact]
	public void loopCharacter_Level9OffsetsTheVerticalCopy()
	{
		master.level = 9;
		// On level 9 the same move places the copy at x = -150 instead of 10.
		Assert.Equal(new Vector3(-150, 0, -105), CopyOnMove(10, 96, "Link(Clone)"));
	}

	[Fact]
	public void loopCharacter_Level7TurnsAndShiftsTheCopy()
	{
		master.level = 7;
		// On level 7, crossing the right edge at x = 96 produces a Link180 copy at (94.99, -90).
		Assert.Equal(new Vector3(94.99f, 0, -90), CopyOnMove(96, 30, "Link180(Clone)"));
	}

	[Fact]
	public void loopCharacter_Level3CountsExitsPastTheTopAndResetsOnOthers()
	{
		master.level = 3;
		// On level 3, two pieces past the top remove the piece and raise counter to 2; an exit to
		// the left resets it.
		GameObject piece = Spawn(0, 110);
		Spawn(0, 110);
		Run(Step);
		Assert.False(piece);
		Assert.Equal(2, master.counter);
		Spawn(-110, 0);
		Run(Step);
		Assert.Equal(0, master.counter);
	}

	[Fact]
	public void loopCharacter_Level6CountsOnlyTheRightOrderOfExits()
	{
		master.level = 6;
		(float x, float z, int counter)[] exits = { (0, 110, 1), (-110, 0, 2), (0, -110, 3), (-110, 0, 4), (0, -110, 0), (0, 110, 1), (110, 0, 0) };
		foreach ((float x, float z, int counter) in exits)
		{
			Spawn(x, z);
			Run(Step);
			Assert.Equal(counter, master.counter);
		}
	}
}
