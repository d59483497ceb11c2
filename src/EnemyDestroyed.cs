/*
 * Lingers totalTime seconds after start, then removes its object. One time in four it first spawns
 * heartDrop turned 180 degrees about y and calls dropPlus on the Master-tagged object's Master
 * component by name.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using RuntimeServices = Boo.Lang.Runtime.RuntimeServices;

[System.Serializable]
public class EnemyDestroyed : MonoBehaviour
{
	public object master;

	public float countdownTimer;

	public float totalTime;

	public GameObject heartDrop;

	public EnemyDestroyed()
	{
		totalTime = 0.5f;
	}

	public virtual void Start()
	{
		master = GameObject.FindWithTag("Master").GetComponent("Master");
		countdownTimer = Time.time;
	}

	public virtual void Update()
	{
		if (!(Time.time - countdownTimer <= totalTime))
		{
			if (Random.Range(0, 4) == 0)
			{
				Object.Instantiate(heartDrop, transform.position, Quaternion.Euler(0f, 180, 0f));
				UnityRuntimeServices.Invoke(master, "dropPlus", new object[0], typeof(MonoBehaviour));
			}
			Object.Destroy(gameObject);
		}
	}
}
