/*
 * Fades the object out and removes it like the move variant, but the trigger is any non-zero
 * RotateX, RotateY, Mouse X or Mouse Y axis once startTime seconds have passed.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using RuntimeServices = Boo.Lang.Runtime.RuntimeServices;

[System.Serializable]
public class FadeOutOnTilt : MonoBehaviour
{
	public float startTime;

	private float startTimer;

	public float delayTime;

	public float fadeInTime;

	public FadeOutOnTilt()
	{
		startTime = 1f;
		fadeInTime = 1f;
	}

	public virtual void Start()
	{
		startTimer = Time.time;
	}

	public virtual void Update()
	{
		// The chain stops testing at the first axis found non-zero.
		bool flag = Input.GetAxis("RotateX") != 0f;
		if (!flag)
		{
			flag = Input.GetAxis("RotateY") != 0f;
		}
		if (!flag)
		{
			flag = Input.GetAxis("Mouse X") != 0f;
		}
		if (!flag)
		{
			flag = Input.GetAxis("Mouse Y") != 0f;
		}
		// delayTime is never set in the constructor, so unless set in the Inspector the fade
		// begins at once.
		if (flag && !(Time.time <= startTimer + startTime))
		{
			iTween.FadeTo(gameObject, iTween.Hash(new object[8]
			{
				"alpha",
				0,
				"time",
				fadeInTime,
				"delay",
				delayTime,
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
