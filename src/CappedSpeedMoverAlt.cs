/*
 * Each physics step pushes the body along its local forward and right axes while its speed stays
 * under maxSpeed.
 */
using System;
using UnityEngine;

[Serializable]
public class CappedSpeedMoverAlt : MonoBehaviour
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
