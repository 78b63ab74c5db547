/*
 * Applies `force` along the body's local forward and right axes every physics step while its
 * speed stays below maxSpeed.
 */
using UnityEngine;

[System.Serializable]
public class RigidbodyThrusterAlt : MonoBehaviour
{
	public float maxSpeed = 1.0f;
	public float force = 8;


	public void Awake ()
	{
		rigidbody.freezeRotation = true;
	}

	public void FixedUpdate ()
	{	
		if (rigidbody.velocity.magnitude < maxSpeed)
		{	
		rigidbody.AddForce (transform.rotation * Vector3.forward * force);
		rigidbody.AddForce (transform.rotation * Vector3.right * force);
		}
	}
}
