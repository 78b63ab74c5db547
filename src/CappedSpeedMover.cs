/*
 * Each physics step pushes the body along its own forward and right axes, but only while its speed
 * is below maxSpeed.
 */
using System;
using UnityEngine;

[Serializable]
public class CappedSpeedMover : MonoBehaviour
{
	public float maxSpeed = 1;
	public float force = 8;

	public virtual void Awake ()
	{
		rigidbody.freezeRotation = true;
	}

	public virtual void FixedUpdate()
	{
		if (rigidbody.velocity.magnitude < maxSpeed)
		{
			rigidbody.AddForce(transform.rotation * (Vector3.forward) * force);
			rigidbody.AddForce(transform.rotation * (Vector3.right ) * force);
		}
	}

}
