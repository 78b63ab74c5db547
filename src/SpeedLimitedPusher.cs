/*
 * Each physics step, while its Rigidbody is slower than maxSpeed, adds `force` along its own
 * forward and right axes; rotation is frozen so those axes stay fixed.
 */
using System;

[Serializable]
public class SpeedLimitedPusher : UnityEngine.MonoBehaviour
{
	public float maxSpeed;
	public float force;
	public SpeedLimitedPusher() : base()
	{
		this.maxSpeed = 1f;
		this.force = 8f;
	}
	public virtual void  Awake()
	{
		this.rigidbody.freezeRotation = true;
	}
	public virtual void  FixedUpdate()
	{
		if (!(this.rigidbody.velocity.magnitude >= this.maxSpeed))
		{
			this.rigidbody.AddForce(this.transform.rotation * UnityEngine.Vector3.forward * this.force);
			this.rigidbody.AddForce(this.transform.rotation * UnityEngine.Vector3.right * this.force);
		}
	}
	public virtual void  Main()
	{
	}
}
