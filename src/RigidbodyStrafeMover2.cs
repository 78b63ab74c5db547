/*
 * Each physics step, while speed is under maxSpeed, adds forward and rightward pushes in the
 * body's own frame; rotation from physics is frozen on wake.
 */
using System;
using UnityEngine;

[Serializable]
public class RigidbodyStrafeMover2 : MonoBehaviour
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
