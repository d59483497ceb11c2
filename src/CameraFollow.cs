/*
 * Moves the camera between a grid of screens around the Player-tagged object. Its x picks a column
 * (-160, 0 or 160), split at ±80. Its z picks a row (0 or 120 above ground, split at 60, or -120
 * underground below -60). One-hot flags remember the current screen, so each MoveTo is issued once
 * per crossing. Start jumps instantly; Update tweens over one second, except underground moves,
 * which are instant. Entering underground shows a hint message chosen by column and by the
 * Master-tagged object's item flags.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using RuntimeServices = Boo.Lang.Runtime.RuntimeServices;

[System.Serializable]
public class CameraFollow : MonoBehaviour
{
	public GameObject link;

	public float timer;

	/// <summary>
	/// The code keeps exactly one of up and down true, starting with down; they keep the
	/// above-ground row while underground so the camera can return to it.
	/// </summary>
	public bool up;

	public bool down;

	/// <summary>
	/// left, middle and right are kept one-hot, starting with middle.
	/// </summary>
	public bool left;

	public bool middle;

	public bool right;

	/// <summary>
	/// Set while the player's z is below -60; it is tracked apart from up and down.
	/// </summary>
	public bool underground;

	public GameObject message1;

	public GameObject message2;

	public GameObject message3;

	public GameObject message4;

	/// <summary>
	/// Master component held untyped; its item flags are read by name at run time.
	/// </summary>
	public object master;

	public CameraFollow()
	{
		down = true;
		middle = true;
	}

	/// <summary>
	/// Uses the same tests as Update but with time 0, so the camera jumps straight to the player's
	/// starting screen.
	/// </summary>
	public virtual void Start()
	{
		link = GameObject.FindWithTag("Player");
		// Example: a player at z 75 fails 75 <= 60, so if up is not already set the camera goes to
		// z 120.
		if (!(link.transform.position.z <= 60f) && !up)
		{
			iTween.MoveTo(gameObject, iTween.Hash("z", 120, "time", 0, "easetype", "linear"));
			down = false;
			up = true;
		}
		if (!(link.transform.position.z > 60f) && !down)
		{
			iTween.MoveTo(gameObject, iTween.Hash("z", 0, "time", 0, "easetype", "linear"));
			up = false;
			down = true;
		}
		// Example: x 95 puts the camera at x 160 and marks the right column.
		if (!(link.transform.position.x <= 80f) && !right)
		{
			iTween.MoveTo(gameObject, iTween.Hash("x", 160, "time", 0, "easetype", "linear"));
			left = false;
			middle = false;
			right = true;
		}
		// The middle column covers -80 to 80 inclusive.
		if (!(link.transform.position.x > 80f) && !(link.transform.position.x < -80f) && !middle)
		{
			iTween.MoveTo(gameObject, iTween.Hash("x", 0, "time", 0, "easetype", "linear"));
			left = false;
			middle = true;
			right = false;
		}
		if (!(link.transform.position.x >= -80f) && !left)
		{
			iTween.MoveTo(gameObject, iTween.Hash("x", -160, "time", 0, "easetype", "linear"));
			left = true;
			middle = false;
			right = false;
		}
		master = GameObject.FindWithTag("Master").GetComponent("Master");
	}

	public virtual void Update()
	{
		if (!(link.transform.position.z <= 60f) && !up)
		{
			iTween.MoveTo(gameObject, iTween.Hash("z", 120, "time", 1, "easetype", "linear"));
			down = false;
			up = true;
		}
		// Excluding z below -60 keeps this row tween from pulling the camera back to 0 while it
		// sits underground.
		if (!(link.transform.position.z > 60f) && !(link.transform.position.z < -60f) && !down)
		{
			iTween.MoveTo(gameObject, iTween.Hash("z", 0, "time", 1, "easetype", "linear"));
			up = false;
			down = true;
		}
		// Jumps to -120 without touching up or down, so leaving underground can restore the stored
		// row.
		if (!(link.transform.position.z >= -60f) && !underground)
		{
			iTween.MoveTo(gameObject, iTween.Hash("z", -120, "time", 0, "easetype", "linear"));
			underground = true;
			// Each column shows its own hint until its item is held: left needs triforce1, middle
			// needs sword, right needs triforce2.
			if (left && !RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(master, "triforce1")))
			{
				message2.active = true;
			}
			if (middle && !RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(master, "sword")))
			{
				message1.active = true;
			}
			if (right && !RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(master, "triforce2")))
			{
				message3.active = true;
			}
			// message4 shows in the middle column only once triforce1, triforce2 and sword are
			// held but not triforce3. Because message1 needs sword unset, the two never show
			// together.
			if (middle && RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(master, "triforce1")) && RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(master, "triforce2")) && RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(master, "sword")) && !RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(master, "triforce3")))
			{
				message4.active = true;
			}
		}
		// On leaving underground the camera jumps back to the stored row and hides the current
		// column's messages; the middle column hides both message1 and message4.
		if (!(link.transform.position.z < -60f) && underground)
		{
			if (up)
			{
				iTween.MoveTo(gameObject, iTween.Hash("z", 120, "time", 0, "easetype", "linear"));
			}
			if (down)
			{
				iTween.MoveTo(gameObject, iTween.Hash("z", 0, "time", 0, "easetype", "linear"));
			}
			underground = false;
			if (left)
			{
				message2.active = false;
			}
			if (middle)
			{
				message1.active = false;
			}
			if (right)
			{
				message3.active = false;
			}
			if (middle)
			{
				message4.active = false;
			}
		}
		if (!(link.transform.position.x <= 80f) && !right)
		{
			iTween.MoveTo(gameObject, iTween.Hash("x", 160, "time", 1, "easetype", "linear"));
			left = false;
			middle = false;
			right = true;
		}
		if (!(link.transform.position.x > 80f) && !(link.transform.position.x < -80f) && !middle)
		{
			iTween.MoveTo(gameObject, iTween.Hash("x", 0, "time", 1, "easetype", "linear"));
			left = false;
			middle = true;
			right = false;
		}
		// Inverted form of the left-column test: returns unless x is below -80 and left is not yet
		// set.
		if (link.transform.position.x >= -80f || left)
		{
			return;
		}
		iTween.MoveTo(gameObject, iTween.Hash("x", -160, "time", 1, "easetype", "linear"));
		left = true;
		middle = false;
		right = false;
	}
}
