/*
 * Fades its object in on wake: alpha snaps to 0 at once, then tweens to fully opaque over
 * fadeInTime after delayInTime seconds. destroy removes the object.
 */
using UnityEngine;

[System.Serializable]
public class FadeOut : MonoBehaviour
{
	public float fadeInTime;

	public float delayInTime;

	public FadeOut()
	{
		fadeInTime = 1f;
		delayInTime = 1f;
	}

	public virtual void Awake()
	{
		iTween.FadeTo(gameObject, iTween.Hash(new object[6] { "alpha", 0, "time", 0, "delay", 0 }));
		iTween.FadeTo(gameObject, iTween.Hash(new object[6] { "alpha", 1f, "time", fadeInTime, "delay", delayInTime }));
	}

	public virtual void destroy()
	{
		Object.Destroy(gameObject);
	}
}
