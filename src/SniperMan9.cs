using UnityEngine;
using System.Collections;

[System.Serializable]
public class SniperMan9 : MonoBehaviour
{
	public FireMode Mode = FireMode.auto; //setting fire mode to select
	public AudioClip soundFire; //firing sound
	public AudioClip soundReload; //reloading sound
	public AudioClip soundEmpty; //empty sound for no ammo
	public AudioClip soundDraw; //gun drawing sound
	public GameObject weaponAnim; //animation associated with firing
	
	public GameObject Concrete; //preFab - concrete/stone hole
	public GameObject Wood; //preFab - wood hole
	public GameObject Metal; //preFab - metal hole
	public GameObject Dirt; //preFab - dirt hole
	public GameObject Blood; //preFab - flesh hole
	public GameObject untagged; //preFab - untagged hole	
	
	public LayerMask layerMask;	

	public Renderer muzzleFlash; //setting reference to muzzle flash for adding light
	public Light muzzleLight; //the light to flash upon fire			
	
	public int damage = 50;		
	public int bulletsPerMag = 50;
	public int reloadTime = 2;	
	public float drawTime = 1.0f;

	int bulletsLeft; //automatically sets the weapon to full ammo			

	public float fireRate = 0.1f; //automatic fire rate
	public float range = 1000;
	public float force = 500; //force for bullet entering target
	
	float baseInaccuracy; //setting aim variable
	public float inaccuracyIncreaseOverTime = 0.01f; //sets how fast the crosshair moves when exceeding the max range while using basic inaccuracy when automatic
	public float inaccuracyDecreaseOverTime = 0.5f; //sets how fast the aim comes back to the center of the crosshair
	float maximumInaccuracy; //base inaccuracy for HIP fire
	float triggerTime = 0.05f; //used to track how long the user has pressed the "FIRE" button down

	public float baseInaccuracyAIM = 0.005f; //base inaccuracy used when aiming down sights
	public float baseInaccuracyHIP = 1.5f; //base inaccuracy when aiming from the hip
	
	public float maxInaccuracyHIP = 5.0f; //max bullet scatter when aiming from the hip		
	public float maxInaccuracyAIM = 1.0f; //max bullet scatter when aiming down sights - want to keep this as small as possible

	public Vector3 hipPosition; //position of the weapon when on hip
	public Vector3 aimPosition; //positon when aiming
	bool aiming = false;
	Vector3 curVect; //Current position
	public float aimSpeed = 0.25f; //the speed it takes to aim the weapon

	public float scopeTime = 0.1f;
	bool inScope;
	
	public float zoomSpeed = 0.5f;
	public int FOV = 40;	

	public GUISkin mySkin;

	int m_LastFrameShot = -1;
	float nextFireTime;
	bool reloading;
	bool draw;

	GameObject weaponCamera;
	GameObject mainCamera;	
	GameObject player;	
	
	[HideInInspector]
	public bool selected; //tell us if the weapon is selected or not
    bool isFiring;    
    bool playing = false;    
    
    float adjustMaxCroshairSize = 6;  
    
    public GUITexture fire;
    
    public int score;
    public GUIText scoreGUI;
    public GameObject blood;
  
    public AudioClip die;
    public GameObject gameOver;
    public GameObject[] GUIObjects;
    public GameObject sniperScript;
    public static int life = 3;
    public GUIText sco;
    public GUIText lives;
    public GameObject spark; 
    
    public GameObject[] enemy;
	public string[] Etag = new string[]{"Enemy1","Enemy2","Enemy3","Enemy4","Enemy5","Enemy6","Enemy7"};
    
    float frndDistance;
    public float frndrange = 100;
    
     public GUIText total_bullets;
     
     public GameObject Win;

	public static object bulletUsed;
	object madic_kit;
	public static int killing9;
	
	public float timer = 0.0f;
    public bool timeCounter= true;
    
    public GUITexture sit_stand;
    public Texture2D[] sit_stand_Selectors;
   
    public bool sit = false;
    
    public GameObject wall;
    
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
    
    public static bool zeroBullet;

	public void Start()
	{
	
		zeroBullet = false;
	
		killing9 = 0;
		
		sit = false;		
		GameObject.Find("FPS Player Mobile").SendMessage("stand_Rot",SendMessageOptions.DontRequireReceiver); 
		Ebullet.tag = "EnemyBullet";		
		
		instruction = true;
		bg_Music.active = true;
		bg_Music1.active = false;
		Stage_bg_Music.active = false;
		Stage_bg_Music1.active = false;
		
		
		//Play/stop the background music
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
		weaponCamera = GameObject.FindWithTag("WeaponCamera");
		mainCamera = GameObject.FindWithTag("MainCamera");
		player = GameObject.FindWithTag("Player");	
		score = 0;
		
		//Automatically set the weapon's ammo to full.
		bulletsLeft = bulletsPerMag;	
		
		//display no. of bullets
		total_bullets.text = string.Empty + bulletsLeft; 
		
		//Disallow Aiming when beginning the game
		aiming = false;
		
		//reset lives
		life = 3;
				
	}

