/*
 * Runs a sniper weapon for one stage with touch and button input. Each frame, Update handles fire
 * input, toggles a sit/stand posture, eases the weapon toward its hip position and clamps the
 * spread value. fireSniper limits shots to one per fireRate and starts fireOneBullet for each
 * shot. fireOneBullet spends a round, raycasts from the main camera, spawns impact effects by tag
 * and alerts enemies by messaging scene objects named "Enemy" plus an index. Static fields
 * killing8, life, zeroBullet and bulletUsed are shared state; once killing8 reaches 5, Update
 * saves stage stats to PlayerPrefs and starts Winer. Sound plays only when the PlayerPrefs key
 * "ON" is 0.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using System.Collections;
[Serializable]
public class SniperMan8 : MonoBehaviour
{
    /// <summary>
    /// With auto, holding Fire calls fireSniper every frame, and fireSniper's rate gate decides how
    /// many of those calls actually shoot.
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

    /// <summary>
    /// Magazine size, which Start copies into bulletsLeft; bulletUsed is derived from it as
    /// bulletsPerMag minus bulletsLeft, so three shots from 50 give 50 - 47 = 3.
    /// </summary>
    public int bulletsPerMag = 50;

    public int reloadTime = 2;

    public float drawTime = 1f;

    private int bulletsLeft;

    public float fireRate = 0.1f;

    public float range = 1000;

    public float force = 500;

    private float baseInaccuracy;

    public float inaccuracyIncreaseOverTime = 0.01f;

    public float inaccuracyDecreaseOverTime = 0.5f;

    private float maximumInaccuracy;

    /// <summary>
    /// Current spread value: it grows while isFiring and is clamped in Update, first down to
    /// maximumInaccuracy and then up to baseInaccuracy, so the lower bound wins if the two
    /// conflict.
    /// </summary>
    private float triggerTime = 0.05f;

    public float baseInaccuracyAIM = 0.005f;

    public float baseInaccuracyHIP = 1.5f;

    public float maxInaccuracyHIP = 5f;

    public float maxInaccuracyAIM = 1f;

    public Vector3 hipPosition;

    public Vector3 aimPosition;

    private bool aiming;

    /// <summary>
    /// Offset from the weapon's local position to hipPosition, taken when aiming ends; Update moves
    /// the weapon along it at curVect.magnitude / aimSpeed units per second.
    /// </summary>
    private Vector3 curVect;

    public float aimSpeed = 0.25f;

    public float scopeTime;

    private bool inScope;

    public float zoomSpeed = 0.5f;

    public int FOV = 40;

    public GUISkin mySkin;

    private int m_LastFrameShot = -1;

    /// <summary>
    /// Time.time after which the next shot may fire; each shot pushes it fireRate seconds ahead.
    /// </summary>
    private float nextFireTime;

    private bool reloading;

    private bool draw;

    private GameObject weaponCamera;

    private GameObject mainCamera;

    private GameObject player;

    [HideInInspector]
    public bool selected;

    private bool isFiring;

    /// <summary>
    /// Set while an OutOfAmmo sequence runs, so empty clicks cannot overlap.
    /// </summary>
    private bool playing;

    private float adjustMaxCroshairSize = 6f;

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
    /// Slot i pairs three things: the tag Etag[i], the object enemy[i] and the scene object named
    /// "Enemy" + (i + 1).
    /// </summary>
    public string[] Etag = new string[] { "Enemy1", "Enemy2", "Enemy3", "Enemy4", "Enemy5", "Enemy6", "Enemy7" };

    private float frndDistance;

    /// <summary>
    /// Enemies within this distance of a hit enemy are also told to turn; the hit enemy itself is
    /// at distance 0, so it is included.
    /// </summary>
    public float frndrange = 100;

    public GUIText total_bullets;

    public GameObject Win;

    /// <summary>
    /// Holds the rounds fired as a boxed int; Update unboxes it when saving on a win.
    /// </summary>
    [NonSerialized]
    public static object bulletUsed;

    private object madic_kit;

    [NonSerialized]
    public static int killing8;

    public float timer;

    public bool timeCounter = true;

    public GUITexture sit_stand;

    public Texture2D[] sit_stand_Selectors;

    /// <summary>
    /// Also picks the tag given to Ebullet: "Bullet" while sitting and "EnemyBullet" while
    /// standing.
    /// </summary>
    public bool sit;

    public GameObject wall;

    /// <summary>
    /// An impact point closer than this to an enemy's position makes that enemy receive
    /// "callRotate".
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

    [NonSerialized]
    public static int life = 3;

    [NonSerialized]
    public static bool zeroBullet;

    // Use this for initialization
    public virtual void Start()
    {
        // Static fields keep their values between scene loads, so the kill count, life and empty
        // flag are reset here before the stage starts.
        zeroBullet = false;
        killing8 = 0;
        sit = false;
        // The stage starts standing, so the player gets the standing rotation and Ebullet gets the
        // standing tag, matching the sit == false branch in Update.
        GameObject.Find("FPS Player Mobile").SendMessage("stand_Rot", SendMessageOptions.DontRequireReceiver);
        Ebullet.tag = "EnemyBullet";
        instruction = true;

        // Only the first music object starts active; fireOneBullet and Winer switch the others
        // later.
        bg_Music.active = true;
        bg_Music1.active = false;
        Stage_bg_Music.active = false;
        Stage_bg_Music1.active = false;



        // 0 plays the source and 1 stops it; any other value leaves it unchanged.
        if (PlayerPrefs.GetInt("ON") == 0 )
		{
			audio.Play();
        }
		else if ( PlayerPrefs.GetInt("ON") == 1)
		{
			audio.Stop();
		}

        PlayerPrefs.SetInt("bulletUsed", 0);
        PlayerPrefs.SetInt("killed", 0);

        weaponCamera = GameObject.FindWithTag("WeaponCamera");
        mainCamera = GameObject.FindWithTag("MainCamera");
        player = GameObject.FindWithTag("Player");
        score = 0;

        // The magazine starts full and its count is shown at once.
        bulletsLeft = bulletsPerMag;
        total_bullets.text = ((((string.Empty) + (bulletsLeft))));

        aiming = false;
        life = 3;

    }

    // Update is called once per frame
    public virtual void Update()
    {
        // Clamps the round count and raises the shared empty flag at zero or below.
        if (bulletsLeft <= 0)
        {
            bulletsLeft = 0;
            zeroBullet = true;
        }


        if (timeCounter)
        {


            timer = timer + Time.deltaTime;
            Debug.Log((((("timer") + (timer)))));
        }



        // Reads the kit count each frame, so the value saved on a win is current.
        madic_kit = PlayerPrefs.GetInt("kitUsed");
        // Win check. The block keeps running every later frame while the count stays at 5 or more,
        // so the saves and a new Winer coroutine happen again each frame.
        if (killing8 >= 5)
        {

            PlayerPrefs.SetInt("bulletUsed", RuntimeServices.UnboxInt32(bulletUsed));
            PlayerPrefs.SetInt("kitUsed", RuntimeServices.UnboxInt32(madic_kit));
            stopTimer();
            EnemyFire.is_game_over = true;

            Debug.Log((((("EnemyFire") + (EnemyFire.is_game_over)))));

            StartCoroutine(Winer());
            PlayerPrefs.SetInt("counterStrike", 8);
            // The unlocked level is only raised, never lowered, so replaying an earlier stage
            // keeps later unlocks.
            if (PlayerPrefs.GetInt("unlocked") < 8)
                PlayerPrefs.SetInt("unlocked", 8);
        }



        // In auto mode the GetButton block below also calls fireSniper in this frame. The first
        // call sets nextFireTime to Time.time + fireRate, so the second call fires nothing.
        if (Input.GetButtonDown("Fire"))
            fireSniper();

        Touch[] myTouches = Input.touches;


        // Only touches that began this frame count, so a finger resting on a button does not
        // repeat.
        for (int i = 0; i < myTouches.Length; i++)
        {
            if (myTouches[i].phase == TouchPhase.Began)
            {
                if (fire.HitTest(myTouches[i].position))
                    fireSniper();

                if (sit_stand.HitTest(myTouches[i].position))
                {

                    // Each branch moves the player to fixed coordinates for its posture, one axis
                    // at a time, swaps the selector texture (index 0 standing, 1 sitting) and
                    // sends the matching rotation message.
                    if (sit)
                    {
                        sit = false;
                        sit_stand.texture = sit_stand_Selectors[0];

                        float Rx = 161.8f;
                        Vector3 Pos = player.transform.position;
                        float x = Rx;
                        Pos.x = x;
                        player.transform.position = Pos;

                        float Ry = 376.89f;
                        Vector3 Pos1 = player.transform.position;
                        float y = Ry;
                        Pos1.y = y;
                        player.transform.position = Pos1;

                        int Rz = -485;
                        Vector3 Pos2 = player.transform.position;
                        float z = Rz;
                        Pos2.z = z;
                        player.transform.position = Pos2;

                        GameObject.Find("FPS Player Mobile").SendMessage("stand_Rot", SendMessageOptions.DontRequireReceiver);
                        Ebullet.tag = "EnemyBullet";
                    }
                    else
                    {

                        sit = true;
                        sit_stand.texture = sit_stand_Selectors[1];


                        Ebullet.tag = "Bullet";
                        int Rx = 163;
                        Vector3 Pos = player.transform.position;
                        float x = Rx;
                        Pos.x = x;
                        player.transform.position = Pos;

                        float Ry = 375.29f;
                        Vector3 Pos1 = player.transform.position;
                        float y = Ry;
                        Pos1.y = y;
                        player.transform.position = Pos1;

                        float Rz = -486.5f;
                        Vector3 Pos2 = player.transform.position;
                        float z = Rz;
                        Pos2.z = z;
                        player.transform.position = Pos2;

                        GameObject.Find("FPS Player Mobile").SendMessage("sitRot", SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
        }


        if (Input.GetButton("Fire") && Mode == FireMode.auto)
        {
            fireSniper();
            // isFiring is raised only while rounds remain, so the spread does not grow on an empty
            // weapon.
            if (bulletsLeft > 0)
            {
                isFiring = true;
            }
        }



        // Leaving aim mode shows every child renderer again except "muzzle_flash" and captures the
        // path back to the hip.
        if (aiming)
        {
            aiming = false;
            inScope = false;
            curVect = hipPosition - transform.localPosition;
            Component[] components = GetComponentsInChildren(typeof(Renderer));

            foreach (Renderer component in components)
            {
                if (component.name != "muzzle_flash")
                {
                    component.renderer.enabled = true;
                }
            }
        }


        // Move the weapon into hip position
        if (!(Mathf.Abs(Vector3.Distance(transform.localPosition, hipPosition)) >= curVect.magnitude / aimSpeed * Time.deltaTime))
        {
            // Snaps to the hip once the remaining distance is shorter than one frame's step, which
            // stops overshoot. For example, a magnitude of 0.5 with aimSpeed 0.25 and deltaTime
            // 0.02 gives a step of 0.04.
            transform.localPosition = hipPosition;
        }
        else
        {
            transform.localPosition += (curVect / aimSpeed) * Time.deltaTime;
        }


        #region crosshair

        if (isFiring)
        {
            triggerTime += inaccuracyIncreaseOverTime;
        }

        if (!(triggerTime < maximumInaccuracy))
        {
            triggerTime = maximumInaccuracy;
        }

        if (!(triggerTime > baseInaccuracy))
        {
            triggerTime = baseInaccuracy;
        }

        // Clears isFiring while a shot is still cooling down, so spread grows only on frames where
        // isFiring was set after that shot's cooldown ended.
        if (!(nextFireTime <= Time.time))
        {
            isFiring = false;
        }



        #endregion
    }

    /// <summary>
    /// Waits one second, then shows the Win object and switches off all four music objects.
    /// </summary>
    public virtual IEnumerator Winer()
    {
        yield return new WaitForSeconds(1);
        //display Winning prefab
        this.Win.active = true;
        bg_Music.active = false;
        bg_Music1.active = false;
        Stage_bg_Music.active = false;
        Stage_bg_Music1.active = false;
    }





    // Fire weapon
    public virtual void fireSniper()
    {
        // Shoots only when not reloading and rounds remain; otherwise only a count of exactly zero
        // plays the empty click.
        if (!(reloading || bulletsLeft <= 0))
        {
            // If the last shot is older than fireRate, nextFireTime is pulled back to one frame
            // ago. For example, with Time.time 10, fireRate 0.1 and nextFireTime 5, 9.9 > 5 sets
            // it to 10 - deltaTime, so the loop fires once.
            if (!(Time.time - fireRate <= nextFireTime))
            {
                nextFireTime = Time.time - Time.deltaTime;
            }

            // Each pass sets nextFireTime past Time.time, so the loop fires at most one bullet per
            // call.
            while (nextFireTime < Time.time)
            {
                StartCoroutine(fireOneBullet());
                nextFireTime = Time.time + fireRate;
                if (PlayerPrefs.GetInt("ON") == 0)
                {
                    audio.PlayOneShot(soundFire);
                }
            }
        }
        else if (bulletsLeft == 0)
        {
            StartCoroutine(OutOfAmmo());
        }
    }

    // Fire one bullet
    public virtual IEnumerator fireOneBullet()
    {
        // Ammo bookkeeping is done before the first yield, so the count drops on the same frame as
        // the shot.
        bulletsLeft--;
        total_bullets.text = ((((string.Empty) + (bulletsLeft))));
        bulletUsed = bulletsPerMag - bulletsLeft;
        weaponAnim.animation.Play("SniperFireAnim");

        // The spark is shown briefly; the 0.01 s wait lasts at least one frame.
        spark.active = true;
        yield return new WaitForSeconds(0.01f);

        if (spark.active)
        {
            spark.active = false;
        }





        // Bullet trail and raycasting stuff
        Vector3 direction = mainCamera.transform.TransformDirection(new Vector3(UnityEngine.Random.Range(-0.05f, 0.05f) * triggerTime / 3, UnityEngine.Random.Range(-0.05f, 0.05f) * triggerTime / 3, 1));
        // The ray starts at Camera.main's position and follows its forward axis up to range;
        // everything below except the radio sequence needs a hit.
        RaycastHit hit = default(RaycastHit);
        Vector3 parentPosition = transform.parent.position;
        // Delays the radio sequence until after all hit handling, so its long waits do not hold up
        // impacts or alerts.
        bool radioDue = false;

        // Hit something
        if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, range))
        {

            Vector3 hitPOS = hit.point;
            Quaternion rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);


            // Every enemy within bullet_distance of the impact is told to turn. The first such
            // alert while instruction is true and sound is on schedules the radio call once.
            for (int i = 0; i < enemy.Length; i++)
            {
                hitPoint = Vector3.Distance(hit.point, enemy[i].transform.position);
                Debug.Log((((("hitPoint") + (hitPoint)))));
                if (hitPoint < bullet_distance)
                {
                    GameObject.Find((((("Enemy") + ((i + 1)))))).SendMessage("callRotate", SendMessageOptions.DontRequireReceiver);
                    if (instruction == true && PlayerPrefs.GetInt("ON") == 0)
                    {
                        instruction = false;
                        radioDue = true;
                    }
                }
            }



            // Impact effects spawn only for Untagged and Wall; other tags get none here.
            if (hit.transform.tag == "Untagged")
            {
                GameObject impactOBJ = Instantiate(untagged, hitPOS, rotation) as GameObject;
                // Parenting to the hit object makes the decal move with it.
                impactOBJ.transform.parent = hit.transform;
            }
            if (hit.transform.tag == "Wall")
            {
                GameObject impactGO = Instantiate(Concrete, hitPOS, rotation) as GameObject;
                impactGO.transform.parent = hit.transform;
            }



            GameObject hitedObject = null;
            // A tag match marks which enemy was hit; that enemy gets "hitCount" and a blood
            // effect, which is not parented. If several slots match, the last one becomes
            // hitedObject.
            for (int i = 0; i < enemy.Length; i++)
                if (hit.transform.tag == Etag[i])
                {
                    hitedObject = enemy[i];
                    Debug.Log((((("hitedObject") + (hitedObject)))));
                    GameObject.Find((((("Enemy") + ((i + 1)))))).SendMessage("hitCount", SendMessageOptions.DontRequireReceiver);

                    GameObject impactobj = Instantiate(Blood, hitPOS, rotation) as GameObject;
                }
            if (hitedObject != null)
            {
                for (int i = 0; i < (enemy.Length); i++)
                {
                    frndDistance = Vector3.Distance(hitedObject.transform.position, enemy[i].transform.position);
                    Debug.Log((((("frndDistance") + (frndDistance)))));
                    if (!(frndDistance >= frndrange))
                    {
                        GameObject.Find((((("Enemy") + ((i + 1)))))).SendMessage("callRotate", SendMessageOptions.DontRequireReceiver);
                        Debug.Log("found");
                    }
                }
            }
        }

        // Radio call, once the shot is resolved
        if (radioDue)
        {
            // The music is swapped in steps 2, 3 and 10 seconds apart, 15 seconds in all, with the
            // two radio clips played along the way.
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


        yield break;
    }
    /// <summary>
    /// Waits 0.2 s, clicks if sound is on, then blocks repeats for another 0.2 s, so there is at
    /// most one click every 0.4 s.
    /// </summary>
    public virtual IEnumerator OutOfAmmo()
    {
        if (reloading || playing)
        {
            yield break;
        }

        playing = true;




        yield return new WaitForSeconds(0.2f);
        if (PlayerPrefs.GetInt("ON") == 0) audio.PlayOneShot(soundEmpty);
        yield return new WaitForSeconds(0.2f);
        playing = false;
    }

    /// <summary>
    /// Refills the whole magazine at once; the reloading flag is set and cleared within this one
    /// call.
    /// </summary>
    public virtual void Reload()
    {
        if (reloading)
        {
            return;
        }

        reloading = true;
        bulletsLeft = bulletsPerMag;
        reloading = false;
    }




    /// <summary>
    /// The int cast truncates, so a timer of 83.7 seconds is saved as 83.
    /// </summary>
    public virtual void stopTimer()
    {
        timeCounter = false;
        PlayerPrefs.SetInt("duration", (((int)timer)));
    }



    public virtual void Main()
    {
    }
}
