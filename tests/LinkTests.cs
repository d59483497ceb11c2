/*
 * Tests drive a Player-tagged object carrying LinkWalker through scripted frames and check its
 * movement, pickups, sword slashes, enemy damage, stairs and scene changes against the shared
 * Master. The constructor gives the player a radius-1 controller and adds a main camera whose
 * audio is playing. Touch drops a tagged collider beside the player so the next frame registers
 * contact. Each test sets axes or presses a button, runs whole frames of Step seconds through Run,
 * then asserts on positions and Master fields.
 */
using UnityEngine;
using Xunit;

public class LinkTests : SceneTest
{
	readonly GameObject link;
	readonly LinkWalker walker;
	readonly GameObject camera;

	public LinkTests()
	{
		link = Make("Link", "Player", Vector3.zero, typeof(CharacterController), typeof(AudioSource), typeof(LinkWalker));
		Get<CharacterController>(link).radius = 1;
		walker = Get<LinkWalker>(link);
		// One Fade prefab serves both fields; the dungeon test finds its clone by the name
		// "Fade(Clone)".
		walker.fadeOut = walker.panOut = Engine.Prefab("Fade", typeof(Renderer), typeof(FadeOut));
		camera = Make("Camera", "MainCamera", Vector3.zero, typeof(AudioSource));
		// Music starts playing here so the stairs test can observe it stopping.
		camera.audio.Play();
	}

	GameObject Touch(string name, string tag)
	{
		// At x = 1.5 with both radii 1, the centres are 1.5 apart, less than the summed radii of
		// 2, so the shapes overlap at once.
		GameObject thing = Make(name, tag, new Vector3(1.5f, 0, 0), typeof(Renderer), typeof(Collider));
		Get<Collider>(thing).radius = 1;
		return thing;
	}

	/// <summary>
	/// Each row maps a facing and an axis input to a world direction. Four frames (0.2 s / 0.05)
	/// are expected to cover 10 units; for example, facing 1 with horizontal 1 ends at z = -10.
	/// </summary>
	[Theory]
	[InlineData(0, 1, 0, 1, 0)]
	[InlineData(0, 1, 1, 0, 1)]
	[InlineData(1, 1, 0, 0, -1)]
	[InlineData(1, 0, 1, 1, 0)]
	[InlineData(2, 1, 0, -1, 0)]
	[InlineData(3, 0, 1, -1, 0)]
	public void LinkWalker_WalksByDirectionMapping(int direction, float horizontal, float vertical, float dx, float dz)
	{
		walker.direction = direction;
		Engine.SetAxis("Horizontal", horizontal);
		Engine.SetAxis("Vertical", vertical);
		Run(0.2f);
		Assert.Equal(dx * 10, link.transform.position.x, 3);
		Assert.Equal(dz * 10, link.transform.position.z, 3);
	}

	[Fact]
	public void LinkWalker_PicksUpAnItemFrozenAndGetsTheSword()
	{
		GameObject item = Touch("Sword", "Item");
		// A Sword pickup sets walker.item and fades the item's colour alpha to 0.
		Run(Step);
		Assert.True(walker.item);
		Assert.Equal(0, item.renderer.material.color.a);
		GameObject heart = Touch("Heart", "Heart");
		Run(Step);
		// A heart adds one life; the enemy test shows one hit dropping life to 5, so the start is
		// 6.
		Assert.Equal(7, master.life);
		Assert.False(heart);
		Engine.SetAxis("Horizontal", -1);
		// While holding the item, pressing left for about 1.85 s leaves x at 0; after 0.2 s more
		// the item is destroyed, the sword is granted and movement resumes.
		Run(1.85f);
		Assert.Equal(0, link.transform.position.x);
		Assert.True(item);
		Assert.False(master.sword);
		Run(0.2f);
		Assert.False(item);
		Assert.True(master.sword);
		Assert.True(walker.swordOn);
		Assert.True(link.transform.position.x < 0);
	}

