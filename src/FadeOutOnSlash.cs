/*
 * Fades the object to quarter opacity over fadeInTime after delayInTime. Whenever Attack input is
 * non-zero, it fades out over fadeOutTime after delayOutTime and removes itself through destroy,
 * named as the onComplete callback.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using RuntimeServices = Boo.Lang.Runtime.RuntimeServices;

[System.Serializable]
public class FadeOutOnSlash : MonoBehaviour
{
	public float fadeInTime;

	public float fadeOutTime;

	public float delayInTime;

	public float delayOutTime;

	public FadeOutOnSlash()
	{
		fadeInTime = 2f;
		fadeOutTime = 2f;
		delayInTime = 1f;
		delayOutTime = 1f;
	}

	public virtual void Start()
	{
		iTween.FadeTo(gameObject, iTween.Hash(new object[6] { "alpha", 0.25f, "time", fadeInTime, "delay", delayInTime }));
	}

	public virtual void Update()
	{
		// Unlike the move and tilt variants, there is no start-up guard, so Attack counts from the
		// first frame.
		if (Input.GetAxis("Attack") != 0f)
		{
			iTween.FadeTo(gameObject, iTween.Hash(new object[8]
			{
				"alpha",
				0,
				"time",
				fadeOutTime,
				"delay",
				delayOutTime,
				"onComplete",
				"destroy"
			}));
		}
	}

	public virtual void destroy()
	{
		Object.Destroy(gameObject);
	}
}
