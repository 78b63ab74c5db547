using UnityEngine;
using System.Collections;

[System.Serializable]
public class SniperMan4 : MonoBehaviour 
{

	//Weapon variables
	[System.NonSerialized]
	public static int life = 3;	
	public FireMode Mode = FireMode.auto;
	
	//Sounds
	public AudioClip soundFire;			//Sound of this weapon firing
	public AudioClip soundReload;		//Sound of this weapon reloading
	public AudioClip soundEmpty;		//Sound of this weapon being empty
	public AudioClip soundDraw;			//Sound of this weapon being drawn

	public GameObject weaponAnim;
	
	//Surface hit effects
	public GameObject Concrete;		//Particle to create when firing on a hard surface, such as concrete
	public GameObject Wood;			//Particle to create when firing on a wooden surface
	public GameObject Metal;		//Particle to create when firing on a metal plated surface
	public GameObject Dirt;			//Particle to create when firing on the soft ground
	public GameObject Blood;
	public GameObject untagged;
	
	//Layer mask to not hit with the raycast
	public LayerMask layerMask;

	//Muzzle flash effects
	public Renderer muzzleFlash = null;
	public Light muzzleLight = null;
	
	//Weapon properties to modify
	public int damage = 50;			//How much damage this weapon does per bullet
	public int bulletsPerMag = 50;	//How many bullets a magazine holds
	public int reloadTime = 2;		//Time it takes to reload this weapon
	public float drawTime = 1.0f;	//How quickly this weapon can be drawn
	private int bulletsLeft;		//Counter of how many bullets are left
	public float fireRate = 0.1f;	//How quickly this weapon can fire
	public float range = 1000;		//Range of a bullet on this weapon
	public float force = 500;		//Force to apply to the rigidbody
	
	//Accuracy properties
	private float baseInaccuracy; 	//Starting inaccuracy of this weapon, calculated in script
	//The higher this is the faster crosshair will increase in size
	public float inaccuracyIncreaseOverTime = 0.01f; //Increase in inaccuracy per shot
	public float inaccuracyDecreaseOverTime = 0.5f; //Decrease in inaccuracy per second
	//Dont touch the rest!
	private float maximumInaccuracy;	//Set in code, maximum this weapons innacuracy can get
	private float triggerTime = 0.05f;	//Set in code, dynamically changes to simulate inaccuracy


	//Aiming down sight variables
	public float baseInaccuracyAIM = 0.005f;	//How accurate the weapon is when aiming down sight
	public float baseInaccuracyHIP = 1.5f;		//Accuracy when hip firing
	public float maxInaccuracyHIP = 5.0f;		//Maximum when hip firing
	public float maxInaccuracyAIM = 1.0f;		//Maximum when aiming down sight

	//The position of the gun when fully drawn
	//Set Hip Position first, then play the aimspeed animation to set the ADS Position
	public Vector3 hipPosition;		//Where will the weapon rest when hip firing
	public Vector3 aimPosition;		//Where will the weapon rest when aiming down sight
	private bool aiming; 		// Are we currently aiming
	private Vector3 curVect;		// Current vector
	public float aimSpeed = 0.25f; 	// The time it takes to complete the ADS animations

	//Sniper rifle scoping effects
	public float scopeTime;			// Hiding the mesh
	private bool inScope;	
	public float zoomSpeed = 0.5f;	// The bigger the number, the faster it zooms
	public int FOV = 40;			// Zooms in to this amount
	
	//Animator state machine variables
	private int m_LastFrameShot = -1;
	private float nextFireTime = 0.0f;
	private bool reloading;
	private bool draw;
	
	//Camera and other variables, gotchyas, player reference
	private GameObject weaponCamera;
	private GameObject mainCamera;
	private GameObject player;			//Referencing players direction
	
	//Script visibility variables, be careful
	[HideInInspector]
	public bool selected;					//Created for external select script
	private bool isFiring;			//Is the weapon currently firing
	private bool playing;			//Is the weapon playing a sound
	private float adjustMaxCroshairSize = 6.0f; //How fast the crosshair will animate for recoil
	
