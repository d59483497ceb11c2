using UnityEngine;
using Xunit;

// The engine's state is one per process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds its own scene from the game's classes, as the host does, with Master in it.
/// </summary>
public abstract class SceneTest
{
	protected const float Step = 0.05f;

	protected readonly Master master;

	protected SceneTest()
	{
		Engine.Reset();
		Random.seed = 1;
		master = Get<Master>(Make("Master", "Master", Vector3.zero, typeof(Master)));
	}

	protected static GameObject Make(string name, string tag, Vector3 position, params System.Type[] components) => Overworld.Make(name, tag, position, components);

	protected static T Get<T>(GameObject g) where T : Component => Overworld.Get<T>(g);

	/// <summary>Runs frames of Step seconds for about the given time.</summary>
	protected static void Run(float seconds) => Engine.Frame(Step, (int)System.Math.Round(seconds / Step));
}