	public void Update()
	{
		
		
		if (bulletsLeft <= 0)
		{
		
			bulletsLeft = 0;
			zeroBullet = true;
		
		}
		
		if (timeCounter == true)
        {
        	timer+= Time.deltaTime;
            Debug.Log("timer"+timer);
       	}	
		madic_kit = PlayerPrefs.GetInt("kitUsed");
		
		if(killing9 >= 6)
				{
					PlayerPrefs.SetInt("bulletUsed",SniperMan9.bulletUsed as int? ?? 0);
					PlayerPrefs.SetInt("kitUsed",madic_kit as int? ?? 0);
				
					stopTimer();
					EnemyFire.is_game_over = true;
					
					Debug.Log("EnemyFire"+EnemyFire.is_game_over);
				
					StartCoroutine(Winer());
					
					//for unlocking
					PlayerPrefs.SetInt("counterStrike",9);
					if(PlayerPrefs.GetInt("unlocked") < 9)
					PlayerPrefs.SetInt("unlocked",9);
					
					
				}

		if (Input.GetButtonDown("Fire"))// for left click
		{	
			fireSniper();
		}
		
		
		
			
		if(Input.touchCount > 0)
		{
			
		    foreach(Touch t in Input.touches)
			{
		    	if(t.phase == TouchPhase.Began)
		         	{ 
		     			if (fire.HitTest(t.position))// for fire button
		     			{	
		
		     				fireSniper();
		     			}
		     			if (sit_stand.HitTest(t.position))
		     			{
		     				if(sit)
		     				{
		     					sit = false;
		     					sit_stand.texture = sit_stand_Selectors[0]; 
		     					//stand position
		     					Vector3 standPos = player.transform.position;
		     					standPos.x = 161.8f;		     					
		     					standPos.y = 376.89f;		     					
		     					standPos.z = -485;		     					
		     					player.transform.position = standPos;
		     					GameObject.Find("FPS Player Mobile").SendMessage("stand_Rot",SendMessageOptions.DontRequireReceiver);
		     					Ebullet.tag = "EnemyBullet";

		     				}else{
		     					sit = true;
		     					sit_stand.texture = sit_stand_Selectors[1];
		     					
		     					Ebullet.tag = "Bullet";	
		     					
		     					//sit position
		     					Vector3 sitPos = player.transform.position;
		     					sitPos.x = 163;		     					
		     					sitPos.y = 375.29f;		     					
		     					sitPos.z = -486.5f;
		     					player.transform.position = sitPos;
		     					GameObject.Find("FPS Player Mobile").SendMessage("sitRot",SendMessageOptions.DontRequireReceiver);		     				
		     					
		     				}
		     			}
		     		}
		    }
		}

		//so we set the weapon to auto, and make sure the script knows it
		if (Input.GetButton("Fire") && Mode == FireMode.auto)
		{
			fireSniper();
			if(bulletsLeft > 0)isFiring = true;
		}

		if(aiming == true)  //leaving aim: return the weapon towards the hip position
		{		
			aiming = false;			
			inScope = false;				
			curVect = hipPosition - transform.localPosition;
			Component[] renderers = GetComponentsInChildren(typeof(Renderer));						
			foreach(Renderer render in renderers) //gets all renderers in children and enables every one except the muzzle flash
			{										
				if(render.name != "muzzle_flash")render.renderer.enabled = true;
			}
		}
		//move the weapon towards the hip position, snapping to it when close enough
		if(!(Mathf.Abs(Vector3.Distance(transform.localPosition, hipPosition)) >= (curVect.magnitude / aimSpeed) * Time.deltaTime)) 
		{ 
			transform.localPosition = hipPosition;
		}
		else
		{
			transform.localPosition = transform.localPosition + curVect / aimSpeed * Time.deltaTime;
		}
	
		
		if(isFiring)triggerTime += inaccuracyIncreaseOverTime; //if we are firing, make it less acurate over time
		if(!(triggerTime < maximumInaccuracy))triggerTime = maximumInaccuracy; //prevent the trigger time from exceeding the maximum accuracy
		if(!(triggerTime > baseInaccuracy))triggerTime = baseInaccuracy; //prevent the trigger time from becoming to accurate(essentially aimed)

		if(nextFireTime > Time.time)isFiring = false; //basically prevents inaccuracy from overtaking the player		
		
	}
	
    public IEnumerator Winer()
    {
    	yield return new WaitForSeconds(1);
    	Win.active = true; 	
    	  	
    	bg_Music.active = false;
		bg_Music1.active = false;
		Stage_bg_Music.active = false;
		Stage_bg_Music1.active = false;
		
    
    }
    
