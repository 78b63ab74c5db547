using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


[Serializable]
public class SniperMan7 : MonoBehaviour {

	public FireMode Mode = FireMode.auto;
	
	// ----- AUDIO FILES -----
	public AudioClip soundFire;         // Sound of the sniper being fired
	public AudioClip soundReload;       // Sound of the sniper being reloaded
	public AudioClip soundEmpty;        // Sound of the sniper being fired without any bullets
	public AudioClip soundDraw;
	
	public GameObject weaponAnim;       // AnimationClip that the sniper uses
	
	// ----- BULLET HIT GRAPHICS -----
	public GameObject Concrete;
	public GameObject Wood;
	public GameObject Metal;
	public GameObject Dirt;
	public GameObject Blood;
	public GameObject untagged;

	public LayerMask layerMask;         // LayerMask for only hitting the specified layers
	
	public Renderer muzzleFlash;        // Flash upon shoot
	public Light muzzleLight;           // Light upon shoot
	
	// ----- VARIABLES -----
	public int damage = 50;                         // Damage per bullet
	public int bulletsPerMag = 50;                  // Amount of bullets in a clip
	public int reloadTime = 2;                      // Reload time
	public float drawTime = 1.0f;                   // Time it takes to switch between weapons
	private int bulletsLeft;                        // Amount of bullets left
	public float fireRate = 0.1f;                   // Sniper shoot rate
	public float range = 1000;                      // Range that the sniper shoots
	public float force = 500;                       // Force applied on the piece you hit
	private float baseInaccuracy;                  // THIS IS THE BASE INACCURACY DO NOT EDIT
	public float inaccuracyIncreaseOverTime = 0.01f;// Bullet inaccuracy increase overtime to the max inaccuracy until trigger is let go
	public float inaccuracyDecreaseOverTime = 0.5f; // THe rate you can fire at your max inaccuracy, until you let go of the trigger that is.
	private float maximumInaccuracy;               // this is used for calculating, do not edit
	private float triggerTime = 0.05f;              // this is used to reset inaccuracy, do not edit
	public float baseInaccuracyAIM = 0.005f;        //Minimum inaccuracy left when aiming
	public float baseInaccuracyHIP = 1.5f;          //Minimum inaccuracy left when hipfiring
	public float maxInaccuracyHIP = 5;              //Maximum inaccuracy when hipfiring
	public float maxInaccuracyAIM = 1;              //Maximum inaccuracy when aiming
	
	// ----- ADS CODE -----
	public Vector3 hipPosition;                     //Where to go when not aiming
	public Vector3 aimPosition;                     //Where to go when aiming
	private bool aiming = false;                   // whether your aiming or not
	private Vector3 curVect;                    // do not edit
	public float aimSpeed = 0.25f;                  // The aim speed from hipfire
	public float scopeTime;                         //How long until you get fully zoomed in
	private bool inScope = false;                  //Whether your in a scope or not
	public float zoomSpeed = 0.5f;                  //How zoomed the sniper scope is
	public int FOV = 40;                            //FOV Only add if your using a 3d model and not a png

	//** GUI
	public GUISkin mySkin;
	private int m_LastFrameShot = -1;
	private float nextFireTime;
	private bool reloading;
	private bool draw;

	private GameObject weaponCamera;
	private GameObject mainCamera;
	private GameObject player;
	[HideInInspector]
	public bool selected;

	private bool isFiring;
	private bool playing;
	private float adjustMaxCroshairSize = 6f;	// Use this variable to decide the maximum crosshair size (kind of weird but works)

	public GUITexture fire;

	public int score = 0;          // score increment on killing enemies
	public GUIText scoreGUI;
	public GameObject blood;
	public AudioClip die;

