/*
 * Moves an enemy through its CharacterController, wandering inside a min/max box. A sword trigger
 * knocks it back and stuns it, and it removes itself with a sparkle when life reaches zero. Every
 * 51 moving frames it picks a new heading: within buffer of an edge it heads inward, otherwise it
 * picks one of four directions or a stop at random. swordHit pauses movement for swordTimer
 * seconds, and EnemyAnimation reads it for the hurt flash. A Master-tagged object is required, and
 * min and max are set by EnemyCreated on spawn.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using RuntimeServices = Boo.Lang.Runtime.RuntimeServices;

[System.Serializable]
[RequireComponent(typeof(CharacterController))]
public class EnemyMover : MonoBehaviour
{
	public object master;

	public float speed;

	public float jumpSpeed;

	public float gravity;

	public float upDown;

	public float leftRight;

	/// <summary>
	/// Starts at 101 so a heading is picked on the first frame; it only counts frames in which the
	/// enemy moves.
	/// </summary>
	public int timer;

	public float knockBack;

	public bool swordHit;

	public float swordTime;

	public float swordTimer;

	public int life;

	public GameObject sparkle;

	private Vector3 moveDirection;

	private bool grounded;

	public AudioClip hit;

	public AudioClip dead;

	public GameObject max;

	public GameObject min;

	public int buffer;

	public EnemyMover()
	{
		speed = 6f;
		jumpSpeed = 8f;
		gravity = 20f;
		timer = 101;
		knockBack = 6f;
		swordTimer = 0.5f;
		life = 1;
		moveDirection = Vector3.zero;
		buffer = 40;
	}

	public virtual void Start()
	{
		master = GameObject.FindWithTag("Master").GetComponent("Master");
		// One enemy in four moves at double speed.
		if (Random.Range(0, 4) == 0)
		{
			speed *= 2f;
		}
	}

	public virtual void Update()
	{
		if (timer > 50)
		{
			// The velocity is built from the previous heading before a new one is chosen below, so
			// each choice takes effect at the next pick. On the first interval the heading is
			// still zero and the enemy stands still.
			moveDirection = new Vector3(leftRight, 0f, upDown);
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= speed;
			// Edges are checked in order x min, x max, z min, z max. Example: with min x 0 and
			// buffer 40, an enemy at x 30 is sent toward +x.
			if (!(transform.position.x >= min.transform.position.x + buffer))
			{
				leftRight = 1f;
				upDown = 0f;
			}
			else if (!(transform.position.x <= max.transform.position.x - buffer))
			{
				leftRight = -1f;
				upDown = 0f;
			}
			else if (!(transform.position.z >= min.transform.position.z + buffer))
			{
				upDown = 1f;
				leftRight = 0f;
			}
			else if (!(transform.position.z <= max.transform.position.z - buffer))
			{
				upDown = -1f;
				leftRight = 0f;
			}
			else
			{
				// Values 0 to 4; each direction and the stop have a one-in-five chance.
				int choice = Random.Range(0, 5);
				if (choice == 0)
				{
					leftRight = -1f;
					upDown = 0f;
				}
				else if (choice == 1)
				{
					leftRight = 1f;
					upDown = 0f;
				}
				else if (choice == 2)
				{
					upDown = -1f;
					leftRight = 0f;
				}
				else if (choice == 3)
				{
					upDown = 1f;
					leftRight = 0f;
				}
				else
				{
					upDown = 0f;
					leftRight = 0f;
				}
			}
			timer = 0;
		}
		// Gravity builds up in y each frame until the heading is rebuilt.
		moveDirection.y -= gravity * Time.deltaTime;
		// While stunned the controller is not moved and timer does not advance, so the stun also
		// pauses the heading countdown.
		if (!swordHit)
		{
			CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
			CollisionFlags collisionFlags = controller.Move(moveDirection * Time.deltaTime);
			grounded = (collisionFlags & CollisionFlags.Below) != 0;
			timer++;
		}
		// Clears the stun once swordTimer seconds (0.5 by default) have passed since the hit.
		if (swordHit && !(Time.time - swordTime <= swordTimer))
		{
			swordHit = false;
		}
		if (life <= 0)
		{
			Debug.Log(Time.time + " - The " + gameObject.name + " has been defeated!");
			Object.Instantiate(sparkle, transform.position, Quaternion.identity);
			UnityRuntimeServices.Invoke(master, "killPlus", new object[0], typeof(MonoBehaviour));
			Object.Destroy(gameObject);
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		// Ignores colliders not tagged Sword and hits during a stun, so one stun costs at most one
		// life.
		if (!(other.gameObject.tag == "Sword") || swordHit)
		{
			return;
		}
		Debug.Log(Time.time + " - The " + gameObject.name + " was hit by " + other.name + "!");
		audio.PlayOneShot(hit);
		swordHit = true;
		swordTime = Time.time;
		life--;
		Debug.Log(Time.time + " - The " + gameObject.name + " has " + life + " heart pieces left.");
		CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
		// Pushes away from the sword along the normalized offset, knockBack units in one move
		// rather than per second.
		Vector3 dir = (transform.position - other.transform.position).normalized;
		controller.Move(dir * knockBack);
	}
}
