/*
 * At start, removes its object according to the Master-tagged object's item flags and the ticked
 * marker. A zero object goes once sword is held, one with triforce1, two with triforce2 and three
 * with triforce3.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using RuntimeServices = Boo.Lang.Runtime.RuntimeServices;

[System.Serializable]
public class DestroyObjects : MonoBehaviour
{
	public object master;

	public bool zero;

	public bool one;

	public bool two;

	public bool three;

	public DestroyObjects()
	{
	}

	public virtual void Start()
	{
		master = GameObject.FindWithTag("Master").GetComponent("Master");
		if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(master, "sword")) && zero)
		{
			Object.Destroy(gameObject);
		}
		if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(master, "triforce1")) && one)
		{
			Object.Destroy(gameObject);
		}
		if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(master, "triforce2")) && two)
		{
			Object.Destroy(gameObject);
		}
		if (RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(master, "triforce3")) && three)
		{
			Object.Destroy(gameObject);
		}
		// A three-marked object also goes while triforce1 or triforce2 is missing. It survives
		// only when both are held and triforce3 is not.
		if (!RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(master, "triforce1")) || !RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(master, "triforce2")))
		{
			if (three)
			{
				Object.Destroy(gameObject);
			}
		}
	}
}
