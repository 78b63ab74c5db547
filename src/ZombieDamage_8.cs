/*
 * Handles damage reports for an enemy by handing the damage value to the object named Sniper_8 as
 * an AddScore score. It then swaps the enemy for a dead replacement rigidbody that keeps its
 * motion.
 */
using UnityEngine;

[System.Serializable]
public class ZombieDamage_8 : MonoBehaviour
{
    public float maximumHitPoints = 100;
    public float hitPoints = 100;
    public Rigidbody deadReplacement;
    public GameObject GOPos;

    public virtual void Start()
    {
    }
    public virtual void ApplyDamage(float damage)
    {
        // Damage is ignored once hitPoints has dropped to zero or below.
        if (hitPoints <= 0)
        {
            return;
        }

        Replace((int)damage);

    }

    public virtual void Replace(int score)
    {
        GameObject.Find("Sniper_8").SendMessage("AddScore", score);

        if (deadReplacement)
        {
            Rigidbody clone;
            clone = (Rigidbody)Instantiate(deadReplacement, GOPos.transform.position, GOPos.transform.rotation);

            // The replacement spawns at GOPos and takes over this body's linear and angular
            // velocity.
            clone.rigidbody.velocity = this.rigidbody.velocity;
            clone.angularVelocity = this.rigidbody.angularVelocity;
        }

        Destroy(this.gameObject);
    }
	public virtual void Main()
	{
	}
}