	//Fire Button
	public GUITexture fire;
	
	//Score
	public int score = 0;
	public GUIText scoreGUI;
	
	//blood
	public GameObject blood;
	
	//die
	public AudioClip die;
	
	//Game Over
	public GameObject gameOver;
	public GameObject[] GUIObjects;
	
	//SniperMan4
	public GameObject sniperScript;	
	
	//Score
	public GUIText sco;
	
	//Bullets
	public GUIText total_bullets;
	
	//Lives
	public GUIText lives;
	
	//Win
	public GameObject Win;
	
	
	//spark
	public GameObject spark;
	public GameObject[] enemy;
	public string[] Etag = new string[] {"Enemy1","Enemy2","Enemy3","Enemy4","Enemy5","Enemy6","Enemy7"};
	private float frndDistance;
	public float frndrange = 100;
	
	[System.NonSerialized]
	public static object bulletUsed;
	
	private object madic_kit;
	
	
	
	[System.NonSerialized]
	public static int killing4;
	
	public float timer;
 	public bool timeCounter = true;
	
	//Sit and stand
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

	//zeroBullet
	[System.NonSerialized]
	 public static bool zeroBullet;

	public void Start () 
	{
		zeroBullet = false;
		killing4 = 0;
		
		sit = false;
		GameObject.Find("FPS Player Mobile").SendMessage("stand_Rot" ,SendMessageOptions.DontRequireReceiver);
	
	Ebullet.tag = "EnemyBullet";
		
		instruction = true;
		
		bg_Music.active = true;
		bg_Music1.active = false;
		
		if (PlayerPrefs.GetInt("ON") == 0)
				audio.Play ();
				
			else if (PlayerPrefs.GetInt("ON") == 1)
	     		audio.Stop ();
	     		
	     PlayerPrefs.SetInt("bulletUsed",0);

		 PlayerPrefs.SetInt("killed",0);
	
		weaponCamera = GameObject.FindWithTag("WeaponCamera");
		mainCamera = GameObject.FindWithTag("MainCamera");	
		player = GameObject.FindWithTag("Player");
		
		score = 0;
		
		bulletsLeft = bulletsPerMag;
		
		total_bullets.text = "" + bulletsLeft;
	
		aiming = false;	
		
		life = 3;
	}	

