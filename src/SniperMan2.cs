/*
 * Runs a sniper weapon for a first-person level driven by buttons or on-screen touch textures.
 * Update turns input into fireSniper calls, which rate-limit shots and start one fireOneBullet
 * coroutine per shot; that coroutine spends ammo, raycasts from the main camera, spawns hit
 * effects and sends messages to objects named Enemy1, Enemy2 and so on. Update also watches the
 * static kill counter killing2 and, once it reaches 2, saves ammo, medkit and time figures to
 * PlayerPrefs and shows the win screen. The PlayerPrefs key ON gates this script's AudioSource
 * playback, with 0 meaning sound on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SniperMan2 : MonoBehaviour
{
    /// <summary>
    /// With auto, holding Fire calls fireSniper every frame; other modes fire only on a button
    /// press or a touch that begins on the fire texture.
    /// </summary>
    public FireMode Mode = FireMode.auto;

    public AudioClip soundFire;
    public AudioClip soundEmpty;
    public GameObject weaponAnim;
    public GameObject Concrete;
    public GameObject Blood;
    public GameObject untagged;
    public LayerMask layerMask;

    public int bulletsPerMag = 50;
    /// <summary>
    /// Filled to bulletsPerMag in Start and Reload, decremented per shot, and clamped to 0 in
    /// Update.
    /// </summary>
    private int bulletsLeft;
    public static int life = 3;
    public float fireRate = 0.1f;
    public float range = 1000;
    private float baseInaccuracy;
    public float inaccuracyIncreaseOverTime = 0.01f;
    public float inaccuracyDecreaseOverTime = 0.5f;
    private float maximumInaccuracy;
    /// <summary>
    /// Spread factor that grows each frame while isFiring and is clamped between baseInaccuracy and
    /// maximumInaccuracy.
    /// </summary>
    private float triggerTime = 0.05f;

    //ADS Variables
    public float baseInaccuracyAIM = 0.005f;
    public float baseInaccuracyHIP = 1.5f;
    public float maxInaccuracyHIP = 5f;
    public float maxInaccuracyAIM = 1f;

    public Vector3 hipPosition;
    public Vector3 aimPosition;
    private bool aiming;
    private Vector3 curVect;

    public float aimSpeed = 0.25f;
    public float scopeTime;
    private bool inScope;

    public float zoomSpeed = 0.5f;
    public int FOV = 40;

    //private stuff
    private float nextFireTime;
    /// <summary>
    /// Holds a boxed int, the rounds spent from the magazine, which Update unboxes with a cast when
    /// saving.
    /// </summary>
    static public object bulletUsed;
    private bool reloading;
    /// <summary>
    /// Boxed copy of PlayerPrefs kitUsed, refreshed every frame and written back on a win.
    /// </summary>
    private object madic_kit;

    private GameObject weaponCamera;
    private GameObject mainCamera;
    private GameObject player;

    //Other
    [HideInInspector]
    public bool selected = false;
    private bool isFiring;

    //avoid playing sound in the same time
    private bool playing;

    //GUI Textures
    private float adjustMaxCroshairSize = 6;

    public GUITexture fire;
    public int score;
    public GUIText scoreGUI;
	public GameObject blood;
    public AudioClip die;
    public GameObject gameOver;
    public GameObject[] GUIObjects;
    public GameObject sniperScript;   
    public GUIText sco;
    public GUIText lives;
    public GameObject spark;
    public GameObject[] enemy;
    /// <summary>
    /// Indexed in parallel with enemy; both enemy loops run to enemy.Length, so Etag needs at least
    /// that many entries.
    /// </summary>
    public string[]Etag = new string[] { "Enemy1", "Enemy2", "Enemy3", "Enemy4", "Enemy5" };
    float frndDistance;
    /// <summary>
    /// Radius around a struck enemy within which other enemies are alerted.
    /// </summary>
    public float frndrange=100;
    public GUIText total_bullets;
    /// <summary>
    /// Static kill count; Update treats 2 as a win and Start resets it.
    /// </summary>
    static public int killing2;
    public GameObject Win;
    public float timer;
    public bool timeCounter=true;

    public GUITexture sit_stand;
    public Texture2D[]sit_stand_Selectors;

    public bool sit;
    public GameObject wall;
    /// <summary>
    /// Radius around the ray's hit point within which an enemy counts as a near miss and is
    /// alerted.
    /// </summary>
    public float bullet_distance = 5;
    private float hitPoint;
    /// <summary>
    /// Set when the magazine is empty; Start clears it, Reload does not.
    /// </summary>
    static public bool zeroBullet;

    /// <summary>
    /// Its tag follows the stance: EnemyBullet while standing, Bullet while sitting.
    /// </summary>
    public GameObject Ebullet;

    public AudioClip wireless;
    public AudioClip wireless1;

    /// <summary>
    /// One-time gate so the radio sequence in fireOneBullet plays at most once per level.
    /// </summary>
    public bool instruction;

    public GameObject bg_Music;
    public GameObject bg_Music1;


    // Use this for initialization
    public virtual void Start()
    {
        // Statics outlive scene reloads, so they are reset here along with the stance.
        zeroBullet = false;
        killing2 = 0;
        sit = false;
        GameObject.Find("FPS Player Mobile").SendMessage("stand_Rot",SendMessageOptions.DontRequireReceiver);
        Ebullet.tag = "EnemyBullet";

        instruction = true;
        bg_Music.active = true;
        bg_Music1.active = false;      
        
            // 0 plays this object's AudioSource and 1 stops it; any other value leaves it
            // unchanged.
            if (PlayerPrefs.GetInt("ON") == 0)
                GetComponent<AudioSource>().Play();
            
            else if (PlayerPrefs.GetInt("ON") == 1)
                GetComponent<AudioSource>().Stop();
		
        PlayerPrefs.SetInt("bulletUsed", 0);
        PlayerPrefs.SetInt("killed", 0);

        weaponCamera = GameObject.FindWithTag("WeaponCamera");
        mainCamera = GameObject.FindWithTag("MainCamera");
        player = GameObject.FindWithTag("Player");
        score = 0;	

        // Fill the magazine before any shot; fireSniper refuses to fire at zero.
        bulletsLeft = bulletsPerMag;
        total_bullets.text = (string.Empty) + bulletsLeft;

        aiming = false;

		life=3;
    }
	
    // Update is called once per frame
    public virtual void Update()
    {
        // Negative counts are clamped so fireSniper's exact-zero check can start the empty sound.
        if (bulletsLeft <= 0)
        {
            bulletsLeft = 0;
            zeroBullet = true;
        }

        if (timeCounter==true)
        timer += Time.deltaTime;

        madic_kit = PlayerPrefs.GetInt("kitUsed");

        // This block runs every frame while killing2 is 2 or more, so the saves and Winer repeat
        // each frame; unlocked is only ever raised.
        if (killing2 >= 2)
        {
            PlayerPrefs.SetInt("bulletUsed", (int)bulletUsed);
            PlayerPrefs.SetInt("kitUsed", (int)madic_kit);

            stopTimer();            

            EnemyFire.is_game_over = true;
            Debug.Log("EnemyFire"+EnemyFire.is_game_over);
            Winer();
            PlayerPrefs.SetInt("counterStrike", 2);

            if (PlayerPrefs.GetInt("unlocked") < 2)
            PlayerPrefs.SetInt("unlocked", 2);
        }

        // The auto block below may call fireSniper in the same frame; the first call pushes
        // nextFireTime ahead, so the second fires nothing.
        if (Input.GetButtonDown("Fire")) //check if fire
        {
            fireSniper();
        }

        //touch
        if (Input.touchCount > 0)
        {
            foreach (Touch toutchHit in Input.touches)
            {            
               // Only touches that begin this frame count, and one touch can hit both the fire and
               // stance textures.
               if (toutchHit.phase == TouchPhase.Began)
                {
                 	if(fire.HitTest(toutchHit.position))
                		{
                    			fireSniper();
                		}

			if (sit_stand.HitTest(toutchHit.position))
			{
				// Toggles stance: standing restores selector 0, a fixed standing spot and the
				// EnemyBullet tag.
				if(sit==true)
				{
                                sit=false;
                                sit_stand.texture=sit_stand_Selectors[0];

                                Vector3 standPosition = player.transform.position;
                                standPosition.x=161.8f;
				standPosition.y=376.89f;
                                standPosition.z=-485;
                                player.transform.position = standPosition;

                                GameObject.Find("FPS Player Mobile").SendMessage("stand_Rot",SendMessageOptions.DontRequireReceiver);
                                Ebullet.tag = "EnemyBullet";
				}

				else
				{
                                // Sitting uses selector 1, the Bullet tag and a lower fixed spot.
                                sit=true;
                                sit_stand.texture=sit_stand_Selectors[1];
                                Ebullet.tag = "Bullet";

                                Vector3 sitPosition = player.transform.position;
                                sitPosition.x=163;
                                sitPosition.y=375.29f;
                                sitPosition.z=-486.5f;
                                player.transform.position = sitPosition;
   
                                GameObject.Find("FPS Player Mobile").SendMessage("sitRot",SendMessageOptions.DontRequireReceiver);
                                }
				}		
                }
            }
        }

        if (Input.GetButton("Fire") && Mode == FireMode.auto)
        { 
            fireSniper();
			
				// isFiring drives the inaccuracy ramp and is cleared below once nextFireTime
				// passes.
				if (bulletsLeft > 0)
				isFiring = true;
        }

        if(aiming){
            aiming=false;
            inScope = false;
            // Offset captured at the moment aiming ends, so the glide back covers it in aimSpeed
            // seconds.
            curVect = hipPosition - transform.localPosition;
            Component[] componentsInChildren = GetComponentsInChildren(typeof(Renderer));
            for(int k = 0; k <componentsInChildren.Length; k++){
                Renderer r = (Renderer)componentsInChildren[k];
                if(r.name != "muzzle_flash"){
                    r.GetComponent<Renderer>().enabled = true;
                }
            }
        }

        // Moves curVect/aimSpeed per second and snaps when the remaining distance is under one
        // frame's step; an offset of 1 with aimSpeed 0.25 moves 4 units per second and arrives in
        // 0.25 s.
        if (Mathf.Abs(Vector3.Distance(transform.localPosition, hipPosition)) < (curVect.magnitude / aimSpeed) * Time.deltaTime){						
            transform.localPosition = hipPosition;
        }
        else{
            transform.localPosition = transform.localPosition + (curVect/aimSpeed) * Time.deltaTime;
        }

        //Increase the inaccuracy the bullet over time
        if (isFiring)
        {
            // Added per frame, so the rate depends on frame rate: 0.01 at 60 fps adds 0.6 per
            // second.
            triggerTime += inaccuracyIncreaseOverTime;
        }
        //Clamp the inaccuracy, so it does not become uncontrollable
        if (triggerTime >= maximumInaccuracy)
        {
        	triggerTime = maximumInaccuracy;
        }
        if (triggerTime <= baseInaccuracy)
        {
        	triggerTime = baseInaccuracy;
        }
        if (nextFireTime <= Time.time)
        {
        	isFiring = false;
        }
    }

	public virtual void Winer()
	{
	// Shows the win object and silences both music objects.
	Win.active=true;
        bg_Music.active = false;
        bg_Music1.active = false;
	}

    public virtual void fireSniper()//AUTO_FIRE
    {
        // Refuses to fire while reloading or empty; only exactly zero starts the empty-click
        // coroutine.
        if (reloading || bulletsLeft <= 0)
        {
            if (bulletsLeft == 0)
            StartCoroutine(OutOfAmmo());
        }
        else
        {
            //if there is a pause in ur firing reset it so u can fire right away after
            if (nextFireTime <= Time.time - fireRate)
                nextFireTime = Time.time - Time.deltaTime;

            //this while loop lets us keeping firing if we missed a cycle
            //ex: if our ping was higher than our firerate it would cause longer delays between each bullet fire
            //this loop keeps count and adjusts for this  
            while (nextFireTime < Time.time)
            {
                //calling to fire 1 bullet which is a couroutine method
                StartCoroutine(fireOneBullet()); //Fire one shot

                //this just adds firerate to our time then sends us back into the loop to see if it needs to fire another round yet/ if not it exits
                nextFireTime = Time.time + fireRate;

                if (PlayerPrefs.GetInt("ON") == 0)
                GetComponent<AudioSource>().PlayOneShot(soundFire);
            }
        }
    }

    public virtual IEnumerator fireOneBullet()
    {
        //deminish ammo
        bulletsLeft--;

        total_bullets.text = (string.Empty) + bulletsLeft;
        
	// Rounds spent since the last fill, stored for the win save.
	bulletUsed=bulletsPerMag-bulletsLeft;

	//play fire animation
        weaponAnim.animation.Play("SniperFireAnim");

        // Muzzle spark stays visible for about 0.01 s.
        spark.active = true;

        yield return new WaitForSeconds(0.01f);

        if (spark.active)
            spark.active = false;

        //hit check   
        Vector3 fwd = mainCamera.transform.TransformDirection(new Vector3(Random.Range(-0.05f, 0.05f) * triggerTime / 3, Random.Range(-0.05f, 0.05f) * triggerTime / 3, 1));//DEFINE INACCURACY OF FIRE
        RaycastHit hit = new RaycastHit();
        Vector3 gunPos = transform.parent.position;
        bool radioDue = false;


        // The ray follows the main camera's forward direction, so the shot lands at screen centre.
        if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, range))
        {
            //hit check
            Vector3 hitpos = hit.point;
            Quaternion shotrot = Quaternion.FromToRotation(Vector3.up, hit.normal);

            // Near-miss alert: any enemy within bullet_distance of the hit point gets callRotate,
            // whatever was hit.
            for (int i = 0; i < enemy.Length; i++)
            {
                hitPoint= Vector3.Distance(hit.point, enemy[i].transform.position);
                Debug.Log ("hitPoint"+hitPoint);

                if(hitPoint< bullet_distance)
                {
                    // enemy[i] must be the object named Enemy(i+1), since messages go by name and
                    // distances by array.
                    GameObject.Find("Enemy" + (i+1)).SendMessage("callRotate", SendMessageOptions.DontRequireReceiver);

                    // Arms the radio sequence only on the first alert and only with sound on.
                    if (instruction==true && PlayerPrefs.GetInt("ON")==0)
                    {
                      instruction = false;
                      radioDue = true;
                    }
                    

                }                  
            }

            if (hit.transform.tag == "Untagged")
            {
                // Effects are parented to the hit object so they move with it.
                GameObject sparkle = Instantiate(untagged, hitpos, shotrot) as GameObject;//SPARKLING SHOT EFFECT
                sparkle.transform.parent = hit.transform;                
            }

            if (hit.transform.tag == "Wall")
            {
                GameObject Conc = Instantiate(Concrete, hitpos, shotrot) as GameObject;//SPARKLING SHOT EFFECT
                Conc.transform.parent = hit.transform;
            }

            GameObject hitedObject = null;

            for (int i = 0; i < enemy.Length; i++) //COMPARE TAGS OF ZOMBIES
            {
                // A tag match counts a hit: the enemy gets hitCount and blood spawns at the hit
                // point.
                if (hit.transform.tag == Etag[i])
                {
                    hitedObject = enemy[i];

                    Debug.Log ("hitedObject"+hitedObject);				
                    /*Damager for number of hit up*/
                    GameObject.Find("Enemy" + (i + 1)).SendMessage("hitCount", SendMessageOptions.DontRequireReceiver);

                        GameObject bblood = Instantiate(Blood, hitpos, shotrot) as GameObject;//INSTANSIATE BLOOD
                }
            }

            // Friendly alert includes the struck enemy itself, at distance 0.
            for (int i = 0; hitedObject != null && i < enemy.Length; i++)
            {
                /*Friendly Fire System*/

		frndDistance= Vector3.Distance(hitedObject.transform.position,enemy[i].transform.position);
		Debug.Log ("frndDistance"+frndDistance);

                if (frndDistance < frndrange)
                {
                    GameObject.Find("Enemy" + (i + 1)).SendMessage("callRotate", SendMessageOptions.DontRequireReceiver);
			Debug.Log ("found");
                }
            }
      

        }

        //radio call, after the shot is resolved
        if (radioDue)
        {
          // Radio runs 2 s, then music, 3 s, then the first clip, 5 s, then the second, about 10 s
          // after the shot.
          yield return new WaitForSeconds(2);
          bg_Music1.active = true;
          yield return new WaitForSeconds(3);

          GetComponent<AudioSource>().PlayOneShot(wireless);
          yield return new WaitForSeconds(5);
          GetComponent<AudioSource>().PlayOneShot(wireless1);
        }
        yield return new WaitForSeconds(0.1f);
    }   

    public virtual IEnumerator OutOfAmmo()
    {
        // The playing flag makes repeated calls during the 0.4 s click cycle do nothing.
        if (reloading || playing) yield break;

        playing = true;
        yield return new WaitForSeconds(0.2f);
        if (PlayerPrefs.GetInt("ON") == 0) GetComponent<AudioSource>().PlayOneShot(soundEmpty);
        yield return new WaitForSeconds(0.2f);
        playing = false;
    }

    public virtual void Reload()//RELOAD
    {
        // reloading is set and cleared within one call, so fireSniper never sees it true from
        // here.
        if (reloading) return;
        reloading = true;
        bulletsLeft = bulletsPerMag;
        reloading = false;
    }

    public virtual void stopTimer()
    {
        timeCounter = false;
        // Truncates to whole seconds: 12.8 s is saved as 12.
        PlayerPrefs.SetInt("duration", (int)timer);
    }

    public virtual void Main()
    {
    }

}
