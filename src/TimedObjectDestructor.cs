/*
 * Destroys its GameObject timeOut seconds after Awake, first detaching the children when
 * detachChildren is set.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TimedObjectDestructor : MonoBehaviour
{
	
	public float timeOut = 1f;
	
	public bool detachChildren;
	
	public virtual void Awake()
	{
		Invoke("DestroyNow", this.timeOut);
	}
	
	public virtual void DestroyNow()
	{
		if (this.detachChildren)
		{
			// Detached children are left in the scene instead of being destroyed with this object.
			this.transform.DetachChildren();
		}
		UnityEngine.Object.DestroyObject(this.gameObject);
	}
}
