/*
 * Hides the mouse cursor on start, then each frame turns the object about its y and z axes by the
 * RotateX and RotateY inputs, in degrees per second times speed.
 */
using UnityEngine;

[System.Serializable]
public class CharacterRotate : MonoBehaviour
{
	public float speed;

	public CharacterRotate()
	{
		speed = 1f;
	}

	public virtual void Start()
	{
		Screen.showCursor = false;
	}

	public virtual void Update()
	{
		transform.Rotate(new Vector3(0f, Input.GetAxis("RotateX"), Input.GetAxis("RotateY")) * Time.deltaTime * speed);
	}
}
