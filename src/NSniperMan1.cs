/*
 * Runs a touch-and-button sniper weapon: Update reads input, toggles a sit/stand posture, eases
 * the weapon toward hipPosition and ends the level once killingN2 reaches 6. fireSniper spends
 * ammo by starting one fireOneBullet coroutine per elapsed fireRate interval. Each bullet raycasts
 * from the main camera, spawns hole or blood prefabs chosen by the hit tag, and messages the
 * objects named "Enemy1", "Enemy2" and so on near the hit. Every sound here plays only while the
 * PlayerPrefs key "ON" is 0, and results go to PlayerPrefs for other scenes.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;

[System.Serializable]
public class NSniperMan1 : MonoBehaviour {
	/// <summary>
	/// Only FireMode.auto is checked; with it, holding Fire calls fireSniper on every frame as well
	/// as on the press.
	/// </summary>
	public FireMode Mode = FireMode.auto;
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
	private int bulletsLeft;
	public float fireRate = 0.1f;	  // How fast the weapon can fire. The time between each round is applied to this (lower value = faster fire rate).
	public float range = 1000;
	public float force = 500;
    private float baseInaccuracy; //Inaccuracy (cone origin) when not firing.
	public float inaccuracyIncreaseOverTime = 0.01f;
	public float inaccuracyDecreaseOverTime = 0.5f;
    private float maximumInaccuracy; //How inaccuracy the sniper will be at maximum.
    /// <summary>
    /// Update clamps triggerTime between baseInaccuracy and maximumInaccuracy after raising it
    /// while firing.
    /// </summary>
    private float triggerTime = 0.05f; //The current position between minimum and maximum inaccuracy.
    public float baseInaccuracyAIM = 0.005f;
    public float baseInaccuracyHIP = 1.5f;
    public float maxInaccuracyHIP = 5.0f;
    public float maxInaccuracyAIM = 1.0f;

	public Vector3 hipPosition; //Weapon position when not zoomed.
	public Vector3 aimPosition; //Weapon position when zoomed.
	private bool aiming; //Whether aiming was pressed last frame.
	private Vector3 curVect; //A vector pointed to the end position when changing position.
    public float aimSpeed = 0.25f; //Time this takes to change position.
    
    public float scopeTime; //Time zooming into or out of the weapon scope takes.
    private bool inScope; //Whether this weapon is scoped in.
    public float zoomSpeed = 0.5f; //Time this takes to zoom.
    public int FOV = 40; //Zoomed vision.
    private int m_LastFrameShot = -1;

    private float nextFireTime; //The time the weapon can be fired again.
	private bool reloading; //Is true while the weapon is reloading.
	private bool draw; 	//Is true while the weapon is being drawn.
	private GameObject weaponCamera;
	private GameObject mainCamera;
	private GameObject player;

	[HideInInspector]
	public bool selected; //If the weapon is the currently selected weapon, it must be true.
	private bool isFiring; //Is true on firing.
    private bool playing; //When the audio source playing the out of ammo sound is playing, playing is true.

	public GUISkin mySkin;
    private float adjustMaxCroshairSize = 6; //Crosshair adjustment.
    public GUITexture fire;
	public int score;
	public GUIText scoreGUI;
	public GameObject blood;
	public AudioClip die;
	public GameObject gameOver;
    public GameObject[] GUIObjects;
	public  GameObject  sniperScript;
	public GUIText sco;
	public GUIText lives;
	public static int life = 3;
	public GameObject spark;
	public GameObject[] enemy;
	/// <summary>
	/// Entry l must match enemy[l], because fireOneBullet loops over enemy.Length and indexes Etag
	/// with the same counter, so Etag needs at least as many entries as enemy.
	/// </summary>
	public string[] Etag = new string[]{"Enemy1","Enemy2","Enemy3","Enemy4","Enemy5","Enemy6","Enemy7","Enemy8"};
	private float frndDistance;
	public float frndrange = 100;
	public GUIText total_bullets;
	 /// <summary>
	 /// Holds a boxed int, bulletsPerMag minus bulletsLeft, set on each shot and unboxed when the
	 /// win is saved.
	 /// </summary>
	 public static object bulletUsed;
	 public GameObject Win;
	private object madic_kit;
	/// <summary>
	/// Static, so Start resets it; Update treats 6 or more as a win.
	/// </summary>
	public static int killingN2;
	public float timer;
	public bool timeCounter = true;
	 // for sitting
     public GUITexture sit_stand;
     public Texture2D[] sit_stand_Selectors;
     public bool sit;
	 /// <summary>
	 /// Set by Update once bulletsLeft reaches 0 and cleared in Start.
	 /// </summary>
	 public static bool zeroBullet;
	 public GameObject wall;
	 /// <summary>
	 /// An enemy closer than this to a bullet's hit point is sent "callRotate", even on a miss.
	 /// </summary>
	 public float bullet_distance = 5;
	 private float hitPoint;
	 public GameObject Ebullet;
	 // for wireless voice
     public AudioClip wireless ;
     public AudioClip wireless1 ;
	 public bool instruction ;
	 public GameObject bg_Music;
     public GameObject bg_Music1;
	 public GameObject Stage_bg_Music;
	 public GameObject Stage_bg_Music1;
	 /// <summary>
	 /// Static fields keep their values across scene loads, so Start resets killingN2, zeroBullet
	 /// and life here along with the magazine.
	 /// </summary>
	 public  virtual  void  Start (){
		zeroBullet = false;
		killingN2 = 0;
		sit = false;
		GameObject.Find("FPS Player Mobile").SendMessage( "stand_Rot",  SendMessageOptions.DontRequireReceiver );
		Ebullet.tag  = "EnemyBullet";
		instruction = true;
		bg_Music.active = true;
		bg_Music1.active = false;
		Stage_bg_Music.active = false;
		Stage_bg_Music1.active = false;
		// A value of 0 means sound on; 1 stops the attached AudioSource, and any other value
		// leaves it unchanged.
		if (PlayerPrefs.GetInt("ON")==0 ) {
            audio.Play();
        }else if (PlayerPrefs.GetInt("ON") == 1) {
            audio.Stop(); 
        }
		PlayerPrefs.SetInt("bulletUsed", 0);
		PlayerPrefs.SetInt("killed", 0);
		// Find the camera.
		weaponCamera = GameObject.FindWithTag("WeaponCamera");
		mainCamera = GameObject.FindWithTag("MainCamera");
		player = GameObject.FindWithTag("Player");
		score = 0;
		
		bulletsLeft = bulletsPerMag;
		total_bullets.text = "" + bulletsLeft; 
		aiming = false;
		life = 3;
    }
	 public virtual  void  Update (){
			// Clamping keeps a negative count from a multi-bullet frame from persisting and marks
			// the weapon as empty.
			if(bulletsLeft <= 0){
				bulletsLeft = 0; 
				zeroBullet = true;
      		}
		if(timeCounter)
			timer = timer + Time.deltaTime;
		// Re-read every frame so the win block saves the current kit count.
		madic_kit = PlayerPrefs.GetInt("kitUsed");
	   
	    // Once the count reaches 6 this block runs on every later frame, repeating the saves and
	    // starting another Winer each time; "unlocked" is only ever raised to 11, never lowered.
	    if(killingN2 >=6){
			PlayerPrefs.SetInt("bulletUsed", RuntimeServices.UnboxInt32(bulletUsed));
			PlayerPrefs.SetInt("kitUsed",  RuntimeServices.UnboxInt32(madic_kit));
			stopTimer();
			EnemyFire.is_game_over = true;
			StartCoroutine (Winer());
			PlayerPrefs.SetInt("counterStrike", 11);
			if (PlayerPrefs.GetInt("unlocked")  < 11)
			PlayerPrefs.SetInt("unlocked",  11);
		}
		
		// Firing
          if (Input.GetButtonDown("Fire")) 
              fireSniper();
		  
		  // Each touch that begins this frame is tested against both the fire and sit/stand
		  // textures, so one touch can do both.
		  if(Input.touchCount > 0)  
          foreach(Touch touch in Input.touches) 
          if(touch.phase == TouchPhase.Began) 
          { 
              if(fire.HitTest(touch.position)== true) fireSniper(); 
			   if(sit_stand.HitTest(touch.position)== true) 
			  { 
			  
              // Posture sets an absolute world position rather than an offset, swaps the button
              // texture, and changes the tag of the Ebullet object.
              if(sit == true)
               { 
                   
                   //...... STAND //
                   sit = false; 
                   sit_stand.texture = sit_stand_Selectors[0]; 
                   player.transform.position = new Vector3(170.3016f, 376.89f, -472.4354f);
				   GameObject.Find("FPS Player Mobile").SendMessage( "stand_Rot",  SendMessageOptions.DontRequireReceiver );
				   Ebullet.tag  = "EnemyBullet";
              } else { 
                   
                   //...... SIT  //
                   sit = true; 
                   sit_stand.texture = sit_stand_Selectors[1]; 
				   Ebullet.tag  = "Bullet";
				   player.transform.position = new Vector3(171.6f, 375.396f, -474f);
				   GameObject.Find("FPS Player Mobile").SendMessage( "sitRot",  SendMessageOptions.DontRequireReceiver );
              } 
         } 
           } 
          
          //Full auto
          if (Input.GetButton("Fire") && Mode == FireMode.auto) 
          {
          	// isFiring is set only while ammo remains, which is what drives triggerTime upward.
          	fireSniper();
			
			if(bulletsLeft > 0)
          	isFiring = true;
          }
          
          //Adjust when aiming.
          if (aiming){
          	aiming = false;
          	inScope = false;
          	curVect = hipPosition - transform.localPosition;
          	
          	Renderer[] a = GetComponentsInChildren<Renderer>();
          	foreach(Renderer x in a)
          		if(x.name != "muzzle_flash")
          		{
          			x.renderer.enabled = true;
          		}
        	
        }
        // Each step is curVect/aimSpeed per second, so the full move takes aimSpeed seconds; e.g.
        // curVect of length 0.5 with aimSpeed 0.25 moves 2 units per second, and it snaps once the
        // remaining gap is at most one frame's step.
        if (Mathf.Abs(Vector3.Distance(transform.localPosition, hipPosition)) <= (curVect.magnitude/(aimSpeed)) * Time.deltaTime){
            transform.localPosition = hipPosition; //Snap into the correct position when the movement gets small enough.
        }else
            transform.localPosition += curVect/(aimSpeed) * Time.deltaTime; //Changing to aiming position.
          

          //When firing, increase inaccuracy.
          if (isFiring) triggerTime += inaccuracyIncreaseOverTime;

          //Keep "triggerTime" within proper bounds.
          if (triggerTime >= maximumInaccuracy) triggerTime = maximumInaccuracy;
          if (triggerTime <= baseInaccuracy) triggerTime = baseInaccuracy;

          //When firing last frame, time to cooldown.
          if (nextFireTime <= Time.time) isFiring = false;
		  
    }
     /// <summary>
     /// Waits one second so the final shot plays out, then shows the Win object and silences all
     /// four music objects.
     /// </summary>
     virtual   public IEnumerator  Winer (){
		yield return  new WaitForSeconds(1);
		 this.Win.active=true; 
		 bg_Music.active = false;
		 bg_Music1.active = false;
		 Stage_bg_Music.active = false;
		 Stage_bg_Music1.active = false;
	 }
    virtual  public void  fireSniper (){
        // The empty click only plays at exactly zero ammo, not while reloading.
        if (reloading || bulletsLeft <= 0)
        {
            if (bulletsLeft == 0) 
                StartCoroutine(OutOfAmmo());
        }else
        {
            // If nextFireTime lags more than fireRate behind, it restarts at the previous frame's
            // time so no backlog builds up; e.g. with fireRate 0.1 and a 0.25 s frame it starts at
            // t-0.25 and the loop fires at t-0.25, t-0.15 and t-0.05, three bullets.
            if (Time.time - fireRate > nextFireTime)
                nextFireTime = Time.time - Time.deltaTime;

            // Ammo is checked once before this loop, so several bullets can be spent in one call.
            while(nextFireTime < Time.time)
            {
                StartCoroutine(fireOneBullet());
                nextFireTime += fireRate;
			if(PlayerPrefs.GetInt("ON")==0)
				audio.PlayOneShot(soundFire);
            //Play firing audio.
            }
		}
    }
	/// <summary>
	/// Spends one round, plays the fire animation and flashes the spark, then resolves the hit
	/// straight along the main camera's forward axis up to range.
	/// </summary>
	virtual public  IEnumerator  fireOneBullet (){
            bulletsLeft--;
			total_bullets.text = "" + bulletsLeft;
			bulletUsed = bulletsPerMag - bulletsLeft;
			Vector3 extraAccuracy = new Vector3(Random.Range(-0.05f, 0.05f) * triggerTime/3, Random.Range(-0.05f, 0.05f) * triggerTime/3, 1);
			Vector3 accuracyWithinRange = mainCamera.transform.TransformDirection(extraAccuracy);
			RaycastHit hit;
			Vector3 parentPosition = transform.parent.position;
			bool radioDue = false;
				weaponAnim.animation.Play("SniperFireAnim");
				spark.active = true;
				// Because of this wait, the raycast runs on a later frame and uses the camera pose
				// at that time.
				yield return new WaitForSeconds(.01f);
				if(spark.active)
				spark.active = false;
			if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, range))
			{
				Vector3 hitPointsS = hit.point;
				Quaternion hitRotation = Quaternion.FromToRotation(Vector3.up, hit.normal);

                // enemy[i] is paired with the scene object named "Enemy" + (i+1); the first near
                // hit while instruction is true and sound is on arms the one-time radio sequence.
                for( int i = 0; i < enemy.Length ; i++)
                {
						 hitPoint = Vector3.Distance(hit.point,enemy[i].transform.position);
						if (hitPoint < bullet_distance)
						{
							string rotateString = "Enemy" +(i+1);
							GameObject.Find(rotateString).SendMessage("callRotate",SendMessageOptions.DontRequireReceiver);
								if( instruction == true && PlayerPrefs.GetInt("ON")==0)
								{
									instruction = false;
									radioDue = true;
					 	  		}
						} 
				}
				
				// Decals are parented to the hit transform so they move with the object.
				if (hit.transform.tag == "Untagged") { //if hit untagged surface /
					GameObject bulletHole = Instantiate(untagged, hitPointsS, hitRotation) as GameObject;
					bulletHole.transform.parent = hit.transform;
				}

				if (hit.transform.tag == "Wall") { //if hit wall
					GameObject bulletHole1_Concrete = Instantiate(Concrete, hitPointsS, hitRotation) as GameObject;
					bulletHole1_Concrete.transform.parent = hit.transform;
				}
				GameObject hitedObject = null;
				for( int l = 0; l < enemy.Length ; l++)
                {
					// If several tags matched, hitedObject ends as the last one, but each match
					// gets "hitCount" and blood.
					if (hit.transform.tag == Etag[l] ) { //if hit enemy
						hitedObject = enemy[l];
						print("hitedObject"+hitedObject);
		                string hitString = "Enemy" +(l+1);
		               	GameObject.Find(hitString).SendMessage("hitCount",SendMessageOptions.DontRequireReceiver);
		               	Instantiate(Blood, hitPointsS, hitRotation);
					}
				}

					// The hit enemy is within frndrange of itself, so it also receives
					// "callRotate" along with its neighbours.
					if (hitedObject != null)
						for( int j = 0; j <enemy.Length ; j++){
							 frndDistance = Vector3.Distance(hitedObject.transform.position,enemy[j].transform.position);
							if (frndDistance < frndrange)
							{
								string rotateString1 = "Enemy" +(j+1);
								GameObject.Find(rotateString1).SendMessage("callRotate",SendMessageOptions.DontRequireReceiver);
							}
					}

				
			}
			// Runs once per session, since instruction is cleared when it is armed: wireless plays
			// 5 seconds in and wireless1 at 15 seconds.
			if (radioDue) { //the radio call, once the shot is resolved
				bg_Music.active = false;
				Stage_bg_Music.active = true;
				yield return new WaitForSeconds (2);
				bg_Music1.active = true;
				yield return new WaitForSeconds (3);
				audio.PlayOneShot(wireless);
				Stage_bg_Music1.active = true;
				yield return new WaitForSeconds(10);
				audio.PlayOneShot(wireless1);
			}
			
	}
     /// <summary>
     /// The playing flag blocks overlapping clicks, so an empty trigger sounds at most once per 0.4
     /// seconds.
     /// </summary>
     virtual   public IEnumerator  OutOfAmmo (){
        if(reloading || playing){
            yield break;
        }

        playing = true;

        yield return new WaitForSeconds(0.2f);
        if (PlayerPrefs.GetInt("ON") == 0) audio.PlayOneShot(soundEmpty);
        yield return new WaitForSeconds(0.2f);
		playing = false;
    }
    /// <summary>
    /// Refills at once; reloading is set and cleared in the same call, so other methods never see
    /// it true from this path.
    /// </summary>
    virtual public   void  Reload (){
		if(reloading)
			return; 
		reloading = true;
		bulletsLeft = bulletsPerMag;
		reloading = false;
    }
    
     /// <summary>
     /// Freezes the timer and saves whole seconds, truncated, so 42.9 is stored as 42.
     /// </summary>
     virtual public  void  stopTimer (){
	
		timeCounter = false;
		PlayerPrefs.SetInt("duration", (int)timer);
		
		}
    virtual public void  Main (){}
}
