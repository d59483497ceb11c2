/*
 * Tests cover DestroyObjects, Master's by-name calls and TimedObjectDestructor, each built fresh
 * in the scene. Item makes an Item-tagged object whose four DestroyObjects flags each pick one
 * condition to check against Master. Master is driven through UnityRuntimeServices.Invoke by
 * method name, then read back directly or through dynamic property lookup.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Xunit;

public class ObjectTests : SceneTest
{
	GameObject Item(bool zero, bool one, bool two, bool three)
	{
		GameObject item = Make("Item", "Item", Vector3.zero, typeof(DestroyObjects));
		DestroyObjects d = Get<DestroyObjects>(item);
		(d.zero, d.one, d.two, d.three) = (zero, one, two, three);
		return item;
	}

	[Fact]
	public void DestroyObjects_RemovesCollectedItemsAndKeepsThirdPieceAwayUntilTwoAreHeld()
	{
		// With the sword and piece 1 held, their items vanish on the first frame and piece 2
		// stays. Piece 3 is removed while fewer than two pieces are held, and a new one survives
		// once triforce2 is set.
		master.sword = true;
		master.triforce1 = true;
		GameObject sword = Item(true, false, false, false);
		GameObject piece1 = Item(false, true, false, false);
		GameObject piece2 = Item(false, false, true, false);
		GameObject piece3 = Item(false, false, false, true);
		Run(Step);
		Assert.False(sword);
		Assert.False(piece1);
		Assert.True(piece2);
		Assert.False(piece3);

		master.triforce2 = true;
		piece3 = Item(false, false, false, true);
		Run(Step);
		Assert.True(piece3);
	}

	[Fact]
	public void Master_KeepsTheStateItsCallersChangeByName()
	{
		// Two lifePlus and one lifeMinus net one life, taking it to 7; two counterPlus calls give
		// a counter of 2.
		foreach (string call in new[] { "lifePlus", "lifePlus", "lifeMinus", "counterPlus", "counterPlus", "slashPlus", "killPlus", "dropPlus", "triforcePlus", "swordGot", "triforce1Got", "triforce2Got", "roadsEntered" })
		{
			UnityRuntimeServices.Invoke(master, call, new object[0], typeof(MonoBehaviour));
		}
		// Level is read through runtime property lookup and unboxed as an int.
		Assert.Equal(2, RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(master, "level")));
		Assert.Equal((7, 2, 1, 1, 1, 1), (master.life, master.counter, master.slashCount, master.killCount, master.dropCount, master.triforceCount));
		Assert.True(master.sword && master.triforce1 && master.justGotTri1 && master.triforce2 && master.justGotTri2 && master.justGotRoads);
		Assert.False(master.triforce3 || master.justGotTri3);
		UnityRuntimeServices.Invoke(master, "counterReset", new object[0], typeof(MonoBehaviour));
		Assert.Equal(0, master.counter);
	}

	[Theory]
	[InlineData(false, false)]
	[InlineData(true, true)]
	public void TimedObjectDestructor_DestroysAfterTimeOutKeepingDetachedChildren(bool detach, bool childStays)
	{
		GameObject prefab = Engine.Prefab("Smoke", typeof(TimedObjectDestructor));
		TimedObjectDestructor timed = Get<TimedObjectDestructor>(prefab);
		(timed.timeOut, timed.detachChildren) = (0.5f, detach);
		// Puff is parented to the prefab, so the instantiated smoke carries it as a child.
		Engine.Prefab("Puff").transform.parent = prefab.transform;
		GameObject smoke = (GameObject)Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
		GameObject puff = GameObject.Find("Puff");
		// With a 0.5 s timeout, both objects exist at 0.45 s and the smoke is gone by 0.55 s; Puff
		// outlives it only when detachChildren is set.
		Run(0.45f);
		Assert.True(smoke && puff);
		Run(0.1f);
		Assert.False(smoke);
		Assert.Equal(childStays, (bool)puff);
	}
}
