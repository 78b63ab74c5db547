/*
 * Pushes the body diagonally forward and right relative to its own facing each physics step while
 * its speed stays below maxSpeed, with physics rotation locked.
 */
using System;
using UnityEngine;

[Serializable]
public class RigidbodyStrafeMover : MonoBehaviour
{
	public float maxSpeed = 1f;
	
	public float force = 8f;
	
	public virtual void  Awake (){
		rigidbody.freezeRotation = true;
	}
	
	public virtual void  FixedUpdate (){
		if (!(this.rigidbody.velocity.magnitude >= maxSpeed)) {
			rigidbody.AddForce(transform.rotation * Vector3.forward * force);
			rigidbody.AddForce(transform.rotation * Vector3.right * force);
		}
	}
}
