/*
 * Acts as a spawn cloud. At start it moves to a random point inside the min/max box, shrunk by
 * buffer on each side. Once the Player-tagged object is strictly inside the box, it starts a
 * countdown. It then swaps to the cloudEnd material and later creates enemy1 or enemy2 at equal
 * odds, hands the new EnemyMover the same bounds, and destroys itself.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using RuntimeServices = Boo.Lang.Runtime.RuntimeServices;

[System.Serializable]
public class EnemyCreated : MonoBehaviour
{
	public bool hatching;

	public int enemyNumber;

	public float hatchTime;

	private float hatchDelay;

	private float totalTime;

	private float countdownTimer;

	public Material cloudEnd;

	public GameObject enemy1;

	public GameObject enemy2;

	public GameObject link;

	public GameObject max;

	public GameObject min;

	public int buffer;

	public EnemyCreated()
	{
		enemyNumber = 1;
		hatchTime = 0.25f;
		hatchDelay = 1f;
		buffer = 20;
	}

	public virtual void Start()
	{
		link = GameObject.FindWithTag("Player");
		// With the defaults, 0.25 * (1 + 1) = 0.5 seconds.
		totalTime = hatchTime * (float)(enemyNumber + 1);
		float coordinate = Random.Range(min.transform.position.x + buffer, max.transform.position.x - buffer);
		Vector3 position = transform.position;
		position.x = coordinate;
		transform.position = position;
		coordinate = Random.Range(min.transform.position.z + buffer, max.transform.position.z - buffer);
		position = transform.position;
		position.z = coordinate;
		transform.position = position;
	}

	public virtual void Update()
	{
		// hatching latches, so the countdown starts once and keeps running even if the player
		// leaves the box.
		if (!(link.transform.position.x >= max.transform.position.x) && !(link.transform.position.x <= min.transform.position.x) && !(link.transform.position.z >= max.transform.position.z) && !(link.transform.position.z <= min.transform.position.z) && !hatching)
		{
			countdownTimer = Time.time;
			hatching = true;
		}
		// With the defaults, cloudEnd is applied from 0.5 - 0.25 + 1 = 1.25 s after entry and the
		// enemy appears after 0.5 + 1 = 1.5 s.
		if (!(Time.time - countdownTimer <= totalTime - hatchTime + hatchDelay) && hatching)
		{
			renderer.material = cloudEnd;
			if (!(Time.time - countdownTimer <= totalTime + hatchDelay))
			{
				// Random.Range(0, 2) yields 0 or 1, so each enemy type has even odds.
				if (Random.Range(0, 2) == 0)
				{
					GameObject enemy = (GameObject)Object.Instantiate(enemy1, transform.position, Quaternion.identity);
					((EnemyMover)enemy.GetComponent(typeof(EnemyMover))).max = max;
					((EnemyMover)enemy.GetComponent(typeof(EnemyMover))).min = min;
					Object.Destroy(gameObject);
				}
				else
				{
					GameObject enemy = (GameObject)Object.Instantiate(enemy2, transform.position, Quaternion.identity);
					((EnemyMover)enemy.GetComponent(typeof(EnemyMover))).max = max;
					((EnemyMover)enemy.GetComponent(typeof(EnemyMover))).min = min;
					Object.Destroy(gameObject);
				}
			}
		}
	}
}
