/*
 * Turns any hit on a living enemy into a score award, spawns a dead-body rigidbody that carries on
 * the enemy's motion, and then removes the enemy.
 */
using System;
public class ZombieDamage_2 : UnityEngine.MonoBehaviour
{
    public float maximumHitPoints;
    public float hitPoints;
    public UnityEngine.Rigidbody deadReplacement;
    public UnityEngine.GameObject GOPos;
    public ZombieDamage_2()
    {
        this.maximumHitPoints = 100f;
        this.hitPoints = 100f;
    }

    public virtual void Start()
    {
    }

    public virtual void ApplyDamage(float damage)
    {
        if (!(this.hitPoints > 0))
        {
            return;
        }

        // hitPoints is never reduced, so the first hit always replaces the enemy. The damage
        // becomes the score after truncation to int, e.g. 37.9 gives 37.
        this.Replace((int)damage);
    }

    public virtual void Replace(int score)
    {
        // An object named Sniper_2 with an AddScore receiver must exist in the scene.
        UnityEngine.GameObject.Find("Sniper_2").SendMessage("AddScore", score);
        if (((bool)this.deadReplacement))
        {
            UnityEngine.Rigidbody replacement = (UnityEngine.Rigidbody)UnityEngine.Object.Instantiate(this.deadReplacement, this.GOPos.transform.position, this.GOPos.transform.rotation);
            replacement.rigidbody.velocity = this.rigidbody.velocity;
            replacement.angularVelocity = this.rigidbody.angularVelocity;
        }

        UnityEngine.Object.Destroy(this.gameObject);
    }

    public virtual void Main()
    {
    }

}
