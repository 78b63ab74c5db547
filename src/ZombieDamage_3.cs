/*
 * Removes an enemy on any hit while hitPoints is positive, reporting the damage as score to the
 * Sniper_3 object and, when deadReplacement is set, spawning that body at GOPos with this enemy's
 * velocity and spin.
 */
using System;
using UnityEngine;

[Serializable]
public class ZombieDamage_3 : MonoBehaviour
{
	public float maximumHitPoints = 100f;
	
	public float hitPoints = 100f;
	
	public Rigidbody deadReplacement;
	
	public GameObject GOPos;
	
	public virtual void  Start (){}
	
	public virtual void  ApplyDamage ( float damage  ){
		if (!(hitPoints > 0))
			return ;
		// The cast truncates, so damage 37.9 reports a score of 37.
		Replace((int)damage);
	}
	
	public virtual void  Replace ( int score  ){
		GameObject.Find("Sniper_3").SendMessage("AddScore", score);
		if (deadReplacement) {
			Rigidbody dead = (Rigidbody)Instantiate(deadReplacement, GOPos.transform.position, GOPos.transform.rotation);
			dead.rigidbody.velocity = rigidbody.velocity;
			dead.angularVelocity = rigidbody.angularVelocity;
		}
		Destroy(gameObject);
	}
}
