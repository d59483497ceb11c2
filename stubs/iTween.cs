// Stand-in for iTween, a third-party engine script that no package registry serves: Hash, MoveTo
// and FadeTo, linear. Each call is its own tween, a component on the object that moves with the
// frames and dies with it.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Hashtable args;
	bool fade;
	float launched;
	bool running;
	Vector3 from;
	float fromAlpha;

	/// <summary>Pairs of name and value into a table.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	/// <summary>Moves only the named axes (x, y, z) to their values over "time" after "delay" seconds.</summary>
	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, false);

	/// <summary>Moves the alpha of the renderer's material colour to "alpha"; then sends "onComplete", if given.</summary>
	public static void FadeTo(GameObject target, Hashtable args) => Launch(target, args, true);

	static void Launch(GameObject target, Hashtable args, bool fade)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.fade = fade;
		tween.launched = Time.time;
		tween.Update();
	}

	float Get(string key) => args.Contains(key) ? Convert.ToSingle(args[key]) : 0;

	public virtual void Update()
	{
		float elapsed = Time.time - launched - Get("delay");
		if (elapsed < 0)
		{
			return;
		}
		if (!running)
		{
			running = true;
			from = transform.position;
			fromAlpha = fade ? renderer.material.color.a : 0;
		}
		float t = Get("time") > 0 ? Math.Min(elapsed / Get("time"), 1) : 1;
		if (fade)
		{
			renderer.material.color.a = fromAlpha + (Get("alpha") - fromAlpha) * t;
		}
		else
		{
			Vector3 p = transform.position;
			p.x = args.Contains("x") ? from.x + (Get("x") - from.x) * t : p.x;
			p.y = args.Contains("y") ? from.y + (Get("y") - from.y) * t : p.y;
			p.z = args.Contains("z") ? from.z + (Get("z") - from.z) * t : p.z;
			transform.position = p;
		}
		if (t >= 1)
		{
			DestroyImmediate(this);
			if (args["onComplete"] is string message)
			{
				SendMessage(message);
			}
		}
	}
}