	public GameObject gameOver;    // refrence of game over image
	public GameObject[] GUIObjects;    // list of all gui objects
	public GameObject sniperScript;     // refrence of SniperMan script
	public GUIText sco;
	public static int life = 3;
	public GUIText lives;
	public GameObject spark;
	public GameObject[] enemy;
	public string[] Etag = new string[] { "Enemy1", "Enemy2", "Enemy3", "Enemy4", "Enemy5", "Enemy6", "Enemy7" };
	private float frndDistance;
	public float frndrange = 100;
	public GUIText total_bullets;
	public GameObject Win;
	public static object bulletUsed;
	private object madic_kit;
	public static int killing7;
	public float timer;
	public bool timeCounter = true;
	public GUITexture sit_stand;
	public Texture2D[] sit_stand_Selectors;
	public bool sit;
	public GameObject wall;	
	public float bullet_distance = 5;
	private float hitPoint;
	public GameObject Ebullet;
	public AudioClip wireless;
	public AudioClip wireless1;
	public bool instruction;
	public GameObject bg_Music;
	public GameObject bg_Music1;
	public GameObject Stage_bg_Music;
	public GameObject Stage_bg_Music1;
	public static bool zeroBullet;
	
	//-------------------------------------------------------
	//	Called first. Initialize stuff here.
	//-------------------------------------------------------
	void Start () {
		
		zeroBullet = false;
		killing7 = 0;
		sit = false;
		GameObject.Find("FPS Player Mobile").SendMessage("stand_Rot", SendMessageOptions.DontRequireReceiver);
		Ebullet.tag = "EnemyBullet";
		instruction = true;
		bg_Music.active = true;
		bg_Music1.active = false;
		Stage_bg_Music.active = false;
		Stage_bg_Music1.active = false;
		if(PlayerPrefs.GetInt("ON")==0)
		{
			audio.Play();
		}
		else if(PlayerPrefs.GetInt("ON")==1)
		{
			audio.Stop();
		}
		PlayerPrefs.SetInt("bulletUsed",0);
		PlayerPrefs.SetInt("killed",0);
		weaponCamera = GameObject.FindWithTag("WeaponCamera");      //Finds WeaponCamera
		mainCamera = GameObject.FindWithTag("MainCamera");          //Finds MainCamera
		player = GameObject.FindWithTag("Player");                  //Finds Player

		//** GUI var
		score = 0;

		bulletsLeft = bulletsPerMag;
		total_bullets.text = string.Empty+ bulletsLeft;

		aiming = false;
		life = 3;
    	}

