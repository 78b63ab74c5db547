/*
 * Handles ApplyDamage messages and ignores them once hit points are zero or below. Otherwise it
 * sends the damage, as an int score, to the object named Sniper_7, spawns a dead replacement at
 * GOPos with this body's velocities, and destroys itself.
 */
using UnityEngine;

public class ZombieDamage_7 : MonoBehaviour {
	
	public float maximumHitPoints = 100.0f;
	public float hitPoints = 100.0f;
	public Rigidbody deadReplacement;
	public GameObject GOPos;
	
	public virtual void Start()
	{

	}
	
	public virtual void ApplyDamage(float damage)
	{
		if (hitPoints <= 0)
		{
			return;
		}
		Replace((int)damage);
	}

	public virtual void Replace(int score)
	{
		GameObject.Find("Sniper_7").SendMessage("AddScore", score);
		if (deadReplacement)
		{
			Rigidbody clone;
			clone = Instantiate(deadReplacement, GOPos.transform.position, GOPos.transform.rotation) as Rigidbody;
			clone.rigidbody.velocity = rigidbody.velocity;
			clone.angularVelocity = rigidbody.angularVelocity; 
		}
		Destroy(gameObject);
	}
	
	public virtual void Main()
	{
	}
}
