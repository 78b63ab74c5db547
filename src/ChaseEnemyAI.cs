/*
 * Moves a zombie toward the object tagged Player and takes the player's lives when it gets close.
 * Each Update measures the distance and picks a speed. It starts chasing inside chaseRange and
 * stops beyond giveUpRange, so between 10 and 20 units it keeps its current state. While chasing
 * inside attackRange, it sends lifeLose to Sniper_5 at most once per attackRepeatTime, and it
 * stops attacking once Sniper5.health reads 0.
 */
using System;
using UnityEngine;

[Serializable]
public class ChaseEnemyAI : MonoBehaviour
{
	/// <summary>
	/// These limits are static, so every zombie shares them, and Update draws a fresh speed between
	/// them each frame.
	/// </summary>
	[NonSerialized]
	public static float moveSpeedMin = 0.5f;

	[NonSerialized]
	public static float moveSpeedMax = 1f;

	public Transform target;

	public float moveSpeed = 3f;

	public int rotationSpeed = 3;

	public float attackRange = 3f;

	public int chaseRange = 10;

	public int giveUpRange = 20;

	public float attackRepeatTime = 1.5f;

	public GameObject anim;

	public float maximumHitPoints = 5f;

	public float hitPoints = 5f;

	public AudioClip attack;

	private bool chasing;

	private float attackTime;

	public bool checkRay;

	public string idleAnim = "idle";

	public string walkAnim = "walk";

	public string attackAnim = "attack";

	public float dontComeCloserRange = 1f;

	public bool userDie;

	public AudioClip die;

	public GUITexture blood;

	private Transform myTransform;

	public virtual void Awake()
	{
		myTransform = transform;
	}

	public virtual void Start()
	{
		target = GameObject.FindWithTag("Player").transform;
	}

	public virtual void Update()
	{
		float distance = (target.position - myTransform.position).magnitude;
		// Inside dontComeCloserRange the zombie stops moving but still turns, so it never pushes
		// into the player.
		if (distance >= dontComeCloserRange)
		{
			moveSpeed = UnityEngine.Random.Range(moveSpeedMin, moveSpeedMax);
		}
		else
		{
			moveSpeed = 0f;
		}
		if (chasing)
		{
			myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position - myTransform.position), (float)rotationSpeed * Time.deltaTime);
			// Keeps only the yaw, so a target above or below the zombie does not tilt its body.
			base.transform.eulerAngles = new Vector3(0f, base.transform.eulerAngles.y, 0f);
			if (distance > giveUpRange)
			{
				chasing = false;
			}
			if (!userDie && Sniper5.health > 0 && !(distance >= attackRange) && !(Time.time <= attackTime))
			{
				// Example: an attack at Time.time 4 sets attackTime to 5.5, so with the default
				// 1.5 the next hit can come only after 5.5.
				attackTime = Time.time + attackRepeatTime;
				audio.PlayOneShot(attack, 1f / audio.volume);
				GameObject.Find("Sniper_5").SendMessage("lifeLose");
				audio.PlayOneShot(die);
				Debug.Log("live=" + Sniper5.health);
				if (Sniper5.health == 0)
				{
					userDie = true;
					Debug.Log("die=" + Sniper5.health);
				}
			}
		}
		else if (distance < chaseRange)
		{
			chasing = true;
		}
	}

	public virtual void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireSphere(base.transform.position, attackRange);
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere(base.transform.position, chaseRange);
	}

	public virtual void Main()
	{
	}
}
