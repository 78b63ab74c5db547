/*
 * Patrols an enemy back and forth between the waypoint objects p1 and p2, idling three seconds at
 * each one. Once callRotate arrives, the enemy stops patrolling and keeps turning toward the
 * player while it plays a firing animation. Start caches the transform tagged Player and the
 * starting rotation. Update starts one pass of the move coroutine per frame, unless a pass is
 * still running or die is set. Collisions with objects tagged lazer shrink a GUITexture health bar
 * along x.
 */
using System.Collections;
using UnityEngine;

public class EnemyPlay : MonoBehaviour
{
	public GameObject lazer_Pref;
	public float fireRate = 0.5f;
	public float nextShot = 0.01f;
	public Transform frnd;
	public Transform[] frndArray;
	
	public Transform target;

	public int moveSpeed = 2;
	public int rotationSpeed = 1;
	public int maxDistance;

	public Transform ME;
	
	public float frndDistance;
	public float range = 100.0f;
	
	public object getIntial;
	public Vector3 targetPos;
	public float speed = 1;
	private Vector3 dir;
	private float direction;
	
	public bool ready;
	public bool reverse;
	public GameObject p1;
	public GameObject p2;
	public GUITexture healthbar;
	public bool die;
	private bool moving;
	void Awake() { ME = transform; }

	void Start ()
	{
		GameObject target1 = GameObject.FindGameObjectWithTag("Player");
		target = target1.transform;
		targetPos = target.transform.position;
		// The rotation is stored boxed as object, so Attack has to cast it back to Quaternion when
		// it restores the starting facing.
		getIntial = ME.rotation;

		ready = true;

		Debug.Log("P" + p1.transform.position);
	}
	
	void Update()
	{
		
		// The moving flag stops a second coroutine from starting while one is held in a
		// WaitForSeconds, and die stops any new patrol passes.
		if(!die && !moving)
		StartCoroutine(move());
	}
	
	void Attack ()
	{
		
		 // Only indices 0 and 1 are read, so frndArray needs at least two entries. The loop breaks
		 // at the first friend within range, otherwise frndDistance keeps the second friend's
		 // distance.
		 for (int i = 0; i <= 1; i++) {
        	frndDistance = Vector3.Distance(ME.position,frndArray[i].transform.position);
        	if (frndDistance < range) break;
        }
       
        // Example: with range 100 and distances 120 and 80, the loop breaks at 80, so the enemy
        // turns toward the player.
        if (!(frndDistance >= range))
		{
			//Rotate towards player
			ME.rotation = Quaternion.Slerp(ME.rotation,Quaternion.LookRotation(target.position - ME.position), rotationSpeed * Time.deltaTime);
		}
		else
		{
			transform.rotation = (Quaternion)getIntial;
		}
	}

	IEnumerator move(){
		moving = true;
		animation.wrapMode = WrapMode.Loop;
		animation.Play("Walk");
		animation["Walk"].speed = 0.8f;
		
		// ready means the enemy is heading for p1. Each pass moves at most speed * deltaTime, so
		// the trip spans many frames, and the equality below holds only once MoveTowards lands on
		// the target.
		if (ready){
		p1.transform.eulerAngles = new Vector3(0, 230, 0);
		ME.rotation = p1.transform.rotation;
		transform.position = Vector3.MoveTowards(transform.position, p1.transform.position, speed * Time.deltaTime);
		}
		
		// On arrival ready flips, and after the three-second idle the next branch heads for p2.
		if (transform.position == p1.transform.position){
			ready = false;
			animation.Play("Idle");
			yield return new WaitForSeconds(3);
		}

			if (!ready){
			animation.Play("Walk");
			animation["Walk"].speed = 0.8f;
			ME.rotation = p2.transform.rotation;
			transform.position = Vector3.MoveTowards(transform.position, p2.transform.position, speed * Time.deltaTime);			
			}
			
		if (transform.position == p2.transform.position){
		p1.transform.eulerAngles = new Vector3(10, 200, 0);
		animation.Play("Idle");
		yield return new WaitForSeconds(3);
		
			ready = true;
		}
		// Clearing the flag lets Update start the next pass on the following frame.
		moving = false;
	}
	
	
	void reverseMove(){
	ME.rotation = p1.transform.rotation;
	transform.position = Vector3.MoveTowards(transform.position, p1.transform.position, speed * Time.deltaTime);
	Debug.Log("reverseMove");
	Debug.Log(reverse);
	}

	void Rotate () {
		//Rotate towards player
		ME.rotation = Quaternion.Slerp(ME.rotation, Quaternion.LookRotation(target.position - ME.position), rotationSpeed * Time.deltaTime);
		
			animation.Play("StandingFire", PlayMode.StopAll);
	
	
	}
	
	void callRotate(){
		// Rotate repeats every 0.01 s from here on, and setting die stops Update from starting
		// patrol passes.
		InvokeRepeating("Rotate",0.01f,0.01f);
		die = true;
		Debug.Log("SENDDDDDDDDDDD");
	}
	
	void OnCollisionEnter(Collision collision) {
    // Each hit removes 0.02 from the x scale, so a bar starting at 1.0 reaches zero after 50 hits.
    if (collision.gameObject.tag == "lazer") {
    
        Debug.Log("collision");
        Vector3 healthscale = healthbar.transform.localScale;
        healthscale.x = healthscale.x - 0.02f;
        healthbar.transform.localScale = healthscale;
    }
	}
}
