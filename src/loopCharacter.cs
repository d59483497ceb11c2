/*
 * Wraps a moving object around a rectangle whose corners come from the objects named "Max" and
 * "Min". As the object nears an edge it spawns a copy past the opposite edge, and once it is more
 * than 5 units beyond an edge it destroys itself. Each Update first re-arms the spawns for any
 * axis on which the object sits inside the inner band, then handles the z axis, then the x axis.
 * The level read from Master shifts the copy (level 9), spawns a rotated prefab on the same side
 * (level 7), and decides which counter calls Master gets on exit (levels 3 and 6).
 */
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class loopCharacter : MonoBehaviour
{
	/// <summary>
	/// Held as object, so level, counter and the counter methods are reached by late-bound name
	/// lookups at run time.
	/// </summary>
	public object master;
	public GameObject linkPrefab;
	public GameObject link90Prefab;
	public GameObject link180Prefab;
	public GameObject link270Prefab;
	/// <summary>
	/// Quarter-turn index from 0 to 3; on level 7 it selects which of the four prefabs is spawned.
	/// </summary>
	public int direction;
	public float vertMax;
	public float vertMin;
	public float hortMax;
	public float hortMin;
	/// <summary>
	/// The 1 flags belong to the z axis and the 2 flags to the x axis; once flagged, exactly one
	/// copy spawns per axis until the object re-enters the inner band.
	/// </summary>
	public bool birthed1;
	public bool birthed2;
	public bool flagged1;
	public bool flagged2;
	public int levelNumber;
	public int shift;
	public virtual  void Start()
	{
		// Needs a Master-tagged object and objects named Max and Min in the scene; levelNumber is
		// read only once here.
		master = ((object)GameObject.FindWithTag("Master").GetComponent(typeof(Master)));
		vertMax = GameObject.Find("Max").transform.position.z;
		hortMax = GameObject.Find("Max").transform.position.x;
		vertMin = GameObject.Find("Min").transform.position.z;
		hortMin = GameObject.Find("Min").transform.position.x;
		levelNumber = RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(master, "level"));
	}
	public virtual  void Update()
	{
		// Inner band is strictly between vertMin+5 and vertMax-5: with vertMin 0 and vertMax 100,
		// z = 50 re-arms but z = 96 does not.
		if (!(transform.position.z >= vertMax - 5))
		{
			if (!(transform.position.z <= vertMin + 5))
			{
				flagged1 = true;
				birthed1 = false;
			}
		}
		if (!(transform.position.x >= hortMax - 5))
		{
			if (!(transform.position.x <= hortMin + 5))
			{
				flagged2 = true;
				birthed2 = false;
			}
		}
		// Destroy is deferred to the end of the frame, so the x checks below still run this frame
		// and may also call Master.
		if (!(transform.position.z <= vertMax + 5))
		{
			Destroy(transform.gameObject);
			if (levelNumber == 3)
			{
				UnityRuntimeServices.Invoke(master, "counterPlus", new object[]{}, typeof(MonoBehaviour));
			}
			if (levelNumber == 6)
			{
				UnityRuntimeServices.Invoke(master, "counterReset", new object[]{}, typeof(MonoBehaviour));
				UnityRuntimeServices.Invoke(master, "counterPlus", new object[]{}, typeof(MonoBehaviour));
			}
		}
		else
		{
			// Within 5 units of the top edge and armed, the copy appears 5 units below the bottom
			// edge, where it is neither re-armed nor destroyed.
			if (!(transform.position.z < vertMax - 5) && !birthed1 && flagged1)
			{
				birthed1 = true;
				GameObject i;
				if (levelNumber == 9)
				{
					// Level 9 offsets the copy by 160 in x, opposite in sign to the bottom-edge
					// case.
					i = ((GameObject)(Object)Instantiate(linkPrefab, new Vector3(transform.position.x - 160, transform.position.y, vertMin - 5), Quaternion.identity));
				}
				else
				{
					GameObject j;
					j = ((GameObject)(Object)Instantiate(linkPrefab, new Vector3(transform.position.x, transform.position.y, vertMin - 5), Quaternion.identity));
				}
			}
			else if (!(transform.position.z > vertMin + 5) && !birthed1 && flagged1)
			{
				birthed1 = true;
				GameObject k;
				if (levelNumber == 9)
				{
					k = ((GameObject)(Object)Instantiate(linkPrefab, new Vector3(transform.position.x + 160, transform.position.y, vertMax + 5), Quaternion.identity));
				}
				else
				{
					GameObject l;
					l = ((GameObject)(Object)Instantiate(linkPrefab, new Vector3(transform.position.x, transform.position.y, vertMax + 5), Quaternion.identity));
				}
			}
			else if (!(transform.position.z >= vertMin - 5))
			{
				// Leaving through the bottom on level 6 advances the counter only when it equals
				// 2; any other value resets it.
				Destroy(transform.gameObject);
				if (levelNumber == 3)
				{
					UnityRuntimeServices.Invoke(master, "counterReset", new object[]{}, typeof(MonoBehaviour));
				}
				if (levelNumber == 6 && RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(master, "counter"), 2))
				{
					UnityRuntimeServices.Invoke(master, "counterPlus", new object[]{}, typeof(MonoBehaviour));
				}
				else if (levelNumber == 6)
				{
					UnityRuntimeServices.Invoke(master, "counterReset", new object[]{}, typeof(MonoBehaviour));
				}
			}
		}
		if (!(transform.position.x <= hortMax + 5))
		{
			Destroy(transform.gameObject);
			if (levelNumber == 3)
			{
				UnityRuntimeServices.Invoke(master, "counterReset", new object[]{}, typeof(MonoBehaviour));
			}
			if (levelNumber == 6)
			{
				UnityRuntimeServices.Invoke(master, "counterReset", new object[]{}, typeof(MonoBehaviour));
			}
		}
		else
		{
			// On level 7 the copy is placed back on the same side instead of the opposite one.
			if (!(transform.position.x < hortMax - 5) && !birthed2 && flagged2)
			{
				birthed2 = true;
				if (levelNumber == 7)
				{
					// Two clockwise steps make a half turn, so 0 becomes 2 and 3 becomes 1. The
					// turned value stays on this object and picks the prefab below.
					rotateClockwise();
					rotateClockwise();
					// Moves the copy 120 units toward z = 0: z = 30 gives -120 and a copy at z =
					// -90, while z = 0 gives +120.
					if (!(transform.position.z <= 0))
					{
						shift = -120;
					}
					else if (!(transform.position.z > 0))
					{
						shift = 120;
					}
					if (direction == 0)
					{
						GameObject m;
						// At hortMax - 5.01 the copy sits just under the hortMax - 5 trigger, so
						// this edge does not fire again for it at once.
						m = ((GameObject)(Object)Instantiate(linkPrefab, new Vector3(hortMax - 5.01f, transform.position.y, transform.position.z + shift), Quaternion.identity));
					}
					else if (direction == 1)
					{
						GameObject n;
						n = ((GameObject)(Object)Instantiate(link90Prefab, new Vector3(hortMax - 5.01f, transform.position.y, transform.position.z + shift), Quaternion.identity));
					}
					else if (direction == 2)
					{
						GameObject o;
						o = ((GameObject)(Object)Instantiate(link180Prefab, new Vector3(hortMax - 5.01f, transform.position.y, transform.position.z + shift), Quaternion.identity));
					}
					else
					{
						GameObject p;
						p = ((GameObject)(Object)Instantiate(link270Prefab, new Vector3(hortMax - 5.01f, transform.position.y, transform.position.z + shift), Quaternion.identity));
					}
				}
				else
				{
					GameObject q;
					q = ((GameObject)(Object)Instantiate(linkPrefab, new Vector3(hortMin - 5, transform.position.y, transform.position.z), Quaternion.identity));
				}
			}
			else if (!(transform.position.x > hortMin + 5) && !birthed2 && flagged2)
			{
				birthed2 = true;
				if (levelNumber == 7)
				{
					// Same shift and half turn as the right edge, only computed before rotating;
					// the order does not change the result.
					if (!(transform.position.z <= 0))
					{
						shift = -120;
					}
					else if (!(transform.position.z > 0))
					{
						shift = 120;
					}
					rotateClockwise();
					rotateClockwise();
					if (direction == 0)
					{
						GameObject r;
						r = ((GameObject)(Object)Instantiate(linkPrefab, new Vector3(hortMin + 5.01f, transform.position.y, transform.position.z + shift), Quaternion.identity));
					}
					else if (direction == 1)
					{
						GameObject s;
						s = ((GameObject)(Object)Instantiate(link90Prefab, new Vector3(hortMin + 5.01f, transform.position.y, transform.position.z + shift), Quaternion.identity));
					}
					else if (direction == 2)
					{
						GameObject t;
						t = ((GameObject)(Object)Instantiate(link180Prefab, new Vector3(hortMin + 5.01f, transform.position.y, transform.position.z + shift), Quaternion.identity));
					}
					else
					{
						GameObject u;
						u = ((GameObject)(Object)Instantiate(link270Prefab, new Vector3(hortMin + 5.01f, transform.position.y, transform.position.z + shift), Quaternion.identity));
					}
				}
				else
				{
					GameObject v;
					v = ((GameObject)(Object)Instantiate(linkPrefab, new Vector3(hortMax + 5, transform.position.y, transform.position.z), Quaternion.identity));
				}
			}
			else if (!(transform.position.x >= hortMin - 5))
			{
				Destroy(transform.gameObject);
				if (levelNumber == 3)
				{
					UnityRuntimeServices.Invoke(master, "counterReset", new object[]{}, typeof(MonoBehaviour));
				}
				// On level 6, a counter of 1 or 3 advances and returns early, which skips the
				// reset below.
				if (levelNumber == 6 && (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(master, "counter"), 1) || RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(master, "counter"), 3)))
				{
					UnityRuntimeServices.Invoke(master, "counterPlus", new object[]{}, typeof(MonoBehaviour));
					return;
				}
				if (levelNumber == 6)
				{
					UnityRuntimeServices.Invoke(master, "counterReset", new object[]{}, typeof(MonoBehaviour));
				}
			}
		}
	}
	/// <summary>
	/// Steps 0→1→2→3→0; any value of 3 or more wraps to 0.
	/// </summary>
	public virtual void rotateClockwise()
	{
		if (direction < 3)
		{
			direction++;
		}
		else
		{
			direction = 0;
		}
	}
	/// <summary>
	/// Steps 3→2→1→0→3; any value of 0 or less wraps to 3.
	/// </summary>
	public virtual void rotateCounterClockwise()
	{
		if (direction > 0)
		{
			direction--;
		}
		else
		{
			direction = 3;
		}
	}
	public virtual  void Main()
	{
	}
}
