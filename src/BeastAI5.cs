/*
 * Drives a beast with a Rigidbody that idles until the player is inside chaseRange, walks toward
 * the player with footstep sounds, and crouches and lunges at close range. FixedUpdate picks the
 * state and pushes the body down with its own gravity. OnCollisionStay marks the beast grounded,
 * and the checkInDelay coroutine performs one jump attack at a time. ApplyDamage counts down
 * hitPoints, and at zero Detonate removes the beast, awards 150 points through Sniper_5 and can
 * spawn deadReplacement with the beast's velocity.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class BeastAI5 : MonoBehaviour
{
	public Transform target;

	public float moveSpeed = 3;

	public int rotationSpeed = 3;

	public float attackRange = 1.5f;

	public int chaseRange = 10;

	public int giveUpRange = 20;

	public int attackRepeatTime = 1;

	public GameObject anim;

	public float dontComeCloserRange = 3f;

	public float maxDamage = 5f;

	public float minDamage = 5f;

	public AudioClip attack;

	public string idleAnim = "idle";

	public string walkAnim = "walk";

	public string attackAnim = "attack";

	public string attackAnim2 = "crouchLook";

	public string hitAnim = "hit";

	private bool chasing;

	private float attackTime;

	private bool checking;

	public float attackdelay = 0.8f;

	public float delayBeforeJump = 1f;

	public AudioClip[] walkSound;

	public float audioStepLength = 0.25f;

	private bool isPlaying;

	private bool attemptToJump;

	public float maximumHitPoints = 100f;

	public float hitPoints = 100f;

	private float gotHitTimer = -1f;

	public float detonationDelay;

	public Rigidbody deadReplacement;

	public bool grounded;

	public float gravity = 10f;

	public GUITexture blood;

	[HideInInspector]
	private Transform myTransform;

	public virtual void Awake()
	{
		myTransform = transform;
		// Only the Slerp in FixedUpdate sets the rotation, so forces from the lunges cannot spin
		// the body.
		rigidbody.freezeRotation = true;
	}

	public virtual void Start()
	{
		target = GameObject.FindWithTag("Player").transform;
		anim.animation.wrapMode = WrapMode.Loop;
		anim.animation[attackAnim].wrapMode = WrapMode.Once;
		anim.animation[hitAnim].wrapMode = WrapMode.Once;
		// Attack and hit play once, on layers above the looping base clips, so they override walk
		// or idle while they run.
		anim.animation[attackAnim].layer = 2;
		anim.animation[hitAnim].layer = 1;
		anim.animation.Stop();
	}

	public virtual void FixedUpdate()
	{
		if ((bool)target)
		{
			float distance = (target.position - myTransform.position).magnitude;
			if (distance >= dontComeCloserRange)
			{
				moveSpeed = UnityEngine.Random.Range(1.5f, 2f);
			}
			else
			{
				moveSpeed = 0;
			}
			if (chasing)
			{
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position - myTransform.position), (float)rotationSpeed * Time.deltaTime);
				base.transform.eulerAngles = new Vector3(0f, base.transform.eulerAngles.y, 0f);
				// attemptToJump stops the walk during the wind-up and the lunge of checkInDelay.
				if (!(distance <= attackRange) && !attemptToJump)
				{
					myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
					if (grounded)
					{
						anim.animation.CrossFade(walkAnim);
						if (!isPlaying)
						{
							StartCoroutine(playWalkSounds());
						}
					}
				}
				if (distance > (float)giveUpRange)
				{
					chasing = false;
					audio.Stop();
				}
				if (!(distance >= attackRange))
				{
					anim.animation.CrossFade(attackAnim2);
					if (!(Time.time <= attackTime))
					{
						// attackTime moves forward even when a jump is already running, so a busy
						// checkInDelay simply skips this attempt.
						StartCoroutine(checkInDelay());
						attackTime = Time.time + (float)attackRepeatTime;
					}
				}
			}
			else
			{
				anim.animation.CrossFade(idleAnim);
				audio.Stop();
				if (distance < (float)chaseRange)
				{
					chasing = true;
				}
			}
			// The force is scaled by mass, so the acceleration equals gravity. grounded is cleared
			// here, and OnCollisionStay sets it again after this physics step.
			rigidbody.AddForce(new Vector3(0f, (0f - gravity) * rigidbody.mass, 0f));
			grounded = false;
		}
	}

	public virtual void OnCollisionStay()
	{
		grounded = true;
	}

	public virtual IEnumerator checkInDelay()
	{
		// Only one jump runs at a time, and every exit path clears checking.
		if (checking)
		{
			yield break;
		}
		checking = true;
		attemptToJump = true;
		WaitForSeconds w = new WaitForSeconds(delayBeforeJump);
		yield return w;
		// After the wind-up the beast lunges up and forward in local space. After attackdelay, a
		// beast still within 1.5 units hits the player and is pushed back.
		rigidbody.AddRelativeForce(0f, 30000f, 40000f);
		anim.animation.CrossFade(attackAnim);
		w = new WaitForSeconds(attackdelay);
		yield return w;
		attemptToJump = false;
		if ((target.position - myTransform.position).magnitude < 1.5f)
		{
			audio.PlayOneShot(attack, 1f / audio.volume);
			if (Sniper5.health > 0)
			{
				GameObject.Find("Sniper_5").SendMessage("lifeLose");
				Debug.Log("Beast" + 4);
			}
		}
		else
		{
			checking = false;
			yield break;
		}
		rigidbody.AddRelativeForce(0f, 2000f, -10000f);
		checking = false;
	}

	public virtual void ApplyDamage(float damage)
	{
		// Damage is ignored once hitPoints is at or below zero, so Detonate is scheduled only
		// once. Example: 100 points hit twice by 60 ends at -20 with a single call.
		if (hitPoints > 0f)
		{
			hitPoints -= damage;
			if (hitPoints <= 0f)
			{
				Invoke("Detonate", detonationDelay);
			}
		}
	}

	public virtual void Detonate()
	{
		// Destroy takes effect at the end of the frame, so the score message and the replacement
		// below still run.
		UnityEngine.Object.Destroy(gameObject);
		GameObject.Find("Sniper_5").SendMessage("AddScore", 150);
		gameObject.SetActiveRecursively(false);
		if ((bool)deadReplacement)
		{
			Rigidbody dead = (Rigidbody)UnityEngine.Object.Instantiate(deadReplacement, base.transform.position, base.transform.rotation);
			dead.rigidbody.velocity = this.rigidbody.velocity;
			dead.angularVelocity = this.rigidbody.angularVelocity;
		}
	}

	public virtual IEnumerator playWalkSounds()
	{
		isPlaying = true;
		// Random.Range with ints leaves out the upper bound, so any valid index can be picked.
		// isPlaying stops FixedUpdate from starting another step until audioStepLength has passed.
		audio.clip = walkSound[UnityEngine.Random.Range(0, walkSound.Length)];
		audio.Play();
		WaitForSeconds w = new WaitForSeconds(audioStepLength);
		yield return w;
		isPlaying = false;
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
