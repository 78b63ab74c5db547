/*
 * Receives ApplyDamage messages; any hit while hitPoints is positive kills outright. Replace
 * reports a fixed 200 to the object named Sniper_9 whatever damage arrives, spawns deadReplacement
 * at GOPos with this body's velocities, and destroys this object.
 */
using System;
using UnityEngine;

[Serializable]
public class ZombieDamage_9 : MonoBehaviour
{
	public float maximumHitPoints;
	public float hitPoints;
	public Rigidbody deadReplacement;
	public GameObject GOPos;

	public ZombieDamage_9()
	{
		this.maximumHitPoints = 100f;
		this.hitPoints = 100f;
	}

	public virtual void Start()
	{
	}

	public virtual void ApplyDamage(float damage)
	{
		if (!(this.hitPoints > 0f))
		{
			return;
		}
		this.Replace((int)damage);
	}

	public virtual void Replace(int score)
	{
		GameObject.Find("Sniper_9").SendMessage("AddScore", 200);
		if (this.deadReplacement)
		{
			Rigidbody dead = (Rigidbody)UnityEngine.Object.Instantiate(this.deadReplacement, this.GOPos.transform.position, this.GOPos.transform.rotation);
			// Copying both velocities lets the replacement keep moving the way the living body
			// was.
			dead.rigidbody.velocity = this.rigidbody.velocity;
			dead.angularVelocity = this.rigidbody.angularVelocity;
		}
		UnityEngine.Object.Destroy(this.gameObject);
	}

	public virtual void Main()
	{
	}
}
