/*
 * Deactivates its own game object in Awake, so the object starts the scene inactive.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using RuntimeServices = Boo.Lang.Runtime.RuntimeServices;

[System.Serializable]
public class AutoDisable : MonoBehaviour
{
	public AutoDisable()
	{
	}

	public virtual void Awake()
	{
		gameObject.active = false;
	}
}
