/*
 * A mobile sniper weapon controller. Fire input comes from a "Fire" button or from touches on a
 * GUI texture; each shot spends a magazine round and raycasts from the main camera, spawning
 * decals or blood and messaging enemies found by the name "Enemy" plus a number. Update also
 * handles the sit/stand toggle, eases the weapon back to its hip position, keeps the inaccuracy
 * value within its bounds, and watches the static kill counter, which declares a win at 8. Start
 * resets the static fields and the PlayerPrefs counters. The PlayerPrefs key "ON" gates sound: 0
 * plays audio, 1 stops it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class NSniperMan4 : MonoBehaviour {
    
	public FireMode Mode=FireMode.auto;
	/// <summary>
	/// Static, so the value is shared by every instance and outlives a scene; Start sets it back to
	/// 3.
	/// </summary>
	[System.NonSerialized]
	public static int life=3;
	public AudioClip soundFire;
	public AudioClip soundReload;
	public AudioClip soundEmpty;
	public AudioClip soundDraw;
	
	public GameObject weaponAnim;
	
	public GameObject Concrete;
	public GameObject Wood;
	public GameObject Metal;
	public GameObject Dirt;
	public GameObject Blood;
	public GameObject untagged;
	public LayerMask layerMask;
	
	public Renderer muzzleFlash;
	public Light muzzleLight;
	
	public int damage = 50;
	public int bulletsPerMag = 50;
	public int reloadTime = 2;
	public float drawTime = 1;
	/// <summary>
	/// Filled in Start, decreased once per shot in fireOneBullet, and clamped at zero in Update.
	/// </summary>
	private int bulletsLeft;

	public float fireRate = 0.1f;
	public float range = 1000;
	public float force = 500;
	
	private float baseInaccuracy;
	public float inaccuracyIncreaseOverTime = 0.01f;
	public float inaccuracyDecreaseOverTime = 0.5f;
	private float maximumInaccuracy;
	/// <summary>
	/// Grows by inaccuracyIncreaseOverTime each frame while isFiring is set, then Update clamps it
	/// between baseInaccuracy and maximumInaccuracy.
	/// </summary>
	private float triggerTime = 0.05f;
	public float baseInaccuracyAIM = 0.005f;
	public float baseInaccuracyHIP = 1.5f;
	public float maxInaccuracyHIP = 5f;
	public float maxInaccuracyAIM = 1.0f;
	
	public Vector3 hipPosition;
	public Vector3 aimPosition;
	
	private bool aiming;
	private Vector3 curVect;
	public float aimSpeed = 0.25f;
	
	public float scopeTime;
	private bool inScope;
	public float zoomSpeed = 0.5f;
	public int FOV = 40;
	
	public GUISkin mySkin;

	int m_LastFrameShot = -1;
	
	//Handles the time when the weapon is allowed to fire
	private float nextFireTime;
	
	//Handles the weapon reloading
	private bool reloading;
	
	
	//Handels the weapon switching
	private bool draw;
	
	
	GameObject weaponCamera;
	GameObject mainCamera;
	GameObject player;
	[HideInInspector]
	public bool selected;
	
	bool isFiring = false;

	//Helps the empty sound only get played once at a time
	bool playing = false;

	/// <summary>
	/// Holds a boxed int, rounds fired since the magazine was full; Update unboxes it with (int)
	/// when saving on a win.
	/// </summary>
	[System.NonSerialized]
	public static object bulletUsed;

	/// <summary>
	/// Boxed copy of the "kitUsed" pref, read every frame and written back on a win.
	/// </summary>
	object madic_kit;

	//Adjust the maximum max croshair size in crosshair script 
	float adjustMaxCroshairSize = 6;
	
	/*
	 * Fire button; touching it fires the weapon.
	 */
	public GUITexture fire;
	
	/*
	 * Display the score on top
	 */
	public int score = 0;
	public GUIText scoreGUI;
	public GameObject blood;
	
	
	public AudioClip die;
	
	public GameObject gameOver;
	public GameObject[] GUIObjects;
	
	/*
	 * Sniper Script gets assigned from hierarchy.  
	 */
	public GameObject sniperScript;
	public GUIText sco;
	public GUIText lives;
	public GameObject spark;
	

	/// <summary>
	/// Zeroed in Start; Update treats 8 or more as a win.
	/// </summary>
	[System.NonSerialized]
	public static int killingN4 = 0;
	
	public GameObject[] enemy;
	
	/// <summary>
	/// Index i pairs with enemy[i] and with the scene object named "Enemy"+(i+1); fireOneBullet
	/// indexes this array by enemy's length, so enemy must not hold more than 8 entries.
	/// </summary>
	public string[] Etag = new string[8] {"Enemy1","Enemy2","Enemy3","Enemy4","Enemy5","Enemy6","Enemy7","Enemy8"};
	float frndDistance;
	public float frndrange=100;
	public GUIText total_bullets;
	public GameObject Win;
	public float timer;
	public bool timeCounter = true;
	public GUITexture sit_stand;
	public Texture2D[] sit_stand_Selectors;
	public bool sit;
	public GameObject wall;
	/// <summary>
	/// An impact closer than this to an enemy makes that enemy turn, even on a miss.
	/// </summary>
	public float bullet_distance = 5;
	float hitPoint;
	public GameObject Ebullet;
	public AudioClip wireless;
	public AudioClip wireless1;
	public bool instruction;
	public GameObject bg_Music;
	public GameObject bg_Music1;
	public GameObject Stage_bg_Music;
	public GameObject Stage_bg_Music1;
	/// <summary>
	/// Set once bulletsLeft reaches zero in Update; cleared in Start.
	/// </summary>
	[System.NonSerialized]
	public static bool zeroBullet;
	


	public virtual void Start () 
	{
		zeroBullet = false;
		killingN4 = 0;
		sit = false;
		GameObject.Find ("FPS Player Mobile").SendMessage ("stand_Rot",SendMessageOptions.DontRequireReceiver);
		// The enemy bullet prefab is tagged "EnemyBullet" while standing and "Bullet" while
		// sitting; play starts standing.
		Ebullet.tag = "EnemyBullet";
		instruction = true;
		bg_Music.active = true;
		bg_Music1.active = false;
		Stage_bg_Music.active = false;
		Stage_bg_Music1.active = false;
		
		if (PlayerPrefs.GetInt ("ON") == 0) {
			audio.Play();
		} 
		else if (PlayerPrefs.GetInt ("ON") == 1) 
		{
			audio.Stop();
		} 

		
		// Per-level stats start from zero in PlayerPrefs.
		PlayerPrefs.SetInt ("bulletUsed", 0);
		PlayerPrefs.SetInt ("killed", 0);
		weaponCamera = GameObject.FindWithTag("WeaponCamera");
		mainCamera = GameObject.FindWithTag("MainCamera");
		player = GameObject.FindWithTag("Player");
		score = 0;
		//Fill the magazine first
		bulletsLeft = bulletsPerMag;

		total_bullets.text =""+ bulletsLeft;

		aiming = false;

		life = 3;
	}

	public virtual void Update () {
	if (bulletsLeft<=0)
		{
		bulletsLeft=0;
		zeroBullet = true;
		}
		if (timeCounter==true) {
		timer += Time.deltaTime;
		}
		madic_kit = PlayerPrefs.GetInt("kitUsed");

		// Eight kills win: bullets and kits used are stored, the timer is frozen into "duration",
		// enemies are flagged game over, and "unlocked" is raised to 14 only if it is lower.
		if (killingN4>=8)
		{
			PlayerPrefs.SetInt ("bulletUsed", (int)(bulletUsed));
			PlayerPrefs.SetInt ("kitUsed",(int)(madic_kit));
			stopTimer();
			EnemyFire.is_game_over = true;
			StartCoroutine(Winer());
			PlayerPrefs.SetInt("counterStrike",14);
			if (PlayerPrefs.GetInt ("unlocked") < 14) {PlayerPrefs.SetInt ("unlocked", 14);}
		}

	if (Input.GetButtonDown ("Fire")) { fireSniper ();}
				
			// Only touches in the Began phase count, so a held finger fires once; each new touch
			// is tested against both the fire button and the sit/stand toggle.
			if(Input.touchCount > 0)
			{
				for(int i=0;i < Input.touchCount;++i)
				{
					if(Input.touches[i].phase == TouchPhase.Began)
					{
						if(fire.HitTest(Input.touches[i].position))
						{
							fireSniper();
						}

							// The toggle swaps the icon, moves the player to one of two fixed
							// positions and tells "FPS Player Mobile" to rotate; each axis is set
							// by copy, modify, assign because transform.position returns a Vector3
							// struct copy.
							if (sit_stand.HitTest (Input.touches [i].position)) {
								if (sit == true) {

									sit = false; 
									sit_stand.texture = sit_stand_Selectors [0];
									float xPos = 170.3016f;
									Vector3 temPos = player.transform.position;
									temPos.x = xPos;
									player.transform.position = temPos;
								
									float ypos = 376.89f;
									Vector3 ypos1 = player.transform.position;
									ypos1.y = ypos;
									player.transform.position = ypos1;
								
									float zPos = -472.4354f;
									Vector3 zPos1 = player.transform.position;
									zPos1.z = zPos;
									player.transform.position = zPos1;
									GameObject.Find ("FPS Player Mobile").SendMessage ("stand_Rot",SendMessageOptions.DontRequireReceiver);
									Ebullet.tag = "EnemyBullet";
								} 
								else { 
									sit = true; 
									sit_stand.texture = sit_stand_Selectors [1];
									Ebullet.tag = "Bullet";
									float xPos = 171.6f;
									Vector3 temPos = player.transform.position;
									temPos.x = xPos;
									player.transform.position = temPos;
								
									float ypos = 375.396f;
									Vector3 ypos1 = player.transform.position;
									ypos1.y = ypos;
									player.transform.position = ypos1;
								
								
									float zPos = -474f;
									Vector3 zPos1 = player.transform.position;
									zPos1.z = zPos;
									player.transform.position = zPos1;
									GameObject.Find ("FPS Player Mobile").SendMessage ("sitRot", SendMessageOptions.DontRequireReceiver);
									
								}
							}
						}
					}
				}

				// Holding Fire in auto mode calls fireSniper every frame; the rate limit is
				// enforced inside fireSniper through nextFireTime.
				if (Input.GetButton ("Fire") && Mode == FireMode.auto) {
				fireSniper ();
				
				if ( bulletsLeft > 0)
					isFiring = true;
			}
		// Leaving aim points curVect from the current position to hipPosition, so the step below
		// moves the weapon back.
		if(aiming)
		{
			/*
			 * Leave aiming and show the models again
			 */
			
			aiming = false;
			inScope = false;
			
			curVect = hipPosition - transform.localPosition;
			
			Component[] renderers = GetComponentsInChildren(typeof(Renderer));
	        foreach (Component renderer in renderers)
	        {
	        	if(renderer.name != "muzzle_flash")
			 		renderer.renderer.enabled = true;
	        }
			
		}
	
		// The step is curVect/aimSpeed per second, so the trip takes about aimSpeed seconds (0.25
		// gives 4×curVect per second, 0.25 s); it snaps to hipPosition once the remaining distance
		// is less than one frame's step.
		if(Mathf.Abs(Vector3.Distance(transform.localPosition, hipPosition)) < ((curVect.magnitude / aimSpeed) * Time.deltaTime) )
		{
			transform.localPosition = hipPosition ;	
		}
		else
		{
			transform.localPosition = transform.localPosition + (curVect / aimSpeed ) * Time.deltaTime;
		}
	

		if(isFiring)
			triggerTime += inaccuracyIncreaseOverTime;
		
		if(triggerTime >= maximumInaccuracy)
			triggerTime = maximumInaccuracy;
		
		if(triggerTime <= baseInaccuracy)
			triggerTime = baseInaccuracy;
		
		// isFiring clears once the next shot is due again, which stops the inaccuracy growth.
		if (nextFireTime <= Time.time)
						isFiring = false;

	}
	/// <summary>
	/// Waits one second, then shows the win screen and switches off all four music objects.
	/// </summary>
	public virtual IEnumerator Winer() {
		yield return new WaitForSeconds(1);
		Win.active = true;
		bg_Music.active = false;
		bg_Music1.active = false;
		Stage_bg_Music.active = false;
		Stage_bg_Music1.active = false;
	}
	
	/// <summary>
	/// Refuses while reloading or empty; an empty magazine plays a click through OutOfAmmo.
	/// </summary>
	public virtual void fireSniper() {
		if(reloading || bulletsLeft <= 0)
		{
			if( bulletsLeft == 0)
				StartCoroutine(OutOfAmmo ());
			return;
		}
		
		// After an idle spell longer than fireRate, nextFireTime is rebased to one frame ago, so
		// one shot fires now instead of a burst. Example: fireRate 0.1, time 5.0, dt 0.017 gives
		// 4.983; one bullet raises it to 5.083 and the loop ends.
		if(nextFireTime <= (Time.time - fireRate) )
			nextFireTime = Time.time - Time.deltaTime;
		
		while(nextFireTime < Time.time)
		{
			StartCoroutine(fireOneBullet ());
			nextFireTime += fireRate;
			
			if (PlayerPrefs.GetInt ("ON") == 0)
			{
				audio.PlayOneShot(soundFire);					
			}			
		}//end fire loop
		
		

	}
	
	/// <summary>
	/// Spends a round, updates the HUD, plays the fire animation and flashes the spark for 0.01 s,
	/// then raycasts on that later frame.
	/// </summary>
	public virtual IEnumerator fireOneBullet() {
		
		bulletsLeft--;
		total_bullets.text = ""+ bulletsLeft;
		// Shots since a full magazine, e.g. 50 - 47 = 3.
		bulletUsed = (bulletsPerMag - bulletsLeft);

		weaponAnim.animation.Play("SniperFireAnim");
		spark.active = true;
		yield return new WaitForSeconds(0.01f);
		if(spark.active) spark.active = false;
	 	
		RaycastHit hit;
		bool radioDue = false;
	    
		if(Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, range))
		{
			Vector3 hitPosition = hit.point;
			Quaternion rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
			
				// Nearby enemies get callRotate. The first alert while sound is on clears
				// instruction and arms the radio sequence, so that sequence runs at most once per
				// level.
				for (var i = 0; i < enemy.Length; i ++) {
							hitPoint = Vector3.Distance(hit.point,enemy[i].transform.position);

							if (hitPoint < bullet_distance) {
							GameObject.Find("Enemy"+(i+1)).SendMessage ("callRotate", SendMessageOptions.DontRequireReceiver);
							if (instruction == true && PlayerPrefs.GetInt ("ON") == 0) {
									instruction = false;
									radioDue = true;
								}
						}
				}

		// Decals are parented to the hit object so they move with it.
		if(hit.transform.tag == "Untagged")
		{
			GameObject hole1 = Instantiate(untagged, hitPosition, rotation) as GameObject;
			hole1.transform.parent = hit.transform;


		}
		if (hit.transform.tag == "Wall") 
		{
			GameObject hole0 = Instantiate(Concrete, hitPosition, rotation) as GameObject;
			hole0.transform.parent = hit.transform;
		}
	
		GameObject hitedObject = null;
		// A tag match marks the hit enemy, sends it hitCount and spawns blood at the impact point.
		for(var i = 0; i < enemy.Length; i ++) //length needs to match number of enemies here
			
			{
		if(hit.transform.tag == Etag[i])
			{
				hitedObject = enemy[i];
				Debug.Log ("hitedObject" + hitedObject);
				
				//tells the hit enemy that it was hit
				GameObject.Find("Enemy"+(i+1)).SendMessage("hitCount", SendMessageOptions.DontRequireReceiver);
				// spawns the blood effect on the enemy where it was shot with the gun
				Instantiate(Blood, hitPosition, rotation);
					
			}
			}
		// Every enemy within frndrange of the hit one turns, including the hit enemy itself at
		// distance 0.
		if (hitedObject != null) {
			for (var j = 0; j < enemy.Length; j ++) {
					frndDistance = Vector3.Distance (hitedObject.transform.position,enemy [j].transform.position);
					if(frndDistance < frndrange){
				GameObject.Find("Enemy"+(j+1)).SendMessage ("callRotate", SendMessageOptions.DontRequireReceiver);
				}
			}
		}

		}
		
		//the radio call, once the shot is resolved
		if (radioDue) {
			// Over about 15 seconds the music objects are swapped and the two radio clips are
			// played.
			bg_Music.active = false;
			Stage_bg_Music.active = true;
			yield return new WaitForSeconds (2);
			bg_Music1.active = true;
			yield return new WaitForSeconds (3);
			audio.PlayOneShot (wireless);
			Stage_bg_Music1.active = true;
			yield return new WaitForSeconds (10);
			audio.PlayOneShot (wireless1);
		}

		yield return null;
	}
	
	/// <summary>
	/// The playing flag makes calls during the 0.4 s window start no new click, so rapid empty
	/// presses give one sound per window.
	/// </summary>
	public virtual IEnumerator OutOfAmmo() {
		
		if(reloading || playing)
			yield break;		
		playing = true;	
			
		yield return new WaitForSeconds(0.2f);
		if (PlayerPrefs.GetInt("ON") == 0) audio.PlayOneShot(soundEmpty);
		
		yield return new WaitForSeconds(0.2f); 
		playing = false;
	}
	
	/// <summary>
	/// Refills the magazine at once, with no wait.
	/// </summary>
	public virtual void Reload() {
		if(reloading)
			return;

		reloading = true;
		
		bulletsLeft = bulletsPerMag;
		
		reloading = false;
	}

	/// <summary>
	/// Freezes the timer and saves whole seconds, e.g. 83.7 is saved as 83.
	/// </summary>
	public virtual void stopTimer() {
		timeCounter = false;
		PlayerPrefs.SetInt ("duration", (int)timer);
	}
}
