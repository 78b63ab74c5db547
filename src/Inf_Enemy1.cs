/*
 * Walks an enemy between point1 and point2 while it is neither hit nor dead, idling five seconds
 * at each one, timed by adding up deltaTime. callRotate sets hit and starts Rotate repeating,
 * which turns on head-look and firing. hitCount sets die and once, and the next Update runs the
 * death branch a single time: it counts the kill in counterStrike16, disables the components on
 * the object named Enemy1, plays Take 001 and sets Idone1.
 */
using UnityEngine;
public class Inf_Enemy1 : MonoBehaviour {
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
public static bool Idone1;
public int dieCounter;
private float timer;

	
	
	void Awake() { ME = transform; }
	void Start () {
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		target = player.transform;
		Debug.Log("tag" + player.name);
		getIntial = ME.rotation;
		ready = true;
		die = false;
		dieCounter = 0;
		Idone1 = false;
		Debug.Log(SniperInfinite.killingI);
		
		
	}
	
	void Update () {
		if (!hit && !die)
		move();
		
		// once is cleared at the end of the branch, so the death work runs on only one frame.
		if((once == true)&&(die == true)){
			
			string level = Application.loadedLevelName;
			Debug.Log("name" + level);
			switch(level){
				case "counterStrike16" :
		SniperInfinite.killingI++;
		Debug.Log("killings" + SniperInfinite.killingI);
		// The running kill count is saved under killed, which the game-over screens read.
		PlayerPrefs.SetInt("killed", SniperInfinite.killingI);
		Debug.Log("killed" +PlayerPrefs.GetInt("killed"));			
			break;
			}
			
			
		GameObject.Find("Enemy1").GetComponent<EnemyFire>().enabled = false;
		GameObject.Find("Enemy1").GetComponent<HeadLookController>().enabled = false;
		CancelInvoke("Rotate");
		
    	animation.wrapMode = WrapMode.Once;
    	animation.Play("Take 001");
	   	animation["Take 001"].speed = 0.6f;
	   	once = false;
	   	Idone1 = true;
    	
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
			// The same timer serves both waypoints, since only one can be current. At 60 fps, 5.0
			// takes about 300 frames.
			timer = timer + Time.deltaTime;
		
			// wait for 5 seconds
			if (timer >= 5.0f) {
			ready = false;
			timer = 0;

		}	
		}

			if (!ready){
			animation.Play("RelaxedWalk");
			animation["RelaxedWalk"].speed = 0.8f;
			ME.rotation = point2.transform.rotation;
			transform.position = Vector3.MoveTowards(transform.position, point2.transform.position, moveSpeed * Time.deltaTime);			
			}
			
		if (transform.position == point2.transform.position){
		 point1.transform.eulerAngles = new Vector3(0, 260, 0);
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
		
		// Only the HeadLookController line depends on !die; EnemyFire and the animation run on
		// every call.
		if(!die)
		gameObject.GetComponent<HeadLookController>().enabled = true;
		gameObject.GetComponent<EnemyFire>().enabled = true;
			animation.Play("StandingFire");
			animation["StandingFire"].speed = 0.5f;

	}
	void callRotate(){
		
		hit = true;
		// once is true only between hitCount and the death branch, so a hit in that window starts
		// no firing.
		if(!die && !once)
		InvokeRepeating("Rotate",0.01f,0.01f);
	}
	
	
	void Dest(){
 	Destroy(gameObject);
 	}
 	
 	
void hitCount(){
	
		Debug.Log("RECEIVE");
		// After Idone1 is set, later hits leave die and once unchanged, so the death runs once.
		if (!Idone1){
		die = true;
		once = true;
		
		
			}
	}
	void getData(){
		
	}
	
}
