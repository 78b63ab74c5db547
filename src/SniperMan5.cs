/*
 * Drives a mobile sniper level: it fires hitscan shots, tracks ammo, and switches the player
 * between two fixed stances; it also alerts enemies near each shot and ends the level once enough
 * kills are counted. Each frame, Update reads button and touch input and calls fireSniper, which
 * paces shots against nextFireTime and starts one fireOneBullet coroutine per shot. fireOneBullet
 * spends a round, raycasts from the main camera and sends messages to objects named "Enemy1",
 * "Enemy2" and so on. Static fields such as killing5, zeroBullet and life, and PlayerPrefs keys,
 * are shared with other scripts; Start resets them before play.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

[Serializable]
public class SniperMan5 : MonoBehaviour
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


    public LayerMask layerMask;
    public Renderer muzzleFlash;
    public Light muzzleLight;

    public int damage = 50;
    public int bulletsPerMag = 50;
    public int reloadTime = 2;
    public static int life = 3;
    public float drawTime = 1f;
    private int bulletsLeft;

    public float fireRate = 0.1f;
    public float range = 1000;
    public float force = 500;

    private float baseInaccuracy;


    public float inaccuracyIncreaseOverTime = 0.01f;
    public float inaccuracyDecreaseOverTime = 0.5f;


    private float maximumInaccuracy;

    //trigger related
    float triggerTime = 0.05f;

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


    
    private float adjustMaxCroshairSize = 6f;
    public GUITexture fire;

    //score
    public int score;
    public GUIText scoreGUI;
    public GameObject blood;
    public AudioClip die;
    public GameObject gameOver;
    public GameObject[] GUIObjects;
    public GameObject sniperScript;
    public GUIText sco;
    public GUIText lives;
    public static System.Object bulletUsed;
    private System.Object madic_kit;

    /// <summary>
    /// Kill count for this level, read by Update; four or more ends the level. Start resets it to
    /// zero.
    /// </summary>
    public static int killing5 = new int();
    public float timer;
    public bool timeCounter = true;

    public GameObject spark;
    //frnd_Shootings
    public GameObject[] enemy;
    /// <summary>
    /// Tags matched by index against enemy, so this array needs at least as many entries as enemy
    /// has.
    /// </summary>
    public string[] Etag = new string[] { "Enemy1", "Enemy2", "Enemy3", "Enemy4", "Enemy5", "Enemy6", "Enemy7" };
    private float frndDistance;
    /// <summary>
    /// A hit enemy alerts every entry of enemy within this distance of it, the hit enemy included,
    /// since its own distance is zero.
    /// </summary>
    public float frndrange = 100;

    public GUIText total_bullets;


    public GameObject Win;
    public GUITexture sit_stand;
    public Texture2D[] sit_stand_Selectors;
    public bool sit;
    public GameObject wall;

    /// <summary>
    /// A hit point closer than this to an enemy's position counts as a near shot and alerts that
    /// enemy.
    /// </summary>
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

    public static bool zeroBullet = new bool(); 

    /// <summary>
    /// Resets per-level state. The PlayerPrefs "ON" value 0 means sound on: 0 plays the attached
    /// audio source and 1 stops it. The level starts standing, so the stand rotation message is
    /// sent and the enemy bullet gets the standing tag.
    /// </summary>
    public virtual void Start()
    {
        
        zeroBullet = false;
        killing5 = 0;
        sit = false;
        GameObject.Find("FPS Player Mobile").SendMessage ("stand_Rot", SendMessageOptions.DontRequireReceiver);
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

        PlayerPrefs.SetInt("bulletUsed", 0);
        PlayerPrefs.SetInt("killed", 0);
        weaponCamera = GameObject.FindWithTag("WeaponCamera");
        mainCamera = GameObject.FindWithTag("MainCamera");
        player = GameObject.FindWithTag("Player");
        score = 0;
        bulletsLeft = bulletsPerMag;
        // The ammo counter is shown only after bulletsLeft has been filled, so it starts at a full
        // magazine.
        total_bullets.text = ""+bulletsLeft;
        aiming = false;
        life = 3;
    }





    public virtual void Update()
    {
        // Clamps to zero, because the fire loop can spend several rounds in one frame and push the
        // count below zero.
        if (bulletsLeft <= 0)
        {
            bulletsLeft = 0;
            zeroBullet = true;
        }

        if (timeCounter == true)
        {
            //for timer
            timer = timer + Time.deltaTime;
            Debug.Log("timer" + timer);
        }


        // Copies the medical kit count each frame so that the win branch below can store it back.
        madic_kit = PlayerPrefs.GetInt("kitUsed");

        // Win condition: it saves the bullet and kit counts, freezes the timer and flags EnemyFire
        // as game over. It then schedules the win screen and raises "unlocked" to at least 5
        // without ever lowering it.
        if (killing5 >= 4)
        {
            PlayerPrefs.SetInt("bulletUsed", ((int)(bulletUsed)));

            PlayerPrefs.SetInt("kitUsed", ((int)(madic_kit)));

            stopTimer();
            EnemyFire.is_game_over = true;
            Debug.Log("EnemyFire" + EnemyFire.is_game_over);
            StartCoroutine(Winer());

            PlayerPrefs.SetInt("counterStrike", 5);
            if (PlayerPrefs.GetInt("unlocked") < 5)
                PlayerPrefs.SetInt("unlocked", 5);
        }

        // On a press frame, both this call and the held-button call below run. The first call
        // pushes nextFireTime past Time.time, so the second call fires nothing.
        if (Input.GetButtonDown("Fire"))
        {
            fireSniper();
        }

        //for android
        if (Input.touchCount > 0)
        {
            int i;
            Touch[] touches = Input.touches;

            for (i = 0; i < touches.Length;i++)
            {

                Touch touch = touches[i];
                TouchPhase tPhase = touch.phase;

                // Only the first frame of a touch counts, so holding a finger on a control does
                // not repeat it.
                if (tPhase != TouchPhase.Began)
                    continue;
                if (fire.HitTest(touch.position))
                {
                    fireSniper();
                }

                // Toggles stance. Each branch sets the matching button texture, moves the player
                // to a fixed spot and sends the matching rotation message. It also retags the
                // enemy bullet prefab, "EnemyBullet" when standing and "Bullet" when sitting.
                if (sit_stand.HitTest(touch.position))
                {
                    if (sit)
                    {
                        sit = false;
                        sit_stand.texture = sit_stand_Selectors[0];

                        Vector3 standPosition = player.transform.position;
                        standPosition.x = 161.8f;
                        standPosition.y = 376.89f;
                        standPosition.z = -485;
                        player.transform.position = standPosition;
                        GameObject.Find("FPS Player Mobile").SendMessage ("stand_Rot", SendMessageOptions.DontRequireReceiver);
                        Ebullet.tag = "EnemyBullet";           
    
                    }
                    else
                    {
                        sit = true;
                        sit_stand.texture = sit_stand_Selectors[1];
                        Ebullet.tag = "Bullet";   
                        Vector3 sitPosition = player.transform.position;
                        sitPosition.x = 163;
                        sitPosition.y = 375.290f;
                        sitPosition.z = -486.5f;
                        player.transform.position = sitPosition;
                        GameObject.Find("FPS Player Mobile").SendMessage ("sitRot", SendMessageOptions.DontRequireReceiver);
                    }

                }
            }

        }

       


        if (Input.GetButton("Fire") && Mode == FireMode.auto)
        {
            fireSniper();


            if (bulletsLeft > 0)
                isFiring = true;
        }

        if (aiming)
        {
            aiming = false;
            inScope = false;
            curVect = hipPosition - transform.localPosition;
            Component[] renderers = GetComponentsInChildren(typeof(Renderer));

            foreach (Renderer r in renderers)
            {
                if (r.name != "muzzle_flash")
                    r.renderer.enabled = true;
            }



        }
        // Moves the weapon toward hipPosition by curVect/aimSpeed per second. Once the remaining
        // distance is shorter than one frame's step, it snaps to hipPosition so that it does not
        // overshoot.
        if (Mathf.Abs(Vector3.Distance(transform.localPosition, hipPosition)) >= curVect.magnitude / aimSpeed * Time.deltaTime)
            transform.localPosition = transform.localPosition + curVect / aimSpeed * Time.deltaTime;
        else
            transform.localPosition = hipPosition;

        // The increase is per frame while firing, not per second.
        if (isFiring)
            triggerTime += inaccuracyIncreaseOverTime;

        // Clamps the maximum first and the minimum second, so if baseInaccuracy exceeds
        // maximumInaccuracy, the base value wins.
        if (triggerTime >= maximumInaccuracy)
            triggerTime = maximumInaccuracy;
        if (triggerTime <= baseInaccuracy)
            triggerTime = baseInaccuracy;

        // Firing counts as stopped once the next scheduled shot time has been reached.
        if (nextFireTime <= Time.time)
            isFiring = false;
    }
    /// <summary>
    /// Waits one second, then shows the win object and silences all four music objects.
    /// </summary>
    public virtual IEnumerator Winer()
    {

        yield return new WaitForSeconds(1);
        Win.SetActive(true);
        bg_Music.active = false;
        bg_Music1.active = false;
        Stage_bg_Music.active = false;
        Stage_bg_Music1.active = false;
    }

    public virtual void fireSniper()
    {

        // The empty click plays only at exactly zero rounds. Reloading or an empty magazine blocks
        // the shot.
        if ((reloading || bulletsLeft <= 0))
        {
            if (bulletsLeft == 0)
                StartCoroutine(OutOfAmmo());

            return;
        }
        else
        {

            // If the last schedule is more than one fireRate old, it restarts one frame back so
            // that a stale time cannot fire a burst. For example, with fireRate 0.1, Time.time 5.0
            // and deltaTime 0.25, nextFireTime becomes 4.75. The loop then fires at 4.75, 4.85 and
            // 4.95: three shots in one frame.
            if (Time.time - fireRate > nextFireTime)
                nextFireTime = Time.time - Time.deltaTime;

            while (nextFireTime < Time.time)
            {
                StartCoroutine(fireOneBullet());
                nextFireTime += fireRate;
                if (PlayerPrefs.GetInt("ON") == 0)
                {

                    audio.PlayOneShot(soundFire);
                }
            }
        }
    }

    /// <summary>
    /// Spends one round and records the rounds used in bulletUsed for the win branch in Update. It
    /// flashes the spark for 0.01 s, then raycasts straight along the main camera's forward
    /// direction up to range. It alerts nearby enemies, spawns impact effects, and may start the
    /// radio sequence after the shot is resolved.
    /// </summary>
    public virtual IEnumerator fireOneBullet()
    {

        //for bulllet left

        bulletsLeft = bulletsLeft - 1;
        total_bullets.text = "" + bulletsLeft;
        bulletUsed = bulletsPerMag - bulletsLeft;




        //animation
        weaponAnim.animation.Play("SniperFireAnim");

        spark.active = true;

        yield return new WaitForSeconds(0.01f);
        if (spark.active)
            spark.active = false;




        Vector3 shotDirection = mainCamera.transform.TransformDirection(new Vector3(UnityEngine.Random.Range(-0.05f, 0.05f) * triggerTime / 3, UnityEngine.Random.Range(-0.05f, 0.05f) * triggerTime / 3, 1));

        RaycastHit hit = new RaycastHit();
        Vector3 playerPosition = transform.parent.position;
        bool radioDue = false;
        if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, range))
        {
            Vector3 position = hit.point;

            Quaternion bulletRotation = Quaternion.FromToRotation(Vector3.up, hit.normal);


            // Assumes enemy[j] is the object named "Enemy" + (j + 1), so the array order must
            // match the scene names.
            for (var j = 0; j < enemy.Length; j++)
            {
                hitPoint = Vector3.Distance(hit.point, enemy[j].transform.position);
                Debug.Log("hitPoint" + hitPoint);
                if (hitPoint < bullet_distance)

                {
                    GameObject.Find("Enemy" + (j + 1)).SendMessage("callRotate", SendMessageOptions.DontRequireReceiver);

                    // The radio sequence plays at most once per level: the first near shot with
                    // sound on clears instruction.
                    if (instruction == true && PlayerPrefs.GetInt("ON") == 0)
                    {
                        instruction = false;
                        radioDue = true;
                    }
                }
            }
            // Untagged and Wall impacts are parented to the hit object so they move with it. Blood
            // impacts below are not parented.
            if (hit.transform.tag == "Untagged")
            {

                GameObject impactGO = (GameObject)Instantiate(untagged, position, bulletRotation);
                impactGO.transform.parent = hit.transform;
            }


            if (hit.transform.tag == "Wall")
            {

                GameObject impactGO = (GameObject)Instantiate(Concrete, position, bulletRotation);
                impactGO.transform.parent = hit.transform;
            }



            GameObject hitedObject = null;
            // Iterates over enemy.Length but reads Etag[i], so a tag match on index i sends
            // "hitCount" to the object named "Enemy" + (i + 1).
            for (var i = 0; i < enemy.Length; i++)
            {
                if (hit.transform.tag == Etag[i])
                {
                    hitedObject = enemy[i];
                    Debug.Log("hitedObject" + hitedObject);
                    GameObject.Find("Enemy" + (i + 1)).SendMessage("hitCount", SendMessageOptions.DontRequireReceiver);

                    GameObject bloodImpact = (GameObject)Instantiate(Blood, position, bulletRotation);
                }

            }

            if (hitedObject != null)
            {
                for (var frndshoot = 0; frndshoot < enemy.Length; frndshoot++)
                {
                    frndDistance = Vector3.Distance(hitedObject.transform.position, enemy[frndshoot].transform.position);

                    Debug.Log("frndDistance" + frndDistance);
                    if (frndDistance < frndrange)
                    {
                        GameObject.Find("Enemy" + (frndshoot + 1)).SendMessage("callRotate", SendMessageOptions.DontRequireReceiver);
                        Debug.Log("found");
                    }


                }
            }




        }

        //the radio call, after the shot is resolved
        if (radioDue)
        {
            // Changes the music in steps: the stage track starts at once, the second background
            // track at 2 s, the first radio clip and the second stage track at 5 s, and the second
            // radio clip at 12 s.
            bg_Music.active = false;
            Stage_bg_Music.active = true;
            yield return new WaitForSeconds(2);
            bg_Music1.active = true;
            yield return new WaitForSeconds(3);
            audio.PlayOneShot(wireless);
            Stage_bg_Music1.active = true;
            yield return new WaitForSeconds(7);
            audio.PlayOneShot(wireless1);
        }
    }




    /// <summary>
    /// The playing flag drops calls that arrive while a click is pending or cooling down. Each
    /// click therefore takes 0.4 s: a 0.2 s delay, the sound, and a 0.2 s hold.
    /// </summary>
    public virtual IEnumerator OutOfAmmo()
    {
        if (reloading || playing)
            yield break;
        playing = true;
        yield return new WaitForSeconds(0.2f);
        if (PlayerPrefs.GetInt("ON") == 0) audio.PlayOneShot(soundEmpty);
        yield return new WaitForSeconds(0.2f);
        playing = false;
    }

    /// <summary>
    /// Refills the magazine at once. reloading is set and cleared within the same call, so it is
    /// never seen as true between frames.
    /// </summary>
    public virtual void Reload()
    {
        if (reloading)
            return;
        reloading = true;
        bulletsLeft = bulletsPerMag;
        reloading = false;
    }

    /// <summary>
    /// Freezes the timer and stores whole seconds, truncated: for example, 73.8 s is saved as 73.
    /// </summary>
    public virtual void stopTimer()
    {

        timeCounter = false;
        PlayerPrefs.SetInt("duration", ((int)(timer)));
    }

 
}
