/*
 * Checks the hint and camera scripts in scenes built by SceneTest, mostly through the alpha of
 * each hint's material colour as frames, axes and Destroy calls act on it.
 * FadesOnInputOnlyAfterStartTime serves both the move and the tilt script, which differ only in
 * their axis.
 */
using UnityEngine;
using Xunit;

public class HintTests : SceneTest
{
	static float Alpha(GameObject g) => g.renderer.material.color.a;

	[Fact]
	public void AutoDisable_HidesItsObjectOnLoad()
	{
		GameObject hint = Make("Hint", "Untagged", Vector3.zero, typeof(AutoDisable));
		Assert.False(hint.active);
		// GameObject.Find skips inactive objects, so the hidden hint can no longer be found.
		Assert.Null(GameObject.Find("Hint"));
	}

	[Fact]
	public void AutoTyper_TypesOneLetterPerPauseWithSoundAndAnEmptyMessageTypesNothing()
	{
		GameObject text = Make("Text", "Untagged", Vector3.zero, typeof(GUIText), typeof(AudioSource), typeof(AutoTyper));
		AutoTyper typer = Get<AutoTyper>(text);
		typer.typedMessage = "Hi!";
		typer.textSound = new AudioClip();
		// The second typer has no AudioSource and an empty message, and its text must stay empty.
		AutoTyper silent = Get<AutoTyper>(Make("Empty", "Untagged", Vector3.zero, typeof(GUIText), typeof(AutoTyper)));
		silent.typedMessage = "";
		Run(Step);
		Assert.Equal("H", Get<GUIText>(text).text);
		// The second letter appears between 0.15 and 0.25 seconds after the first; three letters
		// give three one-shots.
		Run(0.15f);
		Assert.Equal("H", Get<GUIText>(text).text);
		Run(0.1f);
		Assert.Equal("Hi", Get<GUIText>(text).text);
		Run(1f);
		Assert.Equal("Hi!", Get<GUIText>(text).text);
		Assert.Equal(3, text.audio.oneShots);
		Assert.Equal("", silent.guiText.text);
	}

	[Fact]
	public void CameraFollow_SlidesBetweenColumnsAndShowsTheMissingItemsHintUnderground()
	{
		GameObject link = Make("Link", "Player", Vector3.zero);
		GameObject camera = Make("Camera", "MainCamera", Vector3.zero, typeof(CameraFollow));
		CameraFollow follow = Get<CameraFollow>(camera);
		GameObject[] hints = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			hints[i] = Make("Message" + (i + 1), "Untagged", Vector3.zero, typeof(AutoDisable));
		}
		(follow.message1, follow.message2, follow.message3, follow.message4) = (hints[0], hints[1], hints[2], hints[3]);
		Run(Step);
		link.transform.position = new Vector3(100, 0, 0);
		Run(Step);
		// With Link at x 100, the camera slides 160 along x: about 80 after half a second and all
		// of it after one.
		Run(0.5f);
		Assert.Equal(80, camera.transform.position.x, 0);
		Run(0.5f);
		Assert.Equal(160, camera.transform.position.x, 3);
		Assert.True(follow.right);

		// Underground (Link at z -100), the camera sits at z -120, and the third hint shows only
		// while triforce2 is missing; the other hints stay hidden.
		master.triforce2 = true;
		link.transform.position = new Vector3(100, 0, -100);
		Run(Step);
		Assert.Equal(-120, camera.transform.position.z, 3);
		Assert.False(hints[2].active);
		master.triforce2 = false;
		link.transform.position = new Vector3(100, 0, 0);
		Run(Step);
		link.transform.position = new Vector3(100, 0, -100);
		Run(Step);
		Assert.True(hints[2].active);
		Assert.False(hints[0].active || hints[1].active || hints[3].active);

		link.transform.position = new Vector3(100, 0, 0);
		Run(Step);
		Assert.Equal(0, camera.transform.position.z, 3);
		Assert.False(hints[2].active);
	}

	[Fact]
	public void FadeOut_StartsClearThenFadesInAfterItsDelay()
	{
		GameObject prefab = Engine.Prefab("Fade", typeof(Renderer), typeof(FadeOut));
		// The copy's FadeOut wakes on Instantiate and starts clear; the prefab keeps alpha 1
		// because each renderer copy gets its own material.
		GameObject fade = (GameObject)Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
		Assert.Equal(0, Alpha(fade));
		Run(1.5f);
		Assert.Equal(0.5f, Alpha(fade), 2);
		Run(0.6f);
		Assert.Equal(1, Alpha(fade));
		Assert.Equal(1, Alpha(prefab));
	}

	/// <summary>Input before startTime leaves the hint; input after it fades the hint out and destroys it.</summary>
	void FadesOnInputOnlyAfterStartTime(System.Type script, string axis)
	{
		GameObject hint = Make("Hint", "Untagged", Vector3.zero, typeof(Renderer), script);
		// Input in the first half second is ignored; input after it brings the hint to mid-alpha
		// within 0.5 seconds.
		Engine.SetAxis(axis, -1);
		Run(0.5f);
		Engine.SetAxis(axis, 0);
		Run(1f);
		Assert.Equal(1, Alpha(hint));
		Engine.SetAxis(axis, -1);
		Run(Step);
		Engine.SetAxis(axis, 0);
		Run(0.5f);
		Assert.InRange(Alpha(hint), 0.3f, 0.7f);
		Run(0.6f);
		Assert.False(hint);
	}

	[Fact]
	public void FadeOutOnMove_FadesAndDestroysOnMoveOnlyAfterStartTime() => FadesOnInputOnlyAfterStartTime(typeof(FadeOutOnMove), "Vertical");

	[Fact]
	public void FadeOutOnSlash_DimsToAQuarterThenFadesAndDestroysOnAttack()
	{
		GameObject hint = Make("Hint", "Untagged", Vector3.zero, typeof(Renderer), typeof(FadeOutOnSlash));
		// The slash hint is expected to dim to 0.25 by 3.1 seconds, then outlive an attack by 2
		// seconds and be gone by 3.1.
		Run(3.1f);
		Assert.Equal(0.25f, Alpha(hint), 3);
		Engine.SetAxis("Attack", 1);
		Run(Step);
		Engine.SetAxis("Attack", 0);
		Run(2f);
		Assert.True(hint);
		Run(1.1f);
		Assert.False(hint);
	}

	[Fact]
	public void FadeOutOnTilt_FadesAndDestroysOnTiltOnlyAfterStartTime() => FadesOnInputOnlyAfterStartTime(typeof(FadeOutOnTilt), "RotateX");
}
