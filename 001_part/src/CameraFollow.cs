using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using RuntimeServices = Boo.Lang.Runtime.RuntimeServices;

[System.Serializable]
public class CameraFollow : MonoBehaviour
{
	public GameObject link;

	public float timer;

	public bool up;

	public bool down;

	public bool left;

	public bool middle;

	public bool right;

	public bool underground;

	public GameObject message1;

	public GameObject message2;

	public GameObject message3;

	public GameObject message4;

	public object master;

	/// <summary>
	/// These defaults mean the camera is assumed to start on the middle column, lower row, so no
	/// move fires for that area.
	/// </summary>
	public CameraFollow()
	{
		down = true;
		middle = true;
	}

	public virtual void Start()
	{
		link = GameObject.FindWithTag("Player");
		// Start uses time 0, so the camera jumps into place instead of sliding.
		if (!(link.transform.position.z <= 60f) && !up)
		{
			GameObject gameObject = ((Component)this).gameObject;
			Hash hash = new Hash();
			((System.Collections.Hashtable)hash).Add((object)"z", (object)120);
			((System.Collections.Hashtable)hash).Add((object)"time", (object)0);
			((System.Collections.Hashtable)hash).Add((object)"easetype", (object)"linear");
			// Only the named axis is tweened, so the column and row moves do not disturb each
			// other.
			iTween.MoveTo(gameObject, (System.Collections.Hashtable)hash);
			down = false;
			up = true;
		}
		// Unlike Update, this check has no lower bound, so any z at or below 60 counts as the
		// lower row here.
		if (!(link.transform.position.z > 60f) && !down)
		{
			GameObject gameObject2 = ((Component)this).gameObject;
			Hash hash2 = new Hash();
			((System.Collections.Hashtable)hash2).Add((object)"z", (object)0);
			((System.Collections.Hashtable)hash2).Add((object)"time", (object)0);
			((System.Collections.Hashtable)hash2).Add((object)"easetype", (object)"linear");
			iTween.MoveTo(gameObject2, (System.Collections.Hashtable)hash2);
			up = false;
			down = true;
		}
		if (!(link.transform.position.x <= 80f) && !right)
		{
			GameObject gameObject3 = ((Component)this).gameObject;
			Hash hash3 = new Hash();
			((System.Collections.Hashtable)hash3).Add((object)"x", (object)160);
			((System.Collections.Hashtable)hash3).Add((object)"time", (object)0);
			((System.Collections.Hashtable)hash3).Add((object)"easetype", (object)"linear");
			iTween.MoveTo(gameObject3, (System.Collections.Hashtable)hash3);
			left = false;
			middle = false;
			right = true;
		}
		if (!(link.transform.position.x > 80f) && !(link.transform.position.x < -80f) && !middle)
		{
			GameObject gameObject4 = ((Component)this).gameObject;
			Hash hash4 = new Hash();
			((System.Collections.Hashtable)hash4).Add((object)"x", (object)0);
			((System.Collections.Hashtable)hash4).Add((object)"time", (object)0);
			((System.Collections.Hashtable)hash4).Add((object)"easetype", (object)"linear");
			iTween.MoveTo(gameObject4, (System.Collections.Hashtable)hash4);
			left = false;
			middle = true;
			right = false;
		}
		if (!(link.transform.position.x >= -80f) && !left)
		{
			GameObject gameObject5 = ((Component)this).gameObject;
			Hash hash5 = new Hash();
			((System.Collections.Hashtable)hash5).Add((object)"x", (object)(-160));
			((System.Collections.Hashtable)hash5).Add((object)"time", (object)0);
			((System.Collections.Hashtable)hash5).Add((object)"easetype", (object)"linear");
			iTween.MoveTo(gameObject5, (System.Collections.Hashtable)hash5);
			left = true;
			middle = false;
			right = false;
		}
		// Master fields are read by name at runtime, so a renamed field only fails when this line
		// runs.
		master = GameObject.FindWithTag("Master").GetComponent("Master");
	}