	[Fact]
	public void LinkWalker_SlashesOnlyWithTheSwordAndAfterTheCooldown()
	{
		// Without swordOn, Attack is ignored.
		Engine.Press("Attack");
		Run(Step);
		Assert.Equal(0, master.slashCount);

		walker.swordOn = true;
		Engine.Press("Attack");
		Run(Step);
		Assert.Equal(1, master.slashCount);
		Assert.True(walker.attack);
		// A press 0.2 s after a slash is ignored; once attack clears about 0.55 s after the slash,
		// the next press counts.
		Run(0.2f);
		Engine.Press("Attack");
		Run(Step);
		Assert.Equal(1, master.slashCount);
		Run(0.3f);
		Assert.False(walker.attack);
		Engine.Press("Attack");
		Run(Step);
		Assert.Equal(2, master.slashCount);
	}

	[Fact]
	public void LinkWalker_LosesALifeWithKnockbackOnEnemyContactOncePerWindow()
	{
		// The first contact costs one life and knocks the player from 0 to -6.
		GameObject enemy = Touch("Octorok", "Enemy");
		Run(Step);
		Assert.Equal(5, master.life);
		Assert.Equal(-6, link.transform.position.x, 3);
		// At -4.5 the enemy again overlaps the player at -6, yet no life is lost within 0.3 s; by
		// 0.6 s another hit lands and pushes the player another 6 units to -12.
		enemy.transform.position = new Vector3(-4.5f, 0, 0);
		Run(0.3f);
		Assert.Equal(5, master.life);
		Run(0.3f);
		Assert.Equal(4, master.life);
		Assert.Equal(-12, link.transform.position.x, 3);
	}

	[Fact]
	public void LinkWalker_TakesEntrance1StairsAfterStairsTime()
	{
		// After 0.5 s the stairs state is 1, the music is stopped and the player has not moved; by
		// 1.1 s the state is 0 and z is -170.
		Touch("Entrance1", "Stairs");
		Run(0.5f);
		Assert.Equal(1, walker.stairs);
		Assert.False(camera.audio.isPlaying);
		Assert.Equal(0, link.transform.position.z);
		Run(0.6f);
		Assert.Equal(0, walker.stairs);
		Assert.Equal(-170, link.transform.position.z);
	}

	[Fact]
	public void LinkWalker_EntersADungeonThatSetsTheLevelAndLoadsItsScene()
	{
		// With counter at 2, the fade sits at (-160, 20, -120) after 1 s while level is still 2;
		// after 2.1 s the level is 3, counter is 0 and LostHills is loaded.
		master.counter = 2;
		Touch("LostHills", "Stairs");
		Run(1f);
		Assert.Equal(new Vector3(-160, 20, -120), GameObject.Find("Fade(Clone)").transform.position);
		Assert.Equal(2, master.level);
		Run(1.1f);
		Assert.Equal(3, master.level);
		Assert.Equal(0, master.counter);
		Assert.Equal("LostHills", Application.loadedLevelName);
	}

	[Fact]
	public void LinkWalker_TheThirdTriforcePieceLoadsTheCredits()
	{
		(master.triforce1, master.triforce2, master.triforceCount) = (true, true, 2);
		GameObject piece = Touch("Triforce 3", "Triforce");
		Run(Step);
		Assert.Equal(3, master.triforceCount);
		Assert.True(walker.triforce);
		// While the triforce pickup is active, a heart still adds life but the piece count stays
		// at 3.
		Touch("Heart", "Heart");
		Run(Step);
		Assert.Equal(3, master.triforceCount);
		Assert.Equal(7, master.life);
		Run(3.05f);
		Assert.Equal(12, master.level);
		Assert.True(master.triforce3 && master.justGotTri3);
		Assert.Equal("CreditsScreen", Application.loadedLevelName);
		Assert.False(piece);
	}

	[Fact]
	public void CharacterRotate_TurnsByTheTiltAxesWithTheCursorHidden()
	{
		// At 90 degrees per second, one second of RotateX 1 turns local forward (0, 0, 1) into
		// world (1, 0, 0).
		link.AddComponent<CharacterRotate>().speed = 90;
		Engine.SetAxis("RotateX", 1);
		Run(1f);
		Assert.False(Screen.showCursor);
		Vector3 forward = link.transform.TransformDirection(new Vector3(0, 0, 1));
		Assert.Equal(1, forward.x, 3);
		Assert.Equal(0, forward.z, 3);
	}
}
