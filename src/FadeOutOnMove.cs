/*
 * Once startTime seconds have passed since Start and Horizontal or Vertical input is non-zero,
 * fades the object to transparent over fadeInTime after delayTime. iTween then calls destroy by
 * name to remove it.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using RuntimeServices = Boo.Lang.Runtime.RuntimeServices;

[System.Serializable]
public class FadeOutOnMove : MonoBehaviour
{
	public float startTime;

	private float startTimer;

	public float delayTime;

	public float fadeInTime;

	public FadeOutOnMove()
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
		bool flag = Input.GetAxis("Horizontal") != 0f;
		if (!flag)
		{
			flag = Input.GetAxis("Vertical") != 0f;
		}
		// A new fade is issued on every frame that the input stays held.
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