	public virtual void Update()
	{
		// Row changes in Update slide over one second. Example: z 61 moves the camera to z 120.
		if (!(link.transform.position.z <= 60f) && !up)
		{
			GameObject gameObject = ((Component)this).gameObject;
			Hash hash = new Hash();
			((System.Collections.Hashtable)hash).Add((object)"z", (object)120);
			((System.Collections.Hashtable)hash).Add((object)"time", (object)1);
			((System.Collections.Hashtable)hash).Add((object)"easetype", (object)"linear");
			iTween.MoveTo(gameObject, (System.Collections.Hashtable)hash);
			down = false;
			up = true;
		}
		// The -60 bound keeps underground positions from also matching the lower row.
		if (!(link.transform.position.z > 60f) && !(link.transform.position.z < -60f) && !down)
		{
			GameObject gameObject2 = ((Component)this).gameObject;
			Hash hash2 = new Hash();
			((System.Collections.Hashtable)hash2).Add((object)"z", (object)0);
			((System.Collections.Hashtable)hash2).Add((object)"time", (object)1);
			((System.Collections.Hashtable)hash2).Add((object)"easetype", (object)"linear");
			iTween.MoveTo(gameObject2, (System.Collections.Hashtable)hash2);
			up = false;
			down = true;
		}
		// Entering underground snaps the camera and leaves up and down unchanged, so the row can
		// be restored on the way back.
		if (!(link.transform.position.z >= -60f) && !underground)
		{
			GameObject gameObject3 = ((Component)this).gameObject;
			Hash hash3 = new Hash();
			((System.Collections.Hashtable)hash3).Add((object)"z", (object)(-120));
			((System.Collections.Hashtable)hash3).Add((object)"time", (object)0);
			((System.Collections.Hashtable)hash3).Add((object)"easetype", (object)"linear");
			iTween.MoveTo(gameObject3, (System.Collections.Hashtable)hash3);
			underground = true;
			// Each column shows its hint only while that column's item is still missing.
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
			// The final hint appears only in the middle column, once sword, triforce1 and
			// triforce2 are held and triforce3 is not.
			if (middle && RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(master, "triforce1")) && RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(master, "triforce2")) && RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(master, "sword")) && !RuntimeServices.ToBool(UnityRuntimeServices.GetProperty(master, "triforce3")))
			{
				message4.active = true;
			}
		}
		// Leaving the underground snaps back to the remembered row and hides that column's hints.
		if (!(link.transform.position.z < -60f) && underground)
		{
			if (up)
			{
				GameObject gameObject4 = ((Component)this).gameObject;
				Hash hash4 = new Hash();
				((System.Collections.Hashtable)hash4).Add((object)"z", (object)120);
				((System.Collections.Hashtable)hash4).Add((object)"time", (object)0);
				((System.Collections.Hashtable)hash4).Add((object)"easetype", (object)"linear");
				iTween.MoveTo(gameObject4, (System.Collections.Hashtable)hash4);
			}
			if (down)
			{
				GameObject gameObject5 = ((Component)this).gameObject;
				Hash hash5 = new Hash();
				((System.Collections.Hashtable)hash5).Add((object)"z", (object)0);
				((System.Collections.Hashtable)hash5).Add((object)"time", (object)0);
				((System.Collections.Hashtable)hash5).Add((object)"easetype", (object)"linear");
				iTween.MoveTo(gameObject5, (System.Collections.Hashtable)hash5);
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
		// Columns: x above 80 is right, -80 to 80 inclusive is middle, below -80 is left.
		if (!(link.transform.position.x <= 80f) && !right)
		{
			GameObject gameObject6 = ((Component)this).gameObject;
			Hash hash6 = new Hash();
			((System.Collections.Hashtable)hash6).Add((object)"x", (object)160);
			((System.Collections.Hashtable)hash6).Add((object)"time", (object)1);
			((System.Collections.Hashtable)hash6).Add((object)"easetype", (object)"linear");
			iTween.MoveTo(gameObject6, (System.Collections.Hashtable)hash6);
			left = false;
			middle = false;
			right = true;
		}
		if (!(link.transform.position.x > 80f) && !(link.transform.position.x < -80f) && !middle)
		{
			GameObject gameObject7 = ((Component)this).gameObject;
			Hash hash7 = new Hash();
			((System.Collections.Hashtable)hash7).Add((object)"x", (object)0);
			((System.Collections.Hashtable)hash7).Add((object)"time", (object)1);
			((System.Collections.Hashtable)hash7).Add((object)"easetype", (object)"linear");
			iTween.MoveTo(gameObject7, (System.Collections.Hashtable)hash7);
			left = false;
			middle = true;
			right = false;
		}
		// This early return is the left-column check inverted, so any code added below it runs
		// only when the player has just crossed into the left column.
		if (link.transform.position.x >= -80f || left)
		{
			return;
		}
		GameObject gameObject8 = ((Component)this).gameObject;
		Hash hash8 = new Hash();
		((System.Collections.Hashtable)hash8).Add((object)"x", (object)(-160));
		((System.Collections.Hashtable)hash8).Add((object)"time", (object)1);
		((System.Collections.Hashtable)hash8).Add((object)"easetype", (object)"linear");
		iTween.MoveTo(gameObject8, (System.Collections.Hashtable)hash8);
		left = true;
		middle = false;
		right = false;
	}
}
