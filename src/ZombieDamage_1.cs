/*
 * Turns any damage into removal: while hitPoints is positive, a hit adds the damage as score on
 * the object named Sniper_1, spawns the optional deadReplacement at GOPos with this body's
 * velocities, then destroys this object.
 */
using System;
using UnityEngine;

[Serializable]
public class ZombieDamage_1 : MonoBehaviour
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
		if (!(hitPoints > 0))
		{
			return;
		}
		// Convert.ToInt32 rounds to nearest with ties to even, so 12.5 damage scores 12.
		Replace(System.Convert.ToInt32(damage));
	}

	public virtual void Replace(int score)
	{
		GameObject.Find("Sniper_1").SendMessage("AddScore", score);
		if (deadReplacement)
		{
			Rigidbody dead = ((Rigidbody)(UnityEngine.Object.Instantiate(deadReplacement, GOPos.transform.position, GOPos.transform.rotation)));
			dead.rigidbody.velocity = rigidbody.velocity;
			dead.angularVelocity = rigidbody.angularVelocity;
		}
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