	//-------------------------------------------------------
	//	Called every frame, contains the main functionality.
	//-------------------------------------------------------
	void Update () {

		if(bulletsLeft <= 0)
		{
		    bulletsLeft = 0;
		    zeroBullet = true;
		}
		if(timeCounter==true){
		    timer+=Time.deltaTime;
		    Debug.Log("timer"+timer);
		}
		madic_kit = PlayerPrefs.GetInt("kitUsed");

		//** Game Over
		//------- Game Completed ----------
		if(killing7 >= 5)
		{
			PlayerPrefs.SetInt("bulletUsed", (int)bulletUsed);
			PlayerPrefs.SetInt("kitUsed", (int)madic_kit);
			stopTimer();
		    EnemyFire.is_game_over = true;
		    Debug.Log("EnemyFire" + EnemyFire.is_game_over);
			StartCoroutine(Winer());
			PlayerPrefs.SetInt("counterStrike",7);
			if (PlayerPrefs.GetInt ("unlocked") < 7) PlayerPrefs.SetInt ("unlocked", 7);
			
		}
		
		if(Input.GetButtonDown("Fire")) fireSniper();                           //Left mouse button shot fire
		
		// ---------- Multitouch Mobile Support -------------
		if(Input.touchCount > 0)
		{
		    foreach (Touch touch in Input.touches) 
		    {
			if (touch.phase == TouchPhase.Began) 
			{
				if (fire.HitTest(touch.position)) fireSniper();
				
				if (sit_stand.HitTest(touch.position))
				{
					if(sit==true)
					{
						sit=false;
						sit_stand.texture = sit_stand_Selectors[0];
						Vector3 standPosition = player.transform.position;
						standPosition.x = 161.8f;
						standPosition.y = 376.89f;
						standPosition.z = -485;
						player.transform.position = standPosition;
						GameObject.Find("FPS Player Mobile").SendMessage("stand_Rot", SendMessageOptions.DontRequireReceiver);
						Ebullet.tag = "EnemyBullet";
					}
					else
					{
						sit=true;
						sit_stand.texture = sit_stand_Selectors[1];
						Ebullet.tag = "Bullet";
						Vector3 sitPosition = player.transform.position;
						sitPosition.x = 163;
						sitPosition.y = 375.29f;
						sitPosition.z = -486.5f;
						player.transform.position = sitPosition;
						GameObject.Find("FPS Player Mobile").SendMessage("sitRot", SendMessageOptions.DontRequireReceiver);
					}
				}
			}
		    }
		}
        
		//-------------------------------------------------------
		//	If Automatic Mode, then fires sniper while holding click
		//-------------------------------------------------------
		if(Input.GetButton("Fire") && Mode == FireMode.auto){       //if left mouse is being pressed
			fireSniper();                                           //then call fireSniper()
			if (bulletsLeft > 0) isFiring = true;
		}
		
		//-------------------------------------------------------
		//	Aiming mechanics
		//-------------------------------------------------------
		if(aiming){
            aiming = false;
            inScope = false;
            curVect = hipPosition - transform.localPosition;                                //Subtracts current position from the hip position.
            Component[] componentsInChildren = GetComponentsInChildren(typeof(Renderer));   //Not really sure, from the old sniper script
            foreach(Renderer renderer in componentsInChildren)
                if(renderer.name != "muzzle_flash")
                    renderer.renderer.enabled = true;
        }
		
		if(Mathf.Abs(Vector3.Distance(transform.localPosition,hipPosition)) < curVect.magnitude/aimSpeed * Time.deltaTime){
            transform.localPosition = hipPosition;                          //Moves the weapon from aimzoomed in to where the weapon is suppose to sit
        }
        else {
            transform.localPosition = transform.localPosition + curVect/aimSpeed * Time.deltaTime;  //Moves back and forth from aimzoomed to not aimed
        }

		
		if (isFiring) triggerTime += inaccuracyIncreaseOverTime;         //If your firing, then your inaccuracy increases over time
		if (triggerTime >= maximumInaccuracy) triggerTime = maximumInaccuracy; // if inacc is set to max
		if (triggerTime <= baseInaccuracy) triggerTime = baseInaccuracy;     // if inacc is set to base
		if (nextFireTime > Time.time) isFiring = false;
	}
	
	IEnumerator Winer()
	{
		yield return new WaitForSeconds(1);
		Win.active=true;
		bg_Music.active = false;
		bg_Music1.active = false;
		Stage_bg_Music.active = false;
		Stage_bg_Music1.active = false;
	}

	//-------------------------------------------------------
	//	Fire the sniper primary attack according to fireRate
	//-------------------------------------------------------
	public void fireSniper() {
		
		if (reloading || bulletsLeft <= 0){		//If reloading or bullets 0 or less
			if(bulletsLeft == 0) StartCoroutine(OutOfAmmo());
			return;             //then stop
		}
		if(Time.time - fireRate > nextFireTime) nextFireTime = Time.time - Time.deltaTime;     //if the fireRate is below the time of the last shot then set the next shot to the time of the last shot
		while(nextFireTime < Time.time){    //while the fireRate is greater than the time of the last shot

			StartCoroutine (fireOneBullet());   //Fires one bullet
			nextFireTime = Time.time + fireRate;      //Sets the fireRate to sync with nextFireTime
			
			if(PlayerPrefs.GetInt("ON")==0)
			{
				audio.PlayOneShot(soundFire);       //Plays the sound when firing
			}
		}
	}



