/*
 * While the body moves slower than maxSpeed, each physics step adds a push along its local forward
 * and right axes.
 */
using System;
using UnityEngine;

[Serializable]
public class CappedSpeedMoverCopy : MonoBehaviour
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
