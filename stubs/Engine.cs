// Stand-in for the engine's player loop (the engine is not rebuilt here): the host builds objects,
// sets input and runs frames; this calls the scripts' message methods by name, as the engine does.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double resumeAt;
		}

		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		static List<Routine> routines = new List<Routine>();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static int frame;

		/// <summary>Empties the scene and sets time, input and the loaded level back to the start.</summary>
		public static void Reset()
		{
			scene.Clear();
			doomed.Clear();
			invokes.Clear();
			routines.Clear();
			started.Clear();
			touching.Clear();
			frame = 0;
			Time.now = 0;
			Time.deltaTime = 0;
			Input.axes.Clear();
			Input.pressed.Clear();
			Screen.showCursor = true;
			Application.loadedLevelName = null;
		}

		/// <summary>An object kept out of the scene (not updated, not found) for Instantiate to copy.</summary>
		public static GameObject Prefab(string name, params System.Type[] components) => new GameObject(false, name, components);

		/// <summary>The axis reads this value until it is set again.</summary>
		public static void SetAxis(string axisName, float value) => Input.axes[axisName] = value;

		/// <summary>The button is down for the next frame only.</summary>
		public static void Press(string buttonName) => Input.pressed.Add(buttonName);

		/// <summary>
		/// Runs count frames of the given length each: Start for new scripts, Update, coroutines,
		/// Invoke'd calls, trigger messages, then the frame's Destroy calls take effect.
		/// </summary>
		public static void Frame(float seconds, int count = 1)
		{
			for (int n = 0; n < count; n++)
			{
				frame++;
				Time.now += seconds;
				Time.deltaTime = seconds;
				List<MonoBehaviour> behaviours = Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
				foreach (MonoBehaviour b in behaviours)
				{
					if (started.Add(b))
					{
						Send(b, "Start");
					}
				}
				behaviours.ForEach(b => Send(b, "Update"));
				foreach (Routine r in routines.ToArray())
				{
					if (r.frame < frame && Time.now >= r.resumeAt)
					{
						Step(r);
					}
				}
				foreach ((MonoBehaviour owner, string method, double due) call in invokes.ToArray())
				{
					if (Time.now >= call.due)
					{
						invokes.Remove(call);
						Send(call.owner, call.method);
					}
				}
				Triggers();
				foreach (Object o in doomed.ToArray())
				{
					Kill(o);
				}
				doomed.Clear();
				Input.pressed.Clear();
			}
		}

		internal static List<GameObject> Live() => scene.FindAll(g => g.active);

		/// <summary>Calls the named message method if the script has one; one that returns IEnumerator runs as a coroutine.</summary>
		internal static void Send(Component target, string message, params object[] args)
		{
			MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (target is MonoBehaviour behaviour && behaviour && method != null)
			{
				object result = method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
				if (result is IEnumerator routine)
				{
					StartCoroutine(behaviour, routine);
				}
			}
		}

		internal static void SendMessage(GameObject target, string message, params object[] args)
		{
			foreach (Component c in target.components.ToArray())
			{
				Send(c, message, args);
			}
		}

		/// <summary>Runs the routine to its first yield now; the loop resumes it from the next frame on.</summary>
		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			if (!r.owner || !r.body.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			r.frame = frame;
			r.resumeAt = r.body.Current is WaitForSeconds wait ? Time.now + wait.seconds : 0;
		}

		/// <summary>Colliders touch while their spheres meet; both sides hear of it with the other's collider.</summary>
		static void Triggers()
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject g in Live())
			{
				if (g.GetComponent(typeof(Collider)) is Collider c)
				{
					colliders.Add(c);
				}
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					if ((colliders[i].transform.position - colliders[j].transform.position).magnitude <= colliders[i].radius + colliders[j].radius)
					{
						now.Add((colliders[i], colliders[j]));
					}
				}
			}
			foreach ((Collider a, Collider b) pair in now)
			{
				Touch(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
			}
			foreach ((Collider a, Collider b) pair in touching)
			{
				if (!now.Contains(pair) && pair.a && pair.b)
				{
					Touch(pair, "OnTriggerExit");
				}
			}
			touching = now;
		}

		static void Touch((Collider a, Collider b) pair, string message)
		{
			SendMessage(pair.a.gameObject, message, pair.b);
			SendMessage(pair.b.gameObject, message, pair.a);
		}

		/// <summary>Removes a component, or an object with its children, from the scene at once.</summary>
		internal static void Kill(Object o)
		{
			o.destroyed = true;
			if (o is Component c)
			{
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject g = (GameObject)o;
			scene.Remove(g);
			g.components.ForEach(k => k.destroyed = true);
			g.transform.parent = null;
			foreach (Transform child in g.transform.children.ToArray())
			{
				Kill(child.gameObject);
			}
		}

		/// <summary>
		/// Copies the object with its children and components into the scene; fields that led inside
		/// the original lead to the copy's parts. The copy's scripts wake (Awake).
		/// </summary>
		internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			Copy(original, map);
			foreach (Component copy in map.Values.OfType<Component>())
			{
				for (System.Type t = copy.GetType(); t != typeof(object); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (f.GetValue(copy) is Object value && map.TryGetValue(value, out Object inner))
						{
							f.SetValue(copy, inner);
						}
					}
				}
				if (copy is Transform transform)
				{
					transform.children = transform.children.ConvertAll(child => (Transform)map[child]);
				}
			}
			GameObject root = (GameObject)map[original];
			root.name += "(Clone)";
			root.transform.parent = null;
			root.transform.position = position;
			root.transform.rotation = rotation;
			foreach (MonoBehaviour b in map.Values.OfType<MonoBehaviour>())
			{
				Send(b, "Awake");
			}
			return root;
		}

		static void Copy(GameObject original, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(true, original.name) { tag = original.tag, active = original.active };
			map[original] = copy;
			copy.components = original.components.ConvertAll(c => (Component)(map[c] = c.Clone()));
			foreach (Transform child in original.transform.children)
			{
				Copy(child.gameObject, map);
			}
		}
	}
}
