/*
 * Runs an enemy that idles until the object tagged Player comes within chase range, then turns
 * toward it and walks at it. Near attack range it leaps and hurts the player if still close after
 * the leap. FixedUpdate runs this each physics step from the chasing flag and the current
 * distance. checkInDelay runs one jump attack and shares attemptToJump and checking with
 * FixedUpdate, which stop walking and prevent overlapping attacks. ApplyDamage counts hit points
 * down and schedules Detonate, which awards score and spawns deadReplacement.
 */
using System;
using UnityEngine;

[Serializable]
public class BeastAI7 : MonoBehaviour
{
	public Transform target;

	public float moveSpeed;

	public int rotationSpeed;

	public float attackRange;

	public int chaseRange;

	public int giveUpRange;

	public int attackRepeatTime;

	public GameObject anim;

	public float dontComeCloserRange;

	public float maxDamage;

	public float minDamage;

	public AudioClip attack;

	public string idleAnim;

	public string walkAnim;

	public string attackAnim;

	public string attackAnim2;

	public string hitAnim;

	private bool chasing;

	private float attackTime;

	private bool checking;

	public float attackdelay;

	public float delayBeforeJump;

	public AudioClip[] walkSound;

	public float audioStepLength;

	private bool isPlaying;

	private bool attemptToJump;

	public float maximumHitPoints;

	public float hitPoints;

	private float gotHitTimer;

	public float detonationDelay;

	public Rigidbody deadReplacement;

	public bool grounded;

	public float gravity;

	public GUITexture blood;

	[HideInInspector]
	private Transform myTransform;

	public BeastAI7()
	{
		moveSpeed = 3;
		rotationSpeed = 3;
		attackRange = 1.5f;
		chaseRange = 10;
		giveUpRange = 20;
		attackRepeatTime = 1;
		dontComeCloserRange = 3f;
		maxDamage = 5f;
		minDamage = 5f;
		idleAnim = "idle";
		walkAnim = "walk";
		attackAnim = "attack";
		attackAnim2 = "crouchLook";
		hitAnim = "hit";
		attackdelay = 0.8f;
		delayBeforeJump = 1f;
		audioStepLength = 0.25f;
		maximumHitPoints = 100f;
		hitPoints = 100f;
		gotHitTimer = -1f;
		gravity = 10.0f;
	}

	public virtual void Awake()
	{
		myTransform = transform;
		// Physics contacts and jump forces cannot tip the body over; only FixedUpdate turns it, by
		// setting rotation directly.
		rigidbody.freezeRotation = true;
	}

	public virtual void Start()
	{
		// Needs an object tagged Player in the scene, or reading .transform on the null result
		// throws.
		target = GameObject.FindWithTag("Player").transform;
		anim.animation.wrapMode = WrapMode.Loop;
		anim.animation[attackAnim].wrapMode = WrapMode.Once;
		anim.animation[hitAnim].wrapMode = WrapMode.Once;
		// Attack and hit play on layers above the looping idle and walk clips, so they override
		// them while playing. Because they play once, the lower layer shows again when they
		// finish.
		anim.animation[attackAnim].layer = 2;
		anim.animation[hitAnim].layer = 1;
		anim.animation.Stop();
	}

