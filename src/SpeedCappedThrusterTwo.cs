/// <summary>
/// Keeps a rigidbody moving diagonally along its local forward and right axes until its speed
/// reaches maxSpeed, with rotation frozen.
/// </summary>
public class SpeedCappedThrusterTwo : UnityEngine.MonoBehaviour
{
    public float maxSpeed;
    public float force;
    public SpeedCappedThrusterTwo()
    {
        this.maxSpeed = 1f;
        this.force = 8f;
    }

    public virtual void Awake()
    {
        this.rigidbody.freezeRotation = true;
    }

    public virtual void FixedUpdate()
    {
        // Once speed reaches maxSpeed (1 by default), no force is added, so the body coasts near
        // that cap.
        if (!(this.rigidbody.velocity.magnitude >= this.maxSpeed))
        {
            this.rigidbody.AddForce(this.transform.rotation * UnityEngine.Vector3.forward * this.force);
            this.rigidbody.AddForce(this.transform.rotation * UnityEngine.Vector3.right * this.force);
        }

    }

    public virtual void Main()
    {
    }

}
