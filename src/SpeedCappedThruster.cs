/*
 * Pushes the body by `force` along its local forward and right axes each physics step while
 * its speed is below maxSpeed, with rotation frozen so the pushes cannot tip it.
 */
using UnityEngine;

[System.Serializable]
public class SpeedCappedThruster : MonoBehaviour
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
