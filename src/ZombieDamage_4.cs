/*
 * Handles a hit on an enemy. It sends AddScore to the object named Sniper_4, spawns the optional
 * deadReplacement rigidbody at GOPos with this body's motion, then destroys the enemy.
 */
using System;
using UnityEngine;
	
	[System.Serializable]
	public class ZombieDamage_4 : MonoBehaviour
{
	public float  maximumHitPoints = 100.0f;
	public float  hitPoints = 100.0f;
	public Rigidbody  deadReplacement;
	public GameObject  GOPos;
	public virtual  void  Start (){}
	public virtual  void  ApplyDamage ( float damage  ){
		// A hit on an enemy whose hit points are already zero or less is ignored.
		if(this.hitPoints <= 0)
			return;
		// The damage, truncated to int, is passed on as the score, so 37.8 damage gives 37.
		Replace((int)damage);
	}

	public virtual  void  Replace ( int score  ){
		GameObject.Find("Sniper_4").SendMessage("AddScore",score);
		if(this.deadReplacement){
			var DeadBeast4 = (Rigidbody)Instantiate(this.deadReplacement, GOPos.transform.position, GOPos.transform.rotation);
				DeadBeast4.rigidbody.velocity = rigidbody.velocity;
				DeadBeast4.angularVelocity = rigidbody.angularVelocity;
		}
		Destroy(this.gameObject);
	}
}
