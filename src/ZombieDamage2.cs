/*
 * Removes a hit object, awarding a fixed 200 points to Sniper_6 and, if set, spawning physics
 * remains that take on its motion.
 */
using UnityEngine;

[System.Serializable]
public class ZombieDamage2 : MonoBehaviour
{
    public float maximumHitPoints = 100; // maximum amount of damage the object will take
    public float hitPoints = 100; // the amount of hit points remaining
    public Rigidbody deadReplacement; // remains that may be left behind
    public GameObject GOPos; // position and rotation for the remains

    void Start()
    {
    }

    void ApplyDamage(float damage)
    {
        // Once hit points are gone further hits do nothing; otherwise any hit destroys the object
        // at once, whatever the damage.
        if (!(hitPoints > 0))
        {
            return;
        }
        Replace((int)damage);
    }

    void Replace(int score)
    {
        GameObject.Find("Sniper_6").SendMessage("AddScore", 200);
        if (deadReplacement)
        {
            Rigidbody remains =
                (Rigidbody)Object.Instantiate(deadReplacement, GOPos.transform.position, GOPos.transform.rotation);
            // Copying both velocities lets the remains carry on moving as the body did.
            remains.rigidbody.velocity = this.rigidbody.velocity;
            remains.angularVelocity = this.rigidbody.angularVelocity;
        }
        Object.Destroy(this.gameObject);
    }
}
