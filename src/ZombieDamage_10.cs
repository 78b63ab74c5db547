/*
 * Turns any hit into an instant kill: while hitPoints is positive, ApplyDamage calls Replace,
 * which awards points, spawns deadReplacement at GOPos with this body's motion, and destroys this
 * object.
 */
using UnityEngine;
using System;

[Serializable]
public class ZombieDamage_10 : MonoBehaviour
{
	public float maximumHitPoints = 100.0f;
	public float hitPoints = 100.0f;
	
	public Rigidbody deadReplacement;
	public GameObject GOPos;
	
	public virtual void Start()
	{
	}
	
	public virtual void ApplyDamage(float damage)
	{
		if (!(hitPoints > 0))
			return;
		
		Replace((int)damage);
	}

	public virtual void Replace(int score)
	{
		// The award is a fixed 200 whatever damage was passed in.
		GameObject.Find("Sniper_10").SendMessage("AddScore", 200);
		if (deadReplacement)
		{
			var dead = (Rigidbody)Instantiate(deadReplacement, GOPos.transform.position, GOPos.transform.rotation);
			dead.GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity;
			dead.angularVelocity = GetComponent<Rigidbody>().angularVelocity;
		}
		
		Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