	public void Update () 
	{ 
	
		if (bulletsLeft <= 0)
		{
			bulletsLeft = 0;
			zeroBullet = true;
		}
		
		if (timeCounter)
		  timer += Time.deltaTime;
		  
		  
		 madic_kit = PlayerPrefs.GetInt("kitUsed");
		
		if (killing4>=3)
		{
		 PlayerPrefs.SetInt("bulletUsed",  Boo.Lang.Runtime.RuntimeServices.UnboxInt32(bulletUsed));
	     PlayerPrefs.SetInt("kitUsed",  Boo.Lang.Runtime.RuntimeServices.UnboxInt32(madic_kit));
	
		stopTimer();
		EnemyFire.is_game_over = true;
		Debug.Log("EnemyFire" + EnemyFire.is_game_over);
		
	StartCoroutine(Winer());
	PlayerPrefs.SetInt("counterStrike", 4);
		
		if (PlayerPrefs.GetInt("unlocked")<4)
		{ 
			PlayerPrefs.SetInt("unlocked", 4);
		}
		
		}

	//Fire a bullet
	if (Input.GetButtonDown("Fire"))
			fireSniper();
	
	if ( Input.touchCount > 0) 
		 {		    
		            
	foreach (Touch touch in Input.touches) {
        if (touch.phase == TouchPhase.Began)
        	{
		
		 if (fire.HitTest(touch.position))
	 			fireSniper ();
	 			
	 			
	 			 if (sit_stand.HitTest(touch.position))
	 				{
	 					if (sit)
	 					{
	 						sit = false;
	 						sit_stand.texture = sit_stand_Selectors[0];
	 						player.transform.position = new Vector3(161.8f, 376.89f, -485f);
	 						GameObject.Find("FPS Player Mobile").SendMessage("stand_Rot" ,SendMessageOptions.DontRequireReceiver);
	 						
	 						Ebullet.tag = "EnemyBullet";
	 	
	 					}
	 					
	 					else
	 					{
	 						sit = true;
	 						sit_stand.texture = sit_stand_Selectors[1];
	 						
	 						Ebullet.tag = "Bullet";
	 					
	 						player.transform.position = new Vector3(163f, 375.29f, -486.5f);
	 						
	 						GameObject.Find("FPS Player Mobile").SendMessage("sitRot" ,SendMessageOptions.DontRequireReceiver);
	 						
	 						
	 					}
	 					
	 				}
	 			
	 			
 			}
			
 		}
 		
 		}
	



		
	//Handle firing if automatic
	
	if (Input.GetButton("Fire") && Mode == FireMode.auto)
	{
		fireSniper();
		if (bulletsLeft > 0)
		{
			isFiring = true;
		}
	}

	
	//Aiming down sights
	if (aiming)
			{
				aiming = false;
				inScope = false;
				curVect = hipPosition - transform.localPosition;
				Renderer[] gun = GetComponentsInChildren<Renderer>();
				for(int i=0;i<gun.Length;i++)
					if(gun[i].name != "muzzle_flash")
						gun[i].renderer.enabled = true;
			}	
	if (Mathf.Abs(Vector3.Distance(transform.localPosition, hipPosition))  < (curVect.magnitude / aimSpeed) * Time.deltaTime)
		transform.localPosition = hipPosition ;
	else 
		transform.localPosition = transform.localPosition +((curVect / aimSpeed) * Time.deltaTime);
	
		
	//Dynamically update how accurate the weapon currently is. This changes depending on if the player is firing or not.
	
	if (isFiring)
		triggerTime += inaccuracyIncreaseOverTime;

	if (triggerTime >= maximumInaccuracy)
		triggerTime = maximumInaccuracy;
	if (triggerTime <= baseInaccuracy)
		triggerTime = baseInaccuracy; //Essentially just making sure it never goes over or under the current accuracy weapon properties;
	
	//If the player is not firing, set isFiring to false. This will change the accuracy of the weapon.
	if (nextFireTime <= Time.time)
		isFiring = false;
}

public IEnumerator Winer()
	{
	yield return new WaitForSeconds (1);
		Win.active = true;
		
		bg_Music.active = false;
		 bg_Music1.active = false;
		 
	
	}


//Fire one bullet

public void fireSniper()
	{

			
		if (!reloading && bulletsLeft > 0)
		{
		
		if (Time.time - fireRate > nextFireTime)
			nextFireTime = Time.time - Time.deltaTime;
			
		while( nextFireTime < Time.time)
			{
				StartCoroutine(fireOneBullet());
				nextFireTime += fireRate;
				
				if (PlayerPrefs.GetInt("ON") == 0)
 				audio.PlayOneShot(this.soundFire); 
			}
		}
		else
			//If were out of ammo, and there is no one firing, play click
			if (bulletsLeft == 0)
				{
			StartCoroutine(OutOfAmmo());
			
				}
	}
	


public IEnumerator fireOneBullet()
{
	bulletsLeft--;
	total_bullets.text = "" + bulletsLeft;
	bulletUsed = bulletsPerMag - bulletsLeft;
	
	// Play fire animation 
	weaponAnim.animation.Play("SniperFireAnim");
 	spark.active = true;
 	yield return new WaitForSeconds (0.01f);
 	if (spark.active)
 	spark.active = false;
 			

	//Generate random vector for inaccuracy, uses triggerTime. The longer the trigger is held, the more
	//inaccurate the aim will be. It changes for each bullet
	Vector3 randomVector = mainCamera.transform.TransformDirection(new Vector3(Random.Range(-0.05f, 0.05f) * (triggerTime / 3), Random.Range(-0.05f, 0.05f) * (triggerTime / 3), 1));
	//Raycast, with some other checks
	RaycastHit hit;
		Vector3 parentPosition = transform.parent.position;
	bool radioDue = false;
	
	if(Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, range))
	{
		Vector3 position = hit.point;
		//Instantiate the bullet decal at the hit position.. 
		Quaternion rot = Quaternion.FromToRotation(Vector3.up, hit.normal);
		
		for (int i=0; i < enemy.Length; i++)
		{
		
		hitPoint = Vector3.Distance(hit.point, enemy[i].transform.position);
		Debug.Log("hitPoint"+ hitPoint);
		
		if (hitPoint< bullet_distance)
					{
						GameObject.Find("Enemy" + (i+1)).SendMessage("callRotate" ,SendMessageOptions.DontRequireReceiver);
						
						if (instruction==true && PlayerPrefs.GetInt("ON") == 0)
						{
						instruction = false;
						radioDue = true;
						}
						
					}
		}
		
		
		if (hit.transform.tag == "Untagged")
		{  
		GameObject bulletHoleGO = Instantiate(untagged, position,rot) as GameObject;
		bulletHoleGO.transform.parent = hit.transform;
		}
		if (hit.transform.tag == "Wall")
		{
		GameObject bulletHoleGOC = Instantiate(Concrete, position,rot) as GameObject;
		bulletHoleGOC.transform.parent = hit.transform;
		}
		
		
		GameObject hitedObject = null;
		
		for ( int ii=0; ii < enemy.Length; ii++)
		{
		
		if (hit.transform.tag == Etag[ii])
			{
		
				hitedObject = enemy[ii];
				
				
				Debug.Log("hitedObject" + hitedObject);
				GameObject.Find("Enemy" + (ii+1)).SendMessage("hitCount" ,SendMessageOptions.DontRequireReceiver);
				
				GameObject bloodP = Instantiate(Blood, position,rot) as GameObject;
   			}
			
	}
	
	
		if (hitedObject != null)
				for ( int j=0; j < enemy.Length; j++)
		{
		
		frndDistance = Vector3.Distance(hitedObject.transform.position, enemy[j].transform.position);
		Debug.Log("frndDistance" + frndDistance);
				
				if (frndDistance < frndrange)
				{
					GameObject.Find("Enemy" + (j+1)).SendMessage("callRotate" ,SendMessageOptions.DontRequireReceiver);
					Debug.Log("found");
				}
				
		
		}
	}

