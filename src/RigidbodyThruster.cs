/*
 * Pushes the rigidbody with `force` along its local forward and right axes each physics step
 * until its speed reaches maxSpeed.
 */
using UnityEngine;

[System.Serializable]
public class RigidbodyThruster : MonoBehaviour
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
