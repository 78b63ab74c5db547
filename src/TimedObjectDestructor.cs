/*
 * Destroys its GameObject timeOut seconds after Awake, optionally detaching its children first.
 */
using System;
using UnityEngine;
	
	[System.Serializable]
	public class TimedObjectDestructor : MonoBehaviour
{
	public float  timeOut = 1.0f;
	public bool  detachChildren = false;
	public virtual  void  Awake (){
		Invoke("DestroyNow",timeOut);
	}
	
	public virtual  void  DestroyNow (){
		if(detachChildren){
			// Detached children move to the scene root, so they outlive this object.
			transform.DetachChildren();
		}
		DestroyObject(gameObject);
	}
}
