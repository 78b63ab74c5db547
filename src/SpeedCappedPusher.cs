/*
 * Each physics step, while speed stays under maxSpeed, adds `force` along the body's local
 * forward and right axes; frozen rotation keeps the body from tipping.
 */
using UnityEngine;

[System.Serializable]
public class SpeedCappedPusher : MonoBehaviour
{
    public float maxSpeed = 1F;

    public float force = 8F;

    void Awake()
    {
        this.rigidbody.freezeRotation = true;
    }

    void FixedUpdate()
    {
        if (this.rigidbody.velocity.magnitude < this.maxSpeed)
        {
            this.rigidbody.AddForce(this.transform.rotation * Vector3.forward * this.force);
            this.rigidbody.AddForce(this.transform.rotation * Vector3.right * this.force);
        }
    }
}