	// The radio call plays after the shot is resolved.
	if (radioDue)
	{
	yield return new WaitForSeconds(2f);
	
	bg_Music1.active = true;
	yield return new WaitForSeconds(3f);
	
	audio.PlayOneShot(this.wireless);
	yield return new WaitForSeconds(6f);
	
	audio.PlayOneShot(this.wireless1);
	}
	
	// Wait a frame so the Raycast doesnt return "blocked" if enemy is to close.
	yield return null;
}
	


//if you have run out of ammo and you try shooting it will play an out of ammo sound effect(click)
public IEnumerator OutOfAmmo()
{

	if (reloading || playing) { 
		yield break; 
	} 
	playing = true; 	

	yield return new WaitForSeconds(0.2f ); 
	
	
	// Play empty sound	
	
	if (PlayerPrefs.GetInt("ON") == 0) audio.PlayOneShot(this.soundEmpty); 
	
	yield return new WaitForSeconds( 0.2f); 
	playing = false; 
}

//Reload stuff
public void Reload()
	{
		if(reloading)
			return;
		
		if (!reloading)
		{
			reloading = true;	
			bulletsLeft = bulletsPerMag;
			
			reloading = false;
		}
	}


	public void stopTimer ()
	{
	       timeCounter = false;
	       PlayerPrefs.SetInt("duration" , (int)timer);
	}
}
