/*
 * Drives an enemy that turns toward the object tagged "Player", walks to it once inside chase
 * range, and stops chasing beyond give-up range. FixedUpdate runs the chase every physics step.
 * OnCollisionStay sets grounded, and FixedUpdate clears it at the end of each step, so walk
 * animation and footsteps start only after a recent contact. Inside attack range, checkInDelay
 * stops forward movement through attemptToJump, pushes the body, and after a delay sends a
 * life-loss message if the target is still close. ApplyDamage lowers hit points and schedules
 * Detonate, which awards score and can spawn a rigidbody carrying the same motion.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class BeastAI9 : MonoBehaviour
{
	public Transform target;
	public float moveSpeed = 3;
	public int rotationSpeed = 3;
	public float attackRange = 1.5f;
	public int chaseRange = 10;
	public int giveUpRange = 20;
	public int attackRepeatTime = 1;
	public GameObject anim;
	public float dontComeCloserRange = 3;
	
	public float maxDamage = 5.0f;
	public float minDamage = 5.0f;
	
	public AudioClip attack;
	
	public String idleAnim = "idle";
	public String walkAnim = "walk";
	public String attackAnim = "attack";
	public String attackAnim2 = "crouchLook";
	public String hitAnim = "hit";
	
	private bool chasing = false;
	private float attackTime = 0.0f;
	private bool checking = false;
	public float attackdelay = 0.8f;
	
	public float delayBeforeJump = 1.0f;
	
public AudioClip[] walkSound;
public float audioStepLength = 0.25f;

private bool isPlaying = false;
private bool attemptToJump = false;
	
	public float maximumHitPoints = 100.0f;
	public float hitPoints = 100.0f;
	private float gotHitTimer  = -1.0f;
	
public float detonationDelay = 0.0f;
public Rigidbody deadReplacement;
	
	// to test whether the beast is grounded
public bool grounded = false;
public float gravity = 10.0f;
public GUITexture blood;
	
	// Cached transform
	[HideInInspector]
	private Transform myTransform;
	
	public virtual void Awake ()
	{
		// Caches the transform; FixedUpdate and checkInDelay read position and rotation from this
		// cache.
		myTransform = transform;
		// Physics may not rotate the body; FixedUpdate sets its rotation in code instead.
		rigidbody.freezeRotation = true;
		
	}
	
	public virtual void Start () {
		// Needs a Player-tagged object at start; FixedUpdate then does nothing while target is
		// missing.
		target = GameObject.FindWithTag("Player").transform;
	
		anim.animation.wrapMode = WrapMode.Loop;
		// Attack and hit play once on higher layers over the looping idle or walk clips;
		// attackAnim on layer 2 outranks hitAnim on layer 1.
		anim.animation[attackAnim].wrapMode = WrapMode.Once;
		anim.animation[hitAnim].wrapMode = WrapMode.Once;
		
		anim.animation[attackAnim].layer = 2;
		anim.animation[hitAnim].layer = 1;
		
		anim.animation.Stop();
		
	}
	
	public virtual void FixedUpdate () {
		if(target)
		{
			
			float distance = (target.position - myTransform.position).magnitude;
			
			// Within dontComeCloserRange speed is zero; otherwise a new speed between 2 and 2.5 is
			// drawn every physics step, replacing the inspector value.
			if(distance < dontComeCloserRange)
			{
				moveSpeed = 0;
			}
			else
			{
				moveSpeed = UnityEngine.Random.Range (2, 2.5f);
			}
			if(chasing)
			{
				
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation,
					Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed*Time.deltaTime);
			
			
				// keep the enemies on the floor
				transform.eulerAngles = new Vector3(0.0f, transform.eulerAngles.y, 0.0f);
			
				// Scripted movement stops inside attackRange and while checkInDelay holds
				// attemptToJump true.
				if (distance > attackRange && !attemptToJump)
				{
					myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
				
					if(grounded)
					{
						anim.animation.CrossFade(walkAnim);
					
						// isPlaying stays true for audioStepLength, so only one footstep coroutine
						// runs at a time.
						if(!isPlaying)StartCoroutine(playWalkSounds());
					}
				}
			
				if(distance > giveUpRange){
					chasing = false;
					audio.Stop();
				}
			
				if(distance < attackRange){
					anim.animation.CrossFade(attackAnim2);
				
					// With attackRepeatTime 1, an attack started at time 10 blocks new starts
					// until 11; checkInDelay also ignores calls while one is running.
					if(Time.time > attackTime)
					{
						StartCoroutine(checkInDelay());
						attackTime = Time.time + attackRepeatTime;
					}
				}
			}
			else
			{
				
				anim.animation.CrossFade(idleAnim);
				audio.Stop();
				
				// Chasing starts below chaseRange (10) but ends only above giveUpRange (20), so
				// between 10 and 20 the beast keeps its current state.
				if(distance < chaseRange)chasing = true;
			}
		
			// To keep the monsters on the ground
		
			rigidbody.AddForce(new Vector3(0, -gravity * rigidbody.mass, 0));
		
		
			// OnCollisionStay sets this again while touching something, so grounded means contact
			// since the last physics step.
			grounded = false;
			
		}
	}
	
	public virtual void OnCollisionStay () {
		grounded = true;	
	}
	
	public virtual IEnumerator checkInDelay()
	{	
		// The checking flag lets only one jump sequence run; extra starts end at once.
		if(checking)yield break;
		
		checking = true;
		attemptToJump = true;
		
		yield return new WaitForSeconds(delayBeforeJump);
		
		// Relative force of 30000 up and 40000 along the beast's forward axis.
		rigidbody.AddRelativeForce(0, 30000, 40000);
		
		anim.animation.CrossFade(attackAnim);
		
		yield return new WaitForSeconds(attackdelay);
		
		attemptToJump = false;
		
		// Uses a fixed 1.5 units, independent of attackRange; on a miss, checking is reset and the
		// routine ends without the recoil push.
		if((target.position - myTransform.position).magnitude < 1.5f)
		{
			// Dividing by the source volume scales the one-shot against the source's own volume
			// setting.
			audio.PlayOneShot(attack, 1.0f / audio.volume);
			if(Sniper9.health > 0)
			{
				GameObject.Find("Sniper_9").SendMessage ("lifeLose");
				
				Debug.Log ("Beast" + 4);
			}
			
		}
		else
		{
			checking = false;
			yield break;
		}
		
		// After a hit, pushes the beast up and backward.
		rigidbody.AddRelativeForce(0, 2000, -10000);
		
		checking = false;
	}
	
	public virtual void ApplyDamage(float damage)
	{
		// Damage after death is ignored, so Detonate is scheduled once.
		if(hitPoints <= 0) return;
		
		hitPoints -= damage;
		if(hitPoints <= 0)
			Invoke("Detonate", detonationDelay);
		
		
	
	}
	
	public virtual void Detonate()
	{
		
			Destroy (gameObject);
			
			GameObject.Find("Sniper_9").SendMessage ("AddScore",150);
			
			
			gameObject.SetActiveRecursively(false);
			
			// The remains take over the beast's linear and angular velocity.
			if(deadReplacement)
			{
				// Pass the motion on to the remains
				Rigidbody ragdoll = Instantiate(deadReplacement, transform.position, transform.rotation) as Rigidbody;
				ragdoll.rigidbody.velocity = rigidbody.velocity;
				ragdoll.angularVelocity = rigidbody.angularVelocity;
			
			}
	}
	
	// We'll play footsteps every "audioStepLength" seconds so no matter the animation speed
	// we won't get sliding footsteps.
	
	public virtual IEnumerator playWalkSounds()
	{	
		isPlaying = true;
		// Integer Random.Range excludes its upper bound, so any index from 0 to Length-1 can be
		// chosen.
		audio.clip = walkSound [UnityEngine.Random.Range (0, walkSound.Length)];
		audio.Play ();
		yield return new WaitForSeconds(audioStepLength);
		
		isPlaying = false;
	}
	
	// Draw the chase and attack ranges
	
	public virtual void OnDrawGizmosSelected () {
		// Yellow sphere marks attackRange, red marks chaseRange.
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireSphere (transform.position, attackRange);
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere (transform.position, chaseRange);
	}
	
}