    public void fireSniper() //can be called by other sctipts to make the weapon fire
    {
    	if(reloading || bulletsLeft <= 0)
    	{		
    		if (bulletsLeft == 0)
    		{	
    			StartCoroutine(OutOfAmmo());
    		}
    	}
    	else //otherwise simply fire the weapon		
    	{				
    		if(Time.time - fireRate > nextFireTime)nextFireTime = Time.time - Time.deltaTime;		
    		while(nextFireTime < Time.time)				
    		{			
    			StartCoroutine(fireOneBullet());					
    			nextFireTime = Time.time + fireRate;			
    			if(PlayerPrefs.GetInt("ON") == 0)			
    			{				
    				audio.PlayOneShot(soundFire);				
    			}			
    		}		
    	}
   
    }
	
	public IEnumerator fireOneBullet()               
	{	
		bulletsLeft -= 1;
		total_bullets.text = string.Empty + bulletsLeft;
		
		bulletUsed = bulletsPerMag - bulletsLeft;
			
		
		weaponAnim.animation.Play("SniperFireAnim");
		spark.active = true;
		yield return new WaitForSeconds(0.01f);
		if(spark.active)
			spark.active = false;
		
		Vector3 direction = mainCamera.transform.TransformDirection(new Vector3(Random.Range(-0.05f,0.05f) * triggerTime / 3, Random.Range(-0.05f, 0.05f) * triggerTime / 3, 1));
        			
		RaycastHit hit;
		Vector3 position = transform.parent.position; //collects the position of the parent (gun) so that it knows where to fire from
		Vector3 hitPosition = Vector3.zero;
		Quaternion hitRotation = Quaternion.identity;
		bool radioDue = false;
		
		if(Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, range))				
		{ //uses raycasting to locate if an object was hit					
			hitPosition = hit.point;					
			hitRotation = Quaternion.FromToRotation(Vector3.up, hit.normal); //figures out the rotation value of the normal to spawn the hole at
			
			for(int i=0; i<enemy.Length; i++)
          	{
				//distance from the hit point to the enemy
				hitPoint = Vector3.Distance(hit.point, enemy[i].transform.position);
				
				Debug.Log("hitPoint"+hitPoint);
				
				if(hitPoint < bullet_distance)
				{
					GameObject.Find("Enemy"+(i+1)).SendMessage("callRotate",SendMessageOptions.DontRequireReceiver);
					
					if(instruction == true && PlayerPrefs.GetInt("ON")==0)
					{
						instruction = false;
						radioDue = true; //the radio call plays at the end, once the shot is resolved
					}								
				}				
          	}

			if(hit.transform.tag == "Untagged")	
			{				
				GameObject hole = Instantiate(untagged, hitPosition, hitRotation) as GameObject;				
				hole.transform.parent = hit.transform; //attach it as a child of whatever it hit				
			}			//so this is where its important... based on what it hit, depends on what prefab we'll be using
			if(hit.transform.tag == "Wall")
			{				
				GameObject hole = Instantiate(Concrete, hitPosition, hitRotation) as GameObject;				
				hole.transform.parent = hit.transform; //attach it as a child of whatever it hit			
			}		
		}

		GameObject hitedObject = null;
		if(hit.transform != null)
		{
			for(int i=0; i<enemy.Length; i++)
			{					
				if(hit.transform.tag == Etag[i]) //if we hit an enemy
				{
					hitedObject = enemy[i]; 
					Debug.Log("hitedObject"+hitedObject);
					
					GameObject.Find("Enemy"+(i+1)).SendMessage("hitCount",SendMessageOptions.DontRequireReceiver);
					GameObject blood1 = Instantiate(Blood, hitPosition, hitRotation) as GameObject;			
				}
			}
		}
		
		if(hitedObject != null)
		{
			for (int j=0; j< enemy.Length;j++)
			{
				frndDistance = Vector3.Distance(hitedObject.transform.position, enemy[j].transform.position);	
				
				Debug.Log("frndDistance"+frndDistance);
				if(frndDistance < frndrange)
				{
					GameObject.Find("Enemy"+(j+1)).SendMessage("callRotate",SendMessageOptions.DontRequireReceiver);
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
			yield return new WaitForSeconds(10);
			audio.PlayOneShot(wireless1);
		}
	}	
	
	public IEnumerator OutOfAmmo() //called when we are out of ammo in the gun
	{	
		if (reloading || playing) //makes sure we are not reloading or are playing funnys sounds		
		{			
			yield break;		
		}		
		playing = true;		
		
		yield return new WaitForSeconds(0.2f);
		if (PlayerPrefs.GetInt("ON") == 0) audio.PlayOneShot(soundEmpty);		
		yield return new WaitForSeconds(0.2f);		
		playing = false;
	}	
	
	public void Reload() //add a reload button or make it reload when you try to fire				
	{
		if(reloading)return; //if this script is already reloading, return	
		
		reloading = true;		
		bulletsLeft = bulletsPerMag;				
		reloading = false;
	}
	
	public void stopTimer()
	{
		
		timeCounter = false;
      	PlayerPrefs.SetInt("duration",(int)timer);
       	
	}
}
