/*
 * Runs the player's sniper rifle in a mobile level: it reads the fire button and touch buttons,
 * counts ammo, and toggles between sitting and standing poses. Each shot is resolved by a raycast
 * from the main camera. Enemies near the impact point are alerted through
 * SendMessage("callRotate"). A tagged enemy that is hit gets "hitCount", and its neighbours within
 * frndrange are alerted. Update watches the static killingN1, which the enemy scripts raise in
 * this level. At six kills it stores the results in PlayerPrefs, stops the clock and starts the
 * win screen. Audio only plays when the "ON" preference is 0.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;

[System.Serializable]
public class NSniperMan : MonoBehaviour
{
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
    public LayerMask layerMask ;

    public Renderer muzzleFlash;
    public Light muzzleLight;
  
    public int damage = 50;
    public int bulletsPerMag = 50;
    public int reloadTime = 2;
    public float drawTime = 1.0f;

    
    private int bulletsLeft;

    public float fireRate = 0.1f;
    public float range = 1000;
    public float force = 500;

    private float baseInaccuracy;
    public float inaccuracyIncreaseOverTime = 0.01f;
    public float inaccuracyDecreaseOverTime = 0.5f;
    private float maximumInaccuracy;
    private float triggerTime = 0.05f;
    public float baseInaccuracyAIM = 0.005f;
    public float baseInaccuracyHIP = 1.5f;
    public float maxInaccuracyHIP = 5;
    public float maxInaccuracyAIM = 1;

    public Vector3 hipPosition;
    public Vector3 aimPosition;
    private bool aiming;
    private Vector3 curVect;
    public float aimSpeed = 0.25f;
    public float scopeTime;
    private bool inScope = false;
    public float zoomSpeed = 0.5f;
    public int FOV = 40;

    public GUISkin mySkin;



    /// <summary>
    /// The enemy array, Etag and the scene objects named "Enemy1", "Enemy2" and so on are matched
    /// by index: enemy[i] pairs with Etag[i] and with the object named "Enemy" + (i + 1).
    /// </summary>
    private int m_LastFrameShot = -1;
    private float nextFireTime;
    private bool reloading = false;
    private bool draw = false;
    private GameObject weaponCamera;
    private GameObject mainCamera;
    private GameObject player;
    [HideInInspector]
    public bool selected;
    private bool isFiring;
    private bool playing;
    float adjustMaxCroshairSize = 6.0f;

    public GUITexture fire;
    public int score = 0;
    public GUIText scoreGUI;

    public GameObject blood;
    public AudioClip die;
    
    public GameObject gameOver;
    public GameObject[] GUIObjects;
    
       

 
    public GameObject sniperScript;
    [System.NonSerialized]
    public static object bulletUsed;
    private object madic_kit;
    
    [System.NonSerialized]
    public static int life = 3;
    public GUIText sco;
    public GUIText lives;
    public GameObject spark;

    public GameObject[] enemy;
    /// <summary>
    /// Matched by position against the enemy array in fireOneBullet, so entry i is the tag that
    /// enemy[i] carries.
    /// </summary>
    public string[] Etag = new string[8] { "Enemy1", "Enemy2", "Enemy3", "Enemy4", "Enemy5", "Enemy6", "Enemy7", "Enemy8" };

    private float frndDistance;
    public float frndrange=100;
    [System.NonSerialized]
    public static int killingN1;

    
    public GUIText total_bullets;
 
    public GameObject Win;
    
    public float timer = 0.0f;
    public bool timeCounter = true;

    public GUITexture sit_stand;
    public Texture2D[] sit_stand_Selectors;
    private float hitPoint;

    public GameObject wall;
    /// <summary>
    /// How far, in world units, an impact point may land from an enemy for that enemy to be alerted
    /// by a near miss.
    /// </summary>
    public float bullet_distance= 5;
     public bool sit = false;
    

    
    

    public GameObject Ebullet;
    
    public AudioClip wireless;
    public AudioClip wireless1;

    public bool instruction;


    public GameObject bg_Music;
    public GameObject bg_Music1;
    public GameObject Stage_bg_Music;
    public GameObject Stage_bg_Music1;
    
    [System.NonSerialized]
    public static bool zeroBullet = false;
    public void Start()
    {

        // Statics outlive a scene load, so they are reset here to start each level with zero
        // kills, three lives and ammo available.
        zeroBullet = false;
        killingN1 = 0;
        sit = false;
        GameObject.Find("FPS Player Mobile").SendMessage("stand_Rot", SendMessageOptions.DontRequireReceiver);
        Ebullet.tag = "EnemyBullet";
        instruction = true;
        bg_Music.active = true;
        bg_Music1.active = false;


        Stage_bg_Music.active = false;
        Stage_bg_Music1.active = false;


        if (PlayerPrefs.GetInt("ON") == 0)
            audio.Play();
        else if (PlayerPrefs.GetInt("ON") == 1)
            audio.Stop();

        // Clears the stored shot and kill counts for this run before any shot updates them.
        PlayerPrefs.SetInt("bulletUsed", 0);
        PlayerPrefs.SetInt("killed", 0);
        weaponCamera = GameObject.FindWithTag("WeaponCamera");
        mainCamera = GameObject.FindWithTag("MainCamera");
        player = GameObject.FindWithTag("Player");
        score = 0;
        bulletsLeft = bulletsPerMag;
        total_bullets.text = string.Empty + bulletsLeft;

 
        aiming = false;
        life = 3;

    }

    public void Update()
    {

        // Clamps the ammo count at zero and raises the static zeroBullet flag that other scripts
        // can read.
        if (bulletsLeft <= 0)
        {
            bulletsLeft = 0;
            zeroBullet = true;
           
        }

        if (timeCounter)
            timer += Time.deltaTime;
        madic_kit = PlayerPrefs.GetInt("kitUsed");

        // Runs on every frame that the kill count stays at six or more. It saves the bullets and
        // kits used, freezes the timer, ends enemy fire and starts the win coroutine. It also
        // raises the "unlocked" level to at least 11.
        if (killingN1 >= 6)
        {
            PlayerPrefs.SetInt("bulletUsed", RuntimeServices.UnboxInt32(bulletUsed));
            PlayerPrefs.SetInt("kitUsed", RuntimeServices.UnboxInt32(madic_kit));
            stopTimer();
            EnemyFire.is_game_over = true;
            StartCoroutine( Winer());
            if (PlayerPrefs.GetInt("unlocked") < 11)
                PlayerPrefs.SetInt("unlocked", 11);
            PlayerPrefs.SetInt("counterStrike", 11);
            


        }

        if (Input.GetButtonDown("Fire")) fireSniper();
        if (Input.touchCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    // The touch fire button calls fireSniper directly. The fire-rate gate in
                    // fireSniper stops it from shooting twice in one frame together with the
                    // button checks.
                    if(fire.HitTest(touch.position)) fireSniper();  ;

                    if (sit_stand.HitTest(touch.position))
                    {

                        // Toggles the pose. It moves the player to one of two fixed spots, swaps
                        // the button texture, and retags Ebullet, "Bullet" while sitting and
                        // "EnemyBullet" while standing.
                        if (sit==true)
                        {
                            sit = false;
                            sit_stand.texture = sit_stand_Selectors[0];
                            player.transform.position = new Vector3(170.3016f, 376.89f, -472.4354f);
                            GameObject.Find("FPS Player Mobile").SendMessage("stand_Rot", SendMessageOptions.DontRequireReceiver);
                            Ebullet.tag = "EnemyBullet";
                        }
                        else
                        {
                            sit = true;
                            sit_stand.texture = sit_stand_Selectors[1];
                            Ebullet.tag = "Bullet";
                            player.transform.position = new Vector3(171.6f, 375.396f, -474f);
                            GameObject.Find("FPS Player Mobile").SendMessage("sitRot", SendMessageOptions.DontRequireReceiver);
                            

                        }
                        
                        
                    }

                 

                }
            }

        }
        

        // In auto mode a held button keeps calling fireSniper every frame. nextFireTime limits the
        // actual shots to one per fireRate seconds.
        if (Input.GetButton("Fire") && Mode == FireMode.auto)
        {
            fireSniper();
            if (bulletsLeft > 0) isFiring = true;
        }

        // Leaves aim mode: it resets the offset back to hipPosition and shows every child renderer
        // except the muzzle flash.
        if (aiming)
        {
            aiming = false;
            inScope = false;

            curVect = hipPosition - transform.localPosition;

            Component[] renderers = GetComponentsInChildren(typeof(Renderer));
            foreach (Renderer renderer in renderers)
            {
                if (renderer.name != "muzzle_flash")
                    renderer.renderer.enabled = true;
            }
        }
        // Moves by curVect / aimSpeed per second. It snaps to hipPosition once the remaining gap
        // is smaller than one frame's step. For example, a 0.5 offset at aimSpeed 0.25 moves 2
        // units per second, about 0.033 per frame at 60 fps.
        if (Mathf.Abs(Vector3.Distance(transform.localPosition, hipPosition)) < (curVect.magnitude / aimSpeed) * Time.deltaTime)
        {
            transform.localPosition = hipPosition;
        }
        else
        {
            transform.localPosition = transform.localPosition +
                (curVect / aimSpeed) * Time.deltaTime;
        }
        // Spread grows by inaccuracyIncreaseOverTime each frame while firing. The base clamp is
        // applied last, so it wins if the two limits cross.
        if (isFiring) triggerTime += inaccuracyIncreaseOverTime;
        if (triggerTime >= maximumInaccuracy) triggerTime = maximumInaccuracy;
        if (triggerTime <= baseInaccuracy) triggerTime = baseInaccuracy;

        if (nextFireTime > Time.time) isFiring = false;




    }
    
    /// <summary>
    /// Waits one second, then shows the Win object and silences every music object.
    /// </summary>
    public IEnumerator Winer()
    {
        
        yield return new WaitForSeconds(1f);
        Win.active = true;
        bg_Music.active = false;
        bg_Music1.active = false;
        Stage_bg_Music.active = false;
        Stage_bg_Music1.active = false;
    }


    public void fireSniper()
    {
        // A shot is refused while reloading or when the magazine is empty. The empty click is
        // queued only when the count is exactly zero.
        if (reloading || bulletsLeft <= 0)

        {
            if (bulletsLeft==0)
                StartCoroutine(OutOfAmmo());
            

            return ;
        }
        // After a pause longer than fireRate, nextFireTime is pulled to just before now. This
        // stops the loop from firing a backlog of shots.
        if ((Time.time - fireRate) > nextFireTime) nextFireTime = Time.time - Time.deltaTime;

        // Fires at most once per call while fireRate is positive, because the first pass moves
        // nextFireTime past now. For example, with fireRate 0.1 at time 5.0 and nextFireTime 4.95,
        // one shot fires and sets 5.1, and a call at 5.05 fires nothing.
        while (nextFireTime < Time.time)
        {
            
            StartCoroutine(fireOneBullet());
            nextFireTime = Time.time + fireRate;
            if (PlayerPrefs.GetInt("ON") == 0)
                audio.PlayOneShot(soundFire);
            
        }

        return ;


    }
    

    /// <summary>
    /// Spends the round before the raycast, so the ammo count drops even when the ray hits nothing.
    /// </summary>
    public IEnumerator fireOneBullet()
    {
        

        bulletsLeft--;
        total_bullets.text =  string.Empty + bulletsLeft;
        bulletUsed = bulletsPerMag - bulletsLeft;
        
		weaponAnim.animation.Play("SniperFireAnim");
        
		spark.active = true;
			
		// Keeps the spark object visible for about 0.01 s as a muzzle effect.
		yield return new WaitForSeconds(0.01f);

        if (spark.active)
            spark.active = false;

        Vector3 direction = mainCamera.transform.TransformDirection( new Vector3(Random.Range(-0.05f, 0.05f) * triggerTime/3, Random.Range(-0.05f, 0.05f) * triggerTime/3, 1));
      
        RaycastHit hit = new RaycastHit();
        Vector3 FirePos = transform.parent.position;
        bool radioDue = false;
        // The ray goes straight along the main camera's forward axis, so impacts land at screen
        // centre up to range units away.
        if (Physics.Raycast(Camera.main.transform.position, (Camera.main.transform.forward), out hit, range))
        {

            Vector3 hitPoint = hit.point;
            Quaternion normal = Quaternion.FromToRotation(Vector3.up, hit.normal);

            // A near miss alerts each enemy within bullet_distance of the impact. The first such
            // alert with sound on also queues the one-time radio sequence.
            for (int i = 0; i < enemy.Length; i++)
            {
                this.hitPoint = Vector3.Distance(hit.point, enemy[i].transform.position);
                
                if (this.hitPoint < bullet_distance)
                {

                    GameObject.Find("Enemy" + (i + 1)).SendMessage("callRotate", SendMessageOptions.DontRequireReceiver);
                    if (instruction == true && PlayerPrefs.GetInt("ON") ==0 )
                    {
                        instruction = false;
                        radioDue = true;
                    }
                   
                }
                

                


            }

            if (hit.transform.tag == "Untagged")
            {

                GameObject bullet = Instantiate(untagged, hitPoint, normal) as GameObject;
                // Impact effects are parented to the object that was hit, so they move with it.
                bullet.transform.parent = hit.transform;
            }
            if (hit.transform.tag == "Wall")
            {

                GameObject bullet = Instantiate(Concrete, hitPoint, normal) as GameObject;
                bullet.transform.parent = hit.transform;
            }
            

            GameObject hitedObject=null;
            for(int i = 0; i < enemy.Length; i++)
            {

                // A hit on an enemy's tag sends "hitCount" and spawns blood at the impact.
                // hitedObject keeps the matched enemy for the alert pass below.
                if (hit.transform.tag == Etag[i])
                {
                    hitedObject = enemy[i];
                    
                    Debug.Log("hitedObject" + hitedObject);
                    GameObject.Find("Enemy" + (i + 1 )).SendMessage("hitCount", SendMessageOptions.DontRequireReceiver);
                    GameObject bullet = Instantiate(Blood, hitPoint, normal) as GameObject;
                    


                }
            }

            // Alerts every enemy within frndrange of the enemy that was hit, including that enemy
            // itself. Nothing is alerted when no enemy was hit.
            for (int i = 0; i < enemy.Length; i++)
            {
                if (hitedObject == null)
                    break;

                frndDistance = Vector3.Distance(hitedObject.transform.position, enemy[i].transform.position);

                if (frndDistance < frndrange)
                    GameObject.Find("Enemy" + (i + 1)).SendMessage("callRotate", SendMessageOptions.DontRequireReceiver);

            }                
                                

            

        }

        // the radio call, once the shot is resolved
        if (radioDue)
        {
            // Swaps to the stage music at once. bg_Music1 starts at 2 s, the first radio clip and
            // Stage_bg_Music1 at 5 s, and the second clip at 15 s.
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






        yield return null;






    }


    /// <summary>
    /// The playing flag means overlapping calls produce at most one empty click per 0.4 seconds.
    /// </summary>
    public IEnumerator OutOfAmmo()
    {
        if (reloading || playing) yield break;
        playing = true;
        yield return new WaitForSeconds(0.2f);
        if (PlayerPrefs.GetInt("ON") == 0) audio.PlayOneShot(soundEmpty);
        yield return new WaitForSeconds(0.2f);
        playing = false;
    }

    /// <summary>
    /// Refills the magazine at once. The reloading flag is set and cleared within the same call.
    /// </summary>
    public void Reload()
    {


        if (reloading) return;

        reloading = true;
        
        

        bulletsLeft = bulletsPerMag;
        reloading = false;
    }
    
    /// <summary>
    /// Freezes the level clock and stores whole seconds, truncated, so 83.7 s is saved as 83.
    /// </summary>
    public void stopTimer()
    {
        timeCounter = false;
        PlayerPrefs.SetInt("duration", (int)timer);
    }
}
