/*
 * Destroys its own GameObject timeOut seconds after Awake, optionally detaching child objects
 * first so they are not destroyed with it.
 */
using UnityEngine;

[System.Serializable]
public class TimedObjectDestructor : MonoBehaviour
{
    public float timeOut = 1f;
    public bool detachChildren = false;

    public virtual void Awake()
    {
        Invoke("DestroyNow", timeOut);

    }
    //this calls it to destroy itself.
    public virtual void DestroyNow()
    {
        if (detachChildren)
        {
            transform.DetachChildren();
        }

        DestroyObject(gameObject);

    }
}
