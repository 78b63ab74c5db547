/*
 * Walks an enemy between point1 and point2, idling five seconds at each one using a deltaTime sum,
 * while it is neither hit nor dead. Waiting at either end turns the other waypoint, and the next
 * leg copies that rotation. callRotate sets hit and repeats Rotate, which eases the facing toward
 * the player, plays CrouchFire and enables EnemyFire. hitCount sets die and once, and the next
 * Update runs the death branch once: it counts the kill in counterStrike16, disables EnemyFire on
 * Enemy3, plays Take 001 and sets static Idone3.
 */
using UnityEngine;
public class Inf_Enemy3 : MonoBehaviour {
public Transform target;

public float moveSpeed = 2;
public float rotationSpeed = 1;

public Transform ME;

public object getIntial;
private Vector3 dir;
private float direction;
public bool hit;
public bool fire;
public bool die;
public bool once;
public bool ready;
public GameObject point1;
public GameObject point2;
[System.NonSerialized]
public static bool Idone3;
public int dieCounter;
private float timer;
	
	
	void Awake() { ME = transform; }
	void Start () {
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		target = player.transform;
		getIntial = ME.rotation;
		ready = true;
		die = false;
		dieCounter = 0;
		Idone3 = false;
	}
	
	void Update () {
		if (!hit && !die)
		move();
		
		// Clearing once at the end of the branch confines the death work to a single frame.
		if((once == true)&&(die == true)){
			string level = Application.loadedLevelName;
			switch(level){
				case "counterStrike16" :
		SniperInfinite.killingI++;
		Debug.Log("killings" + SniperInfinite.killingI);
		// Saves the running total under killed, which both game-over screens display.
		PlayerPrefs.SetInt("killed", SniperInfinite.killingI);
		Debug.Log("killed" +PlayerPrefs.GetInt("killed"));			
			break;
			}

		
		GameObject.Find("Enemy3").GetComponent<EnemyFire>().enabled = false;
		CancelInvoke("Rotate");
    	
    	animation.wrapMode = WrapMode.Once;
    	animation.Play("Take 001");
	   	animation["Take 001"].speed = 0.6f;
	   	once = false;
	   	Idone3 = true;
    	
   }
	}
	
	void move(){
		animation.wrapMode = WrapMode.Loop;
		 animation.Play("RelaxedWalk");
		animation["RelaxedWalk"].speed = 0.6f;
		
		if (ready){
		ME.rotation =  point1.transform.rotation;
 			transform.position = Vector3.MoveTowards(transform.position, point1.transform.position, moveSpeed * Time.deltaTime);
		}
		if (transform.position == point1.transform.position){
			animation.Play("Idle");
			// point2 is turned to yaw 320 while the enemy idles here, and the leg toward point2
			// copies that facing.
			point2.transform.eulerAngles = new Vector3(0, 320, 0);
			timer = timer + Time.deltaTime;
		
			// wait for 5 seconds
			if (timer >= 5.0f) {
			ready = false;
			timer = 0;
		
		}	
		}

			if (!ready){
			animation.Play("RelaxedWalk");
			animation["RelaxedWalk"].speed = 0.6f;
			ME.rotation = point2.transform.rotation;
			transform.position = Vector3.MoveTowards(transform.position, point2.transform.position, moveSpeed * Time.deltaTime);			
			}
			
		if (transform.position == point2.transform.position){
		 // Likewise point1 gets yaw 140, so the enemy faces that way when it walks back.
		 point1.transform.eulerAngles = new Vector3(0, 140, 0);
		animation.Play("Idle");
		
		
		timer = timer + Time.deltaTime;
		
			// wait for 5 seconds
			if (timer >= 5.0f) {
			ready = true;
		timer = 0;
		
		}	
	}
	}

	void Rotate () {
		// Only the Slerp is guarded by !die; the animation and EnemyFire are reapplied on every
		// call.
		if(!die)
		ME.rotation = Quaternion.Slerp(ME.rotation,Quaternion.LookRotation(target.position - ME.position), rotationSpeed * Time.deltaTime);
		
		dir = (target.position - transform.position).normalized;
        // The dot of two unit vectors falls between -1 and 1, where 1 means facing the player.
        direction = Vector3.Dot(dir, transform.forward);
			// Unlike StandingFire in the other enemies, this play call stops only clips on the
			// same layer.
			animation.Play("CrouchFire");
			animation["CrouchFire"].speed = 0.5f;
			gameObject.GetComponent<EnemyFire>().enabled = true;

	}
	void callRotate(){
		
		hit = true;

		// Neither a dead enemy nor one awaiting its death branch starts firing.
		if(!die && !once)
		InvokeRepeating("Rotate",0.01f,0.01f);

		
	}
	
	
	void Dest(){
 	Destroy(gameObject);
 	}
 	
 void hitCount(){
	
		Debug.Log("RECEIVE");
		// Idone3 is shared across instances; once it is true, hits no longer set die or once.
		if (!Idone3){
		die = true;
		once = true;
			}
	}
	void getData(){
		
	}
}