	public virtual void FixedUpdate()
	{
		if (target)
		{
			var distance = (target.position - myTransform.position).magnitude;
			// Recomputed every step, so the initial 3 never applies. Within dontComeCloserRange
			// (default 3) the speed is 0; beyond it the speed is a random value from 1.5 to 2. At
			// distance 2.5 the beast stands still even while chasing.
			if (!(distance >= dontComeCloserRange)) moveSpeed = 0; else moveSpeed = UnityEngine.Random.Range(1.5f, 2f);
			if (chasing)
			{
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed * Time.deltaTime);
				// Zeroing pitch and roll keeps the beast upright when the player is above or below
				// it.
				transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);

				// Walking is skipped during a jump so direct position moves do not fight the jump
				// forces.
				if (!(distance <= attackRange) && !attemptToJump)
				{
					myTransform.position = myTransform.position + myTransform.forward * moveSpeed * Time.deltaTime;
					if (grounded)
					{
						anim.animation.CrossFade(walkAnim);
						if (!isPlaying) StartCoroutine_Auto(playWalkSounds());
					}
				}

				// Using giveUpRange above chaseRange stops the state flickering: with the
				// defaults, chasing starts under 10 units and stops past 20.
				if (!(distance <= giveUpRange))
				{
					chasing = false;
					audio.Stop();
				}

				if (!(distance >= attackRange))
				{
					anim.animation.CrossFade(attackAnim2);
					// With attackRepeatTime 1, a new jump can begin at most once per second.
					if (!(Time.time <= attackTime))
					{
						StartCoroutine_Auto(checkInDelay());
						attackTime = Time.time + attackRepeatTime;
					}
				}
			}
			else
			{
				anim.animation.CrossFade(idleAnim);
				audio.Stop();
				if (!(distance >= chaseRange)) chasing = true;
			}

			rigidbody.AddForce(new Vector3(0, -gravity * rigidbody.mass, 0));
			// Cleared after use; OnCollisionStay sets it again next step while contact lasts.
			grounded = false;
		}
	}

	public virtual void OnCollisionStay()
	{
		grounded = true;
	}

	public virtual System.Collections.IEnumerator checkInDelay()
	{
		// Stops a second attack from starting while one is still running.
		if (checking) yield break;
		checking = true;
		attemptToJump = true;
		yield return new WaitForSeconds(delayBeforeJump);
		rigidbody.AddRelativeForce(0f, 30000f, 40000f);
		anim.animation.CrossFade(attackAnim);
		yield return new WaitForSeconds(attackdelay);
		attemptToJump = false;
		// The hit counts only if the target is within 1.5 units after delayBeforeJump plus
		// attackdelay (1.8 s by default). A miss clears checking and skips the recoil.
		if (!((target.position - myTransform.position).magnitude >= 1.5f))
		{
			audio.PlayOneShot(attack, 1 / audio.volume);
			if (Sniper7.health > 0)
			{
				GameObject.Find("Sniper_7").SendMessage("lifeLose");
                Debug.Log("Beast" + 4);
			}
		}
		else { checking = false; yield break; }
		rigidbody.AddRelativeForce(0f, 2000f, -10000f);
		checking = false;
	}

	public virtual void ApplyDamage(float damage)
	{
		// Ignores hits after death, so Detonate is scheduled only once. Example: 100 HP, two hits
		// of 60 leave 40 and then -20; a third hit is ignored.
		if (!(hitPoints > 0)) return;
		hitPoints -= damage;
		if (!(hitPoints > 0)) Invoke("Detonate", detonationDelay);
	}

	public virtual void Detonate()
	{
		UnityEngine.Object.Destroy(gameObject);
		GameObject.Find("Sniper_7").SendMessage("AddScore", 150);
		gameObject.SetActiveRecursively(false);
		if (deadReplacement != null)
		{
			var dead = (Rigidbody)UnityEngine.Object.Instantiate(deadReplacement, transform.position, transform.rotation);
			dead.rigidbody.velocity = rigidbody.velocity;
			dead.angularVelocity = rigidbody.angularVelocity;
		}
	}

	public virtual System.Collections.IEnumerator playWalkSounds()
	{
		isPlaying = true;
		// The integer Range excludes its maximum, so every index is valid; walkSound needs at
		// least one clip.
		audio.clip = walkSound[UnityEngine.Random.Range(0, walkSound.Length)];
		audio.Play();
		// isPlaying stays set for audioStepLength, so at most one step sound starts per interval.
		yield return new WaitForSeconds(audioStepLength);
		isPlaying = false;
	}

	public virtual void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireSphere(transform.position, attackRange);
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere(transform.position, chaseRange);
	}
}
