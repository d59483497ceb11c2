// The start: does the host's part for the overworld. It builds the scene from the game's classes,
// runs one frame per line of input and prints what the scripts log.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class Overworld
{
	/// <summary>
	/// Each input line's frame lasts this many seconds of game time, so a line starting with a
	/// repeat count of 20 covers one second.
	/// </summary>
	public const float FrameTime = 0.05f;

	public static void Main() => Play(System.Console.In, System.Console.Out);

	/// <summary>A scene object with its tag, position and components, as the host places it.</summary>
	public static GameObject Make(string name, string tag, Vector3 position, params System.Type[] components)
	{
		GameObject g = new GameObject(name, components) { tag = tag };
		g.transform.position = position;
		return g;
	}

	public static T Get<T>(GameObject g) where T : Component => (T)g.GetComponent(typeof(T));

	/// <summary>
	/// The engine treats colliders as spheres that touch when their distance is at most the sum of
	/// their radii; with Link and the sword both at radius 2, Link touches the sword once within 4
	/// units of (20, 0, 0).
	/// </summary>
	static GameObject Touchable(GameObject g, float radius)
	{
		Get<Collider>(g).radius = radius;
		return g;
	}

	/// <summary>Master, Link, the camera with its hints, the sword, a heart, the stairs and an enemy cloud.</summary>
	public static Master Build()
	{
		Master master = Get<Master>(Make("Master", "Master", Vector3.zero, typeof(Master)));

		GameObject fade = Engine.Prefab("FadeOut", typeof(Renderer), typeof(FadeOut));
		GameObject link = Make("Link", "Player", Vector3.zero, typeof(CharacterController), typeof(AudioSource), typeof(LinkWalker));
		Touchable(link, 2);
		LinkWalker walker = Get<LinkWalker>(link);
		(walker.fadeOut, walker.panOut) = (fade, fade);

		GameObject camera = Make("Main Camera", "MainCamera", new Vector3(0, 100, 0), typeof(AudioSource), typeof(CameraFollow));
		camera.audio.Play();
		CameraFollow follow = Get<CameraFollow>(camera);
		follow.message1 = Make("Message1", "Untagged", Vector3.zero, typeof(AutoDisable));
		follow.message2 = Make("Message2", "Untagged", Vector3.zero, typeof(AutoDisable));
		follow.message3 = Make("Message3", "Untagged", Vector3.zero, typeof(AutoDisable));
		follow.message4 = Make("Message4", "Untagged", Vector3.zero, typeof(AutoDisable));

		GameObject sword = Touchable(Make("Sword", "Item", new Vector3(20, 0, 0), typeof(Renderer), typeof(Collider), typeof(DestroyObjects)), 2);
		Get<DestroyObjects>(sword).zero = true;
		Touchable(Make("Heart", "Heart", new Vector3(0, 0, 20), typeof(Collider)), 2);
		Touchable(Make("Entrance1", "Stairs", new Vector3(-35, 0, 45), typeof(Collider)), 2);
		Touchable(Make("Exit1", "Stairs", new Vector3(0, 0, -190), typeof(Collider)), 2);

		// Prefabs are made without a tag, so the tag is set afterwards; Instantiate copies it into
		// each clone.
		GameObject heartDrop = Touchable(Engine.Prefab("Heart", typeof(Collider)), 2);
		heartDrop.tag = "Heart";
		GameObject sparkle = Engine.Prefab("Sparkle", typeof(EnemyDestroyed));
		Get<EnemyDestroyed>(sparkle).heartDrop = heartDrop;
		GameObject enemy = Touchable(Engine.Prefab("Octorok", typeof(CharacterController), typeof(AudioSource), typeof(EnemyMover), typeof(Renderer), typeof(EnemyAnimation)), 3);
		enemy.tag = "Enemy";
		Get<EnemyMover>(enemy).sparkle = sparkle;
		Get<EnemyAnimation>(enemy).enemy = enemy;
		GameObject cloud = Make("Cloud", "Untagged", Vector3.zero, typeof(Renderer), typeof(EnemyCreated));
		EnemyCreated created = Get<EnemyCreated>(cloud);
		created.max = Make("Max", "Untagged", new Vector3(200, 0, 60));
		created.min = Make("Min", "Untagged", new Vector3(60, 0, -60));
		(created.enemy1, created.enemy2, created.cloudEnd) = (enemy, enemy, new Material());
		return master;
	}

	/// <summary>
	/// Plays the overworld: each line is one frame's input, "Name=value" setting an axis and a bare
	/// name pressing a button, with an optional leading repeat count. At the end prints Link's
	/// position and Master's fields.
	/// </summary>
	public static Master Play(TextReader input, TextWriter output)
	{
		// Engine state is static, so it is reset before building, or a second call would keep the
		// first scene.
		Engine.Reset();
		Master master = Build();
		HashSet<string> axes = new HashSet<string>();
		string line;
		// The line number counts every line read, skipped ones included, so the error message
		// points at the right line.
		for (int number = 1; (line = input.ReadLine()) != null; number++)
		{
			// A null separator splits on any whitespace, and runs of spaces give no empty words:
			// "20 Horizontal=1 Fire1" gives the count 20, the axis Horizontal at 1 and the button
			// Fire1.
			List<string> words = new List<string>(line.Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries));
			int repeat = 1;
			// A blank line still runs one frame with every axis at zero; a count of zero or less
			// runs no frame.
			if (words.Count > 0 && int.TryParse(words[0], out int count))
			{
				repeat = count;
				words.RemoveAt(0);
			}
			Dictionary<string, float> values = new Dictionary<string, float>();
			List<string> buttons = new List<string>();
			string bad = null;
			foreach (string word in words)
			{
				// "a=b=c" splits into three parts and marks the line as bad.
				string[] parts = word.Split('=');
				if (parts.Length == 1)
				{
					buttons.Add(word);
				}
				else if (parts.Length != 2 || !float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float value))
				{
					bad = word;
				}
				else
				{
					values[parts[0]] = value;
				}
			}
			// One unreadable word drops the whole line, so no frame runs for it.
			if (bad != null)
			{
				output.WriteLine("Line " + number + " skipped: cannot read \"" + bad + "\"");
				continue;
			}
			for (int i = 0; i < repeat; i++)
			{
				// The engine keeps an axis value until it is set again, so every axis seen so far
				// is zeroed first; an axis is held only on lines that name it.
				foreach (string axis in axes)
				{
					Engine.SetAxis(axis, 0);
				}
				foreach (KeyValuePair<string, float> pair in values)
				{
					Engine.SetAxis(pair.Key, pair.Value);
					axes.Add(pair.Key);
				}
				// The engine clears presses after each frame, so the buttons are pressed again on
				// every repeated frame.
				buttons.ForEach(Engine.Press);
				Engine.Frame(FrameTime);
			}
		}
		output.WriteLine("Link is at " + GameObject.FindWithTag("Player").transform.position);
		// DeclaredOnly leaves out fields inherited from the base classes, so only Master's own
		// state is printed.
		foreach (FieldInfo field in typeof(Master).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			output.WriteLine("Master." + field.Name + " = " + field.GetValue(master));
		}
		return master;
	}
}
