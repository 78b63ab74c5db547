/// <summary>
/// Pushes a rigidbody with `force` along its local forward axis and again along its local
/// right axis on every physics step, but only while its speed is below maxSpeed (1 by default). It
/// freezes rotation on wake, so collisions cannot turn the push direction.
/// </summary>
public class SpeedCappedThruster2 : UnityEngine.MonoBehaviour
{
    public float maxSpeed;
    public float force;
    public SpeedCappedThruster2()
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
