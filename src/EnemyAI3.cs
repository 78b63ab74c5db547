/*
 * Drives an enemy that idles until the Player-tagged object comes within chaseRange, then walks
 * and turns toward it until it is farther than giveUpRange. While chasing and in attackRange, it
 * attacks every attackRepeatTime seconds and sends lifeLose to the Sniper_8 object. It stops
 * attacking once Sniper8.health reads zero.
 */
using System;
using UnityEngine;

[Serializable]
public class EnemyAI3 : MonoBehaviour
{
	public Transform target;
	public float moveSpeed = 3;
	public int rotationSpeed = 3;
	public float attackRange = 3;
	public int chaseRange = 10;
	public int giveUpRange = 20;
	public float attackRepeatTime = 1.5f;
	public GameObject anim;
	public float maximumHitPoints = 5f;
	public float hitPoints = 5f;
	public AudioClip attack;
	[NonSerialized]
	private bool chasing;
	[NonSerialized]
	private float attackTime;
	public bool checkRay;
	public string idleAnim = "idle";
	public string walkAnim = "walk";
	public string attackAnim = "attack";
	[NonSerialized]
	public static   float moveSpeedMin = 2;
	[NonSerialized]
	public static   float moveSpeedMax = 2.5f;
	public float dontComeCloserRange = 1;
	private Transform myTransform;
	public bool userDie;
	public AudioClip die;
	public GUITexture blood;

	public virtual void Awake()
	{
		myTransform = transform;
		anim.animation.wrapMode = WrapMode.Loop;
		// Attack plays once on layer 2, above the looping idle and walk clips, so it can run over
		// them.
		anim.animation[attackAnim].wrapMode = WrapMode.Once;
		anim.animation[attackAnim].layer = 2;
		anim.animation.Stop();
	}

	public virtual void Start()
	{
		target = GameObject.FindWithTag("Player").transform;
	}

	public virtual void Update()
	{
		float distance = (target.position - myTransform.position).magnitude;
		if (distance < dontComeCloserRange)
		{
			moveSpeed = 0;
			anim.animation[idleAnim].speed = 0.4f;
			anim.animation.CrossFade(idleAnim);
		}
		else
		{
			// A new speed between 2 and 2.5 is drawn on every frame the enemy is outside
			// dontComeCloserRange.
			moveSpeed = UnityEngine.Random.Range(moveSpeedMin, moveSpeedMax);
			anim.animation.CrossFade(walkAnim);
		}
		if (chasing)
		{
			
			myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed * Time.deltaTime);
			// Keeps only the yaw, so the enemy stays upright when the target is above or below it.
			transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
			// Chasing starts below 10 and stops above 20, so at a distance of 15 a chasing enemy
			// keeps chasing and an idle one stays idle.
			if (distance > giveUpRange)
			{
				chasing = false;
			}
			if (userDie == false )
			{
			if (Sniper8.health > 0){
			if (distance < attackRange && Time.time > attackTime)
			{
				anim.animation[attackAnim].speed = 2f;
				anim.animation.CrossFade(attackAnim);
				// With the default of 1.5, an attack at time 10 blocks the next one until time
				// 11.5.
				attackTime = Time.time + attackRepeatTime;
				audio.PlayOneShot(attack, 1/audio.volume);
				GameObject.Find("Sniper_8").SendMessage("lifeLose");
				audio.PlayOneShot(die);
				 Debug.Log("live=" + Sniper8.health );
				 // Only an exact zero sets userDie, and after that this enemy never attacks again.
				 if (Sniper8.health ==0)
				{
					userDie=true;
					 Debug.Log("die=" + Sniper8.health );
				}
			}
			}
			}
		}else{
			anim.animation[idleAnim].speed = 2;
			anim.animation.CrossFade(idleAnim);
			if (distance < chaseRange )
			{
				chasing = true;
			}
		}
	}

	public virtual void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireSphere(transform.position, attackRange);
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere(transform.position, chaseRange);
	}
	
}