	IEnumerator fireOneBullet() {
	
		bulletsLeft--;                                  //Takes one bullet away
		total_bullets.text = string.Empty+ bulletsLeft;
		bulletUsed=bulletsPerMag-bulletsLeft;

		weaponAnim.animation.Play("SniperFireAnim");
		
		spark.active = true;
		yield return new WaitForSeconds(0.01f);
		if(spark.active) spark.active = false;
		Vector3 raycastDirection = mainCamera.transform.TransformDirection(new Vector3(UnityEngine.Random.Range(-0.05f,0.05f) * triggerTime/3,UnityEngine.Random.Range(-0.05f,0.05f) * triggerTime/3,1));    // defines raycast direction, by following the random aiming mechanism
		RaycastHit hit = new RaycastHit(); 
		var tempParent = transform.parent.position;	
		Vector3 pos = Vector3.zero;
		Quaternion impactRotation = Quaternion.identity;
		bool radioDue = false;
		if (Physics.Raycast (Camera.main.transform.position, Camera.main.transform.forward, out hit, range))            //Creates raycast of range
		{
			pos = hit.point;
			impactRotation = Quaternion.FromToRotation(Vector3.up, hit.normal); //defines angle of impact

			for (int i = 0; i < enemy.Length; i++) 
			{
				hitPoint = Vector3.Distance(hit.point,enemy[i].transform.position);
				Debug.Log("hitPoint"+hitPoint);
				if (hitPoint < bullet_distance)
				{
					GameObject.Find("Enemy" + (i + 1)).SendMessage ("callRotate", SendMessageOptions.DontRequireReceiver);
					if(instruction==true && PlayerPrefs.GetInt("ON")==0)
					{
						instruction=false;
						radioDue=true;     //the radio call plays once the shot is resolved
					}
				}
			}
    
			if(hit.transform.tag=="Untagged")
			{
				var bulletHole1 = Instantiate(untagged, pos, impactRotation) as GameObject;     //Inst bullet hole
				bulletHole1.transform.parent = hit.transform;     
			}

			if(hit.transform.tag=="Wall")
			{
				var bulletHole = Instantiate(Concrete, pos, impactRotation) as GameObject;     //Inst concrete impact
				bulletHole.transform.parent = hit.transform;     
			}
		}

		// ----- DAMAGE CALCULATOR -----
		GameObject hitedObject = null; 
		for(int i=0;i<enemy.Length;i++)
		{
			if(hit.transform != null && hit.transform.tag==Etag[i])     //Kills the object on impact
			{
				hitedObject = enemy[i];
				Debug.Log("hitedObject"+hitedObject);
				GameObject.Find("Enemy" + (i + 1)).SendMessage("hitCount",SendMessageOptions.DontRequireReceiver);       // Apply damage to enemy
				var blood = Instantiate(Blood, pos, impactRotation)as GameObject;
			}
		}

		if(hitedObject != null)
		{
			for(int i=0;i<enemy.Length;i++)
			{
				frndDistance = Vector3.Distance(hitedObject.transform.position,enemy[i].transform.position);
				Debug.Log("frndDistance"+frndDistance);
				if(frndDistance < frndrange ) 
				{   
					GameObject.Find("Enemy" + (i + 1)).SendMessage("callRotate",SendMessageOptions.DontRequireReceiver);
					Debug.Log("found");
				}
			}
		}

		if(radioDue)
		{
			bg_Music.active = false;
			Stage_bg_Music.active = true;
			yield return new WaitForSeconds(2);
			bg_Music1.active = true;
			yield return new WaitForSeconds(3);
			audio.PlayOneShot(wireless);
			Stage_bg_Music1.active = true;
			yield return new WaitForSeconds(8);
			audio.PlayOneShot(wireless1);
		}
	}   
	
	IEnumerator OutOfAmmo() {
		if (reloading || playing) yield break;		
		
		playing = true;
		yield return new WaitForSeconds(0.2f);

        if (PlayerPrefs.GetInt("ON") == 0) audio.PlayOneShot(soundEmpty);  
		
		yield return new WaitForSeconds(0.2f);
		playing = false;
	}

	public void Reload() {
		if (reloading) return;                                              // If reloading then return (do nothing)
		reloading = true;                                                   // Sets reloading true

        bulletsLeft = bulletsPerMag;                                        //Set bullets left to equal same amount as mag
		reloading = false;                                                  //Sets reloading back to false
	}
	public void stopTimer()
	{
		timeCounter=false;
		PlayerPrefs.SetInt("duration",(int)timer);
	}

	public void Main()
	{
	}
}
