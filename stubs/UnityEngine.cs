// Stand-in for the engine's scripting API (the engine is not rebuilt here): only the members the
// scripts call, plus what the host in Engine.cs needs to run them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>False when null or destroyed, as the engine tests its objects.</summary>
		public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;

		/// <summary>
		/// Only a GameObject can be copied here; any other Object fails the cast, unlike the
		/// engine, which instantiates any Object.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Instantiate((GameObject)original, position, rotation);

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) => Engine.doomed.Add(obj);

		public static void DestroyObject(Object obj) => Destroy(obj);

		public static void DestroyImmediate(Object obj) => Engine.Kill(obj);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		internal List<Component> components = new List<Component>();
		internal bool inScene;

		/// <summary>A new object in the scene, its Transform first, then the given components.</summary>
		public GameObject(string name, params Type[] components) : this(true, name, components)
		{
		}

		internal GameObject(bool inScene, string name, params Type[] components)
		{
			this.name = name;
			this.inScene = inScene;
			this.components.Add(new Transform { gameObject = this });
			if (inScene)
			{
				Engine.scene.Add(this);
			}
			foreach (Type type in components)
			{
				AddComponent(type);
			}
		}

		public Transform transform => (Transform)components[0];

		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));

		public AudioSource audio => (AudioSource)GetComponent(typeof(AudioSource));

		/// <summary>Adds the component; in the scene it wakes at once (Awake).</summary>
		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (inScene)
			{
				Engine.Send(component, "Awake");
			}
			return component;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);

		public static GameObject Find(string name) => Engine.Live().Find(g => g.name == name);

		/// <summary>
		/// An undefined tag simply finds nothing here, where the engine throws.
		/// </summary>
		public static GameObject FindWithTag(string tag) => Engine.Live().Find(g => g.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public Transform transform => gameObject.transform;

		public Renderer renderer => gameObject.renderer;

		public AudioSource audio => gameObject.audio;

		public GUIText guiText => (GUIText)GetComponent(typeof(GUIText));

		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		/// <summary>
		/// A message nobody receives is silently dropped here, while the engine by default logs an
		/// error.
		/// </summary>
		public void SendMessage(string methodName) => Engine.SendMessage(gameObject, methodName);

		internal virtual Component Clone() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine_Auto(IEnumerator routine) => Engine.StartCoroutine(this, routine);

		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
	}

	public class Transform : Component
	{
		Vector3 world;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		/// <summary>
		/// Setting rotation does not turn the children here, unlike the engine, where they rotate
		/// with their parent.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;

		/// <summary>Moving a transform carries its children along.</summary>
		public Vector3 position
		{
			get => world;
			set
			{
				foreach (Transform child in children)
				{
					child.position += value - world;
				}
				world = value;
			}
		}

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public void Rotate(Vector3 eulerAngles) => rotation = rotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);

		public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

		public void DetachChildren()
		{
			foreach (Transform child in children.ToArray())
			{
				child.parent = null;
			}
		}
	}

	public class Texture : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
		public Texture mainTexture;
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();

		public Material()
		{
		}

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
			colors = new Dictionary<string, Color>(source.colors);
			offsets = new Dictionary<string, Vector2>(source.offsets);
			scales = new Dictionary<string, Vector2>(source.scales);
		}

		public void SetColor(string propertyName, Color value) => colors[propertyName] = value;

		public Color GetColor(string propertyName) => colors[propertyName];

		public void SetTextureOffset(string propertyName, Vector2 offset) => offsets[propertyName] = offset;

		public Vector2 GetTextureOffset(string propertyName) => offsets[propertyName];

		public void SetTextureScale(string propertyName, Vector2 scale) => scales[propertyName] = scale;

		public Vector2 GetTextureScale(string propertyName) => scales[propertyName];
	}

	public class Renderer : Component
	{
		public Material material = new Material();

		/// <summary>Each copy of a renderer gets its own material.</summary>
		internal override Component Clone()
		{
			Renderer copy = (Renderer)base.Clone();
			copy.material = new Material(material);
			return copy;
		}
	}

	public class AudioSource : Component
	{
		public bool isPlaying;
		public int oneShots;

		public void PlayOneShot(AudioClip clip) => oneShots++;

		/// <summary>
		/// No sound plays here, and isPlaying stays true until Stop, whereas the engine clears it
		/// when the clip ends.
		/// </summary>
		public void Play() => isPlaying = true;

		public void Stop() => isPlaying = false;
	}

	public class GUIText : Component
	{
		public string text = "";
	}

	/// <summary>A sphere of this radius around the object's position.</summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	[Flags]
	public enum CollisionFlags
	{
		None = 0,
		Below = 4
	}

	public class CharacterController : Collider
	{
		public Vector3 velocity { get; private set; }

		/// <summary>Moves by motion, stopping on the ground plane y = 0.</summary>
		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 start = transform.position;
			Vector3 end = start + motion;
			CollisionFlags flags = CollisionFlags.None;
			if (end.y < 0)
			{
				end.y = 0;
				flags = CollisionFlags.Below;
			}
			transform.position = end;
			velocity = (end - start) * (1 / Time.deltaTime);
			return flags;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The required type is ignored here; the engine adds the missing component when this
		/// script is added.
		/// </summary>
		public RequireComponent(Type requiredComponent)
		{
		}
	}

	public static class Time
	{
		internal static double now;

		public static float time => (float)now;

		public static float deltaTime { get; internal set; }
	}

	public static class Input
	{
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static HashSet<string> pressed = new HashSet<string>();

		/// <summary>
		/// An axis never set reads 0 here, where the engine throws for an axis it does not know;
		/// GetButtonDown likewise just gives false.
		/// </summary>
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;

		public static bool GetButtonDown(string buttonName) => pressed.Contains(buttonName);
	}

	public static class Screen
	{
		public static bool showCursor = true;
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static int seed
		{
			set => generator = new System.Random(value);
		}

		/// <summary>From min up to but not including max.</summary>
		public static int Range(int min, int max) => generator.Next(min, max);

		/// <summary>
		/// Never returns max here, while the engine's float Range includes it.
		/// </summary>
		public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>No scenes exist here: the level's name is kept and printed.</summary>
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			Console.WriteLine("Loading level " + name);
		}
	}
}
