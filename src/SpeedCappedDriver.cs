/*
 * Drives the body with `force` along its local forward and right axes every physics step until
 * its speed reaches maxSpeed, with rotation frozen so it stays upright.
 */
using UnityEngine;

[System.Serializable]
public class SpeedCappedDriver : MonoBehaviour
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
