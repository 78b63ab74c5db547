/*
 * Runs an enemy through idle, chase and leap-attack states on each physics step, using its
 * distance to the object tagged Player that Start finds. FixedUpdate picks the state and walks the
 * enemy forward. Within attackRange it starts checkInDelay at most once per attackRepeatTime. The
 * checking flag stops leaps from overlapping, and attemptToJump halts walking during one.
 * ApplyDamage schedules Detonate once hit points reach zero, which awards score and spawns a
 * physics replacement that keeps the enemy's velocity.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BeastAI10 : MonoBehaviour {
	public Transform target;
	public int moveSpeed = 3;
	public int rotationSpeed = 3;
	public float attackRange = 1.5f;
	public int chaseRange = 10;
	public int giveUpRange = 20;
	public int attackRepeatTime = 1;
	public GameObject anim;
	public float dontComeCloserRange = 3;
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
	public bool grounded = false;
	public float gravity = 10.0f;
	public GUITexture blood;
	[HideInInspector]
	private Transform myTransform;

	public virtual void Awake (){
		myTransform = transform;
		// Physics contacts and leap forces cannot tip the body over, so only FixedUpdate's
		// rotation code sets its facing.
		rigidbody.freezeRotation = true;
	}

	public virtual void Start (){
		target = GameObject.FindWithTag("Player").transform;
		anim.animation.wrapMode = WrapMode.Loop;
		anim.animation[attackAnim].wrapMode = WrapMode.Once;
		anim.animation[hitAnim].wrapMode = WrapMode.Once;
		// Higher layers take priority over idle and walk on layer 0, so the attack and hit clips
		// show through the looping crossfades.
		anim.animation[attackAnim].layer = 2;
		anim.animation[hitAnim].layer = 1;
		anim.animation.Stop();

	}

	public virtual void FixedUpdate (){
		if(target)
		{
			float distance = (target.position-myTransform.position).magnitude;
			if(distance < dontComeCloserRange){
				moveSpeed= 0;
			}else{
				// Integer Random.Range excludes its upper bound, so this always gives 2.
				moveSpeed = Random.Range (2, 3);
			}
			if(chasing)
			{
				//rotate to look at the player 
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation,
					Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed*Time.deltaTime);
				// Keeping only yaw stops the enemy pitching up or down when the player stands
				// higher or lower.
				transform.eulerAngles = new Vector3 (0,transform.eulerAngles.y, 0);

				//move towards the player
				if(distance > attackRange && !attemptToJump)
				{
					myTransform.position += myTransform.forward*moveSpeed*Time.deltaTime;
					//play the walk animation
					if(grounded)
					{
						anim.animation.CrossFade (walkAnim);
						if(!isPlaying)
							StartCoroutine(playWalkSounds());
					}
				}

				//stop chasing if the player is out of range 
				if(distance > giveUpRange){
					chasing = false;
					audio.Stop();
				}

				// if close enough start attacking
				if(distance < attackRange)
				{
					anim.animation.CrossFade(attackAnim2);
					// This throttles attacks: with attackRepeatTime 1, a leap started at time 4.2
					// allows the next one no earlier than 5.2.
					if(Time.time  > attackTime)
					{
						StartCoroutine(checkInDelay());
						attackTime = Time.time+attackRepeatTime;
					}
				}
			}else //not chasing
			{
				// wait in idle position
				anim.animation.CrossFade(idleAnim);
				audio.Stop();
				if(distance<chaseRange){
					chasing = true;
				}
			}
			// The extra downward force is gravity times mass, so mass does not change the fall:
			// gravity 10 on mass 2 adds 20.
			rigidbody.AddForce( new Vector3 (0, -gravity * rigidbody.mass, 0) );
			// This is cleared every step and set again by OnCollisionStay, so grounded only stays
			// true while a contact persists.
			grounded = false;
		}
	}
	
	public virtual void OnCollisionStay () {
		grounded = true;
	}
	
	public virtual IEnumerator checkInDelay()
	{
		//no attacking while checking to avoid spamming player attacks
		if(checking)
			yield break;

		checking = true;

		attemptToJump = true;
		yield return new WaitForSeconds(delayBeforeJump);
		// The relative force pushes up and forward along the enemy's own axes, which makes the
		// leap.
		rigidbody.AddRelativeForce(0, 30000, 40000 );

		//attack animation 
		anim.animation.CrossFade (attackAnim);
		yield return new WaitForSeconds(attackdelay);
		
		attemptToJump = false;
		
		// check if the player is still close after the attack delay
		if((target.position-myTransform.position).magnitude<1.5f)
		{ 
			audio.PlayOneShot(attack, 1f / audio.volume);
		
			if(Sniper10.life>0)
			GameObject.Find("Sniper_10").SendMessage("LifeLose");
		}else
		{
			// Clearing checking before leaving lets later leaps start.
			checking = false;
			yield break;
		}

		// After a hit, this pushes the enemy up and backward, away from the player.
		rigidbody.AddRelativeForce(0, 2000, -10000 );
		checking = false;
	}
	
	public virtual void ApplyDamage(float damage)
	{
		// Once dead, further damage returns early, so Detonate is scheduled only once.
		if (hitPoints <= 0)
            return;
		hitPoints -= damage;
		//if the AI's hitpoints drop to 0, he's dead. Detonate after a specified delay
		if (hitPoints <= 0)
            Invoke("Detonate", detonationDelay);
	}

	public virtual void Detonate()
	{
		Destroy(gameObject);
		GameObject.Find("Sniper_10").SendMessage("AddScore", 150); 
		gameObject.SetActiveRecursively(false);
		if (deadReplacement)
		{
			Rigidbody dead = (Rigidbody)Instantiate(deadReplacement, transform.position, transform.rotation);
			dead.rigidbody.velocity = rigidbody.velocity;
			dead.angularVelocity = rigidbody.angularVelocity;
		}
	}
	
	public virtual IEnumerator playWalkSounds (){
		isPlaying = true;
        audio.clip = walkSound[Random.Range(0,walkSound.Length)];
		audio.Play();
		// isPlaying stays true for audioStepLength, so FixedUpdate starts at most one footstep per
		// interval.
		yield return new WaitForSeconds(audioStepLength);
		
		isPlaying = false;
	}
	
	/// <summary>
	/// The yellow sphere shows the attack radius and the red one the chase radius.
	/// </summary>
	public virtual void OnDrawGizmosSelected () {
		Gizmos.color = Color.yellow;
		Gizmos.DrawWireSphere (transform.position, attackRange);
		Gizmos.color = Color.red;
		Gizmos.DrawWireSphere (transform.position, chaseRange);
	}

	public virtual void Main () {}

}
