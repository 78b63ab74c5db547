/// <summary>
/// Any hit kills the enemy while hitPoints is above zero. ApplyDamage passes the hit to Replace,
/// which sends AddScore with 200 to the object named Sniper_5. If deadReplacement is set, Replace
/// spawns it at GOPos with this body's linear and angular velocity, then destroys this object.
/// </summary>
[System.Serializable]
public class ZombieDamage : UnityEngine.MonoBehaviour
{
    public float maximumHitPoints;

    public float hitPoints;

    public UnityEngine.Rigidbody deadReplacement;

    public UnityEngine.GameObject GOPos;

    public ZombieDamage()
    {
        this.maximumHitPoints = 100f;
        this.hitPoints = 100f;
        return;
    }

    public virtual void Start()
    {
        return;
    }

    public virtual void ApplyDamage(float damage)
    {
        // This guard stops an enemy with zero or fewer hit points from scoring again, but nothing
        // here lowers hitPoints.
        if (this.hitPoints <= 0f)
        {
            return;
        }
        this.Replace((int)damage);
        return;
    }

    public virtual void Replace(int score)
    {
        UnityEngine.GameObject.Find("Sniper_5").SendMessage("AddScore", 200);
        if (this.deadReplacement)
        {
            UnityEngine.Rigidbody replacement = (UnityEngine.Rigidbody)UnityEngine.Object.Instantiate(this.deadReplacement, this.GOPos.transform.position, this.GOPos.transform.rotation);
            // The velocity is copied before Destroy runs, so the spawned body keeps moving the way
            // the enemy was moving.
            replacement.rigidbody.velocity = this.rigidbody.velocity;
            replacement.angularVelocity = this.rigidbody.angularVelocity;
        }
        UnityEngine.Object.Destroy(this.gameObject);
        return;
    }

    public virtual void Main()
    {
        return;
    }
}
