/*
 * On Awake, schedules this object's destruction after timeOut seconds, first detaching its
 * children when detachChildren is set.
 */
using UnityEngine;

public class TimedObjectDestructor : MonoBehaviour {

	public float	timeOut			= 1;
	public bool detachChildren;

	public void Awake () {
		Invoke ("DestroyNow", timeOut);
	}

	public void DestroyNow () 
	{
		if (detachChildren) transform.DetachChildren();
		DestroyObject (gameObject);
	}
}
