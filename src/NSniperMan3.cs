/*
 * Runs a sniper weapon for one mobile stage: it reads button and touch input, fires shots as
 * raycasts from the main camera, tracks ammunition, toggles a sit/stand stance and detects the
 * stage win. Update is the per-frame hub: it clamps ammo, advances the timer, checks the static
 * kill count, sends fire and stance touches on, and eases the weapon back toward hipPosition.
 * fireSniper limits shots by fireRate and starts fireOneBullet coroutines, which spend ammo,
 * raycast, spawn impact marks and message enemies looked up by the name "Enemy" plus an index.
 * Start resets the public statics and the PlayerPrefs results that Update and the coroutines later
 * write.
 */
using System;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class NSniperMan3 : MonoBehaviour
{
    /// <summary>
    /// In auto mode a held Fire button calls fireSniper every frame; on the press frame it is also
    /// called from GetButtonDown, but the nextFireTime check lets only one shot through.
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
    /// Starting and refill ammo count; bulletUsed is derived from it, e.g. 50 - 47 bullets left = 3
    /// used.
    /// </summary>
    public int bulletsPerMag = 50;
    public int reloadTime = 2;
    public float drawTime = 1f;
    private int bulletsLeft;
    /// <summary>
    /// Minimum seconds between shots, enforced through nextFireTime in fireSniper.
    /// </summary>
    public float fireRate = 0.1f;
    public float range = 1000f;
    public float force = 500f;
    private float baseInaccuracy;
    public float inaccuracyIncreaseOverTime = 0.01f;
    public float inaccuracyDecreaseOverTime = 0.5f;
    private float maximumInaccuracy;
    /// <summary>
    /// Update raises this while firing, then clamps it to maximumInaccuracy and after that to
    /// baseInaccuracy, so if the bounds cross, the lower bound wins.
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
    /// Offset from the weapon's local position to hipPosition; moving by curVect / aimSpeed per
    /// second covers it in about aimSpeed seconds.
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
    /// Earliest Time.time at which the next shot may fire.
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
    /// Keeps the empty-click coroutine from overlapping itself.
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
    /// Index j here matches enemy[j] and the object named "Enemy" + (j + 1), so the hit loop needs
    /// Etag to be at least as long as enemy.
    /// </summary>
    public string[] Etag = new string[]
    {
        "Enemy1",
        "Enemy2",
        "Enemy3",
        "Enemy4",
        "Enemy5",
        "Enemy6",
        "Enemy7",
        "Enemy8"
    };
    private float frndDistance;
    /// <summary>
    /// Radius around a hit enemy inside which other enemies are also sent callRotate.
    /// </summary>
    public float frndrange = 100f;
    public GUIText total_bullets;
    public GameObject Win;
    [NonSerialized]
    public static object bulletUsed;
    /// <summary>
    /// Refreshed every frame from "kitUsed" and written back when the stage is won.
    /// </summary>
    private object madic_kit;
    [NonSerialized]
    public static int killingN3;
    public float timer;
    public bool timeCounter = true;
    public GUITexture sit_stand;
    public Texture2D[] sit_stand_Selectors;
    public bool sit;
    public GameObject wall;
    /// <summary>
    /// A hit point closer than this to an enemy's position alerts that enemy even when the ray hits
    /// something else.
    /// </summary>
    public float bullet_distance = 5f;
    /// <summary>
    /// Holds a distance, not a point.
    /// </summary>
    private float hitPoint;
    public GameObject Ebullet;
    public AudioClip wireless;
    public AudioClip wireless1;
    /// <summary>
    /// Lets the radio sequence in fireOneBullet start only once, on the first shot that lands near
    /// an enemy while sound is on.
    /// </summary>
    public bool instruction;
    public GameObject bg_Music;
    public GameObject bg_Music1;
    public GameObject Stage_bg_Music;
    public GameObject Stage_bg_Music1;
    [NonSerialized]
    public static bool zeroBullet;
    [NonSerialized]
    public static int life = 3;

    public virtual void Start()
    {
        NSniperMan3.zeroBullet = false;
        NSniperMan3.killingN3 = 0;
        sit = false;
        // Sends the standing rotation so it matches sit = false.
        GameObject.Find("FPS Player Mobile").SendMessage("stand_Rot", SendMessageOptions.DontRequireReceiver);
        // Standing uses the "EnemyBullet" tag; sitting switches it to "Bullet".
        Ebullet.tag = "EnemyBullet";
        instruction = true;
        bg_Music.active = true;
        bg_Music1.active = false;
        Stage_bg_Music.active = false;
        Stage_bg_Music1.active = false;
        // "ON" == 0 means sound on and 1 means off; any other value leaves the audio source as it
        // is.
        if (PlayerPrefs.GetInt("ON") == 0)
        {
            GetComponent<AudioSource>().Play();
        }
        else
        {
            if (PlayerPrefs.GetInt("ON") == 1)
            {
                GetComponent<AudioSource>().Stop();
            }
        }

        // Clears the per-stage results that the win path later writes.
        PlayerPrefs.SetInt("bulletUsed", 0);
        PlayerPrefs.SetInt("killed", 0);
        weaponCamera = GameObject.FindWithTag("WeaponCamera");
        mainCamera = GameObject.FindWithTag("MainCamera");
        player = GameObject.FindWithTag("Player");
        score = 0;
        bulletsLeft = bulletsPerMag;
        total_bullets.text = string.Empty + bulletsLeft;
        aiming = false;
        NSniperMan3.life = 3;
    }

    public virtual void Update()
    {
        // Clamps ammo at zero and raises the shared empty flag.
        if (bulletsLeft <= 0)
        {
            bulletsLeft = 0;
            NSniperMan3.zeroBullet = true;
        }

        if (timeCounter)
        {
            timer += Time.deltaTime;
        }

        madic_kit = PlayerPrefs.GetInt("kitUsed");
        // This block runs on every frame once the count reaches 7, and "unlocked" is only ever
        // raised to 13, never lowered.
        if (NSniperMan3.killingN3 >= 7)
        {
            PlayerPrefs.SetInt("bulletUsed", RuntimeServices.UnboxInt32(NSniperMan3.bulletUsed));
            PlayerPrefs.SetInt("kitUsed", RuntimeServices.UnboxInt32(madic_kit));
            stopTimer();
            EnemyFire.is_game_over = true;
            StartCoroutine(Winer());
            PlayerPrefs.SetInt("counterStrike", 13);
            if (PlayerPrefs.GetInt("unlocked") < 13)
            {
                PlayerPrefs.SetInt("unlocked", 13);
            }
        }

        if (Input.GetButtonDown("Fire"))
        {
            fireSniper();
        }

        // Only touches in the Began phase count, so a resting finger does not refire or toggle
        // stance again.
        if (Input.touchCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    if (fire.HitTest(touch.position))
                    {
                        fireSniper();
                    }

                    // Each stance moves the player to fixed world coordinates. Each axis is set on
                    // a copy and written back, because transform.position returns a Vector3 value.
                    if (sit_stand.HitTest(touch.position))
                    {
                        Vector3 position;
                        if (sit)
                        {
                            sit = false;
                            sit_stand.texture = sit_stand_Selectors[0];
                            position = player.transform.position;
                            position.x = 170.3016f;
                            player.transform.position = position;
                            position = player.transform.position;
                            position.y = 376.89f;
                            player.transform.position = position;
                            position = player.transform.position;
                            position.z = -472.4354f;
                            player.transform.position = position;
                            GameObject.Find("FPS Player Mobile").SendMessage("stand_Rot", SendMessageOptions.DontRequireReceiver);
                            Ebullet.tag = "EnemyBullet";
                        }
                        else
                        {
                            sit = true;
                            sit_stand.texture = sit_stand_Selectors[1];
                            Ebullet.tag = "Bullet";
                            position = player.transform.position;
                            position.x = 171.6f;
                            player.transform.position = position;
                            position = player.transform.position;
                            position.y = 375.396f;
                            player.transform.position = position;
                            position = player.transform.position;
                            position.z = -474f;
                            player.transform.position = position;
                            GameObject.Find("FPS Player Mobile").SendMessage("sitRot", SendMessageOptions.DontRequireReceiver);
                        }
                    }
                }
            }
        }

        // isFiring is set only while ammo remains, so the spread stops growing once the magazine
        // is empty.
        if (Input.GetButton("Fire") && Mode == FireMode.auto)
        {
            fireSniper();
            if (bulletsLeft > 0)
            {
                isFiring = true;
            }
        }

        if (aiming)
        {
            aiming = false;
            inScope = false;
            curVect = hipPosition - transform.localPosition;
            Renderer[] renderers = GetComponentsInChildren<Renderer>();
            foreach (Renderer r in renderers)
            {
                if (r.name != "muzzle_flash")
                {
                    r.GetComponent<Renderer>().enabled = true;
                }
            }
        }

        // Snaps to hipPosition when the remaining distance is smaller than one frame's step, which
        // prevents overshoot. E.g. |curVect| 0.5, aimSpeed 0.25 and deltaTime 0.02 give a 0.04
        // step.
        if (!(Mathf.Abs(Vector3.Distance(transform.localPosition, hipPosition)) >= (curVect.magnitude / aimSpeed) *
            Time.deltaTime))
        {
            transform.localPosition = hipPosition;
        }
        else
        {
            transform.localPosition = transform.localPosition + (curVect / aimSpeed) * Time.deltaTime;
        }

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

        // isFiring is cleared while the weapon is still cooling down.
        if (!(nextFireTime <= Time.time))
        {
            isFiring = false;
        }
    }

    /// <summary>
    /// After one second shows the win object and silences all four music objects.
    /// </summary>
    public virtual System.Collections.IEnumerator Winer()
    {
        yield return new WaitForSeconds(1);
        this.Win.active = true;
        bg_Music.active = false;
        bg_Music1.active = false;
        Stage_bg_Music.active = false;
        Stage_bg_Music1.active = false;
    }

    /// <summary>
    /// While reloading or out of ammo nothing fires; the empty click plays only when exactly zero
    /// bullets are left.
    /// </summary>
    public virtual void fireSniper()
    {
        if (reloading || bulletsLeft <= 0)
        {
            if (bulletsLeft == 0)
            {
                StartCoroutine(OutOfAmmo());
            }
        }
        else
        {
            // If more than fireRate has passed since nextFireTime, it is rewound to one frame ago
            // so the loop fires once. E.g. fireRate 0.1, nextFireTime 5.1, now 5.3: 5.2 > 5.1, so
            // it resets.
            if (!(Time.time - fireRate <= nextFireTime))
            {
                nextFireTime = Time.time - Time.deltaTime;
            }

            // After one pass nextFireTime is Time.time + fireRate, so with a positive fireRate
            // each call fires at most one bullet.
            while (nextFireTime < Time.time)
            {
                StartCoroutine(fireOneBullet());
                nextFireTime = Time.time + fireRate;
                if (PlayerPrefs.GetInt("ON") == 0)
                {
                    GetComponent<AudioSource>().PlayOneShot(soundFire);
                }
            }
        }
    }

    /// <summary>
    /// Ammo and the counter update at once. The raycast runs only after the 0.01 s spark wait, so
    /// it uses the camera pose of that later frame.
    /// </summary>
    public virtual System.Collections.IEnumerator fireOneBullet()
    {
        bulletsLeft--;
        total_bullets.text = string.Empty + bulletsLeft;
        NSniperMan3.bulletUsed = (bulletsPerMag - bulletsLeft);
        weaponAnim.GetComponent<Animation>().Play("SniperFireAnim");
        spark.active = true;
        yield return new WaitForSeconds(0.01f);
        if (spark.active)
        {
            spark.active = false;
        }

        RaycastHit hit = new RaycastHit();
        Vector3 parentPosition = transform.parent.position;
        bool radioDue = false;
        // Casts from the main camera straight forward up to range.
        if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, range))
        {
            Vector3 location = hit.point;
            Quaternion rot = Quaternion.FromToRotation(Vector3.up, hit.normal);
            // Alerts every enemy whose position lies within bullet_distance of the impact point,
            // so near misses count too.
            for (int i = 0; i < enemy.Length; i++)
            {
                hitPoint = Vector3.Distance(hit.point, enemy[i].transform.position);
                if (hitPoint < bullet_distance)
                {
                    GameObject.Find("Enemy" + (i + 1)).SendMessage("callRotate",
                        SendMessageOptions.DontRequireReceiver);
                    if (instruction == true && PlayerPrefs.GetInt("ON") == 0)
                    {
                        instruction = false;
                        radioDue = true;
                    }
                }
            }

            if (hit.transform.tag == "Untagged")
            {
                // Marks are parented to the hit object so they move with it.
                GameObject untaggedMark = (GameObject) Instantiate(untagged, location, rot);
                untaggedMark.transform.parent = hit.transform;
            }

            if (hit.transform.tag == "Wall")
            {
                GameObject concrete_mark = (GameObject) Instantiate(Concrete, location, rot);
                concrete_mark.transform.parent = hit.transform;
            }

            GameObject hitedObject = null;
            // Tag j maps to enemy[j]. The matched enemy is sent hitCount and gets a blood mark at
            // the impact point.
            for (int j = 0; j < enemy.Length; j++)
            {
                if (hit.transform.tag == Etag[j])
                {
                    hitedObject = enemy[j];
                    Debug.Log("hitedObject" + hitedObject);
                    GameObject.Find("Enemy" + (j + 1)).SendMessage("hitCount", SendMessageOptions.DontRequireReceiver);
                    GameObject blood_mark = (GameObject) Instantiate(Blood, location, rot);
                }
            }

            if (hitedObject != null)
            {
                // The hit enemy is itself within frndrange (distance 0, if frndrange is positive),
                // so it also gets callRotate.
                for (int j = 0; j < enemy.Length; j++)
                {
                    frndDistance = Vector3.Distance(hitedObject.transform.position, enemy[j].transform.position);
                    if (frndDistance < frndrange)
                    {
                        GameObject.Find("Enemy" + (j + 1)).SendMessage("callRotate", SendMessageOptions.DontRequireReceiver);
                    }
                }
            }
        }

        // The radio sequence switches stage music layers and plays two radio clips over about 15
        // seconds.
        if (radioDue)
        {
            bg_Music.active = false;
            Stage_bg_Music.active = true;
            yield return new WaitForSeconds(2);
            bg_Music1.active = true;
            yield return new WaitForSeconds(3);
            GetComponent<AudioSource>().PlayOneShot(wireless);
            Stage_bg_Music1.active = true;
            yield return new WaitForSeconds(10);
            GetComponent<AudioSource>().PlayOneShot(wireless1);
        }
    }

    /// <summary>
    /// Plays the empty click after 0.2 s and blocks a repeat for another 0.2 s, so clicks come at
    /// most every 0.4 s.
    /// </summary>
    public virtual System.Collections.IEnumerator OutOfAmmo()
    {
        if (reloading || playing)
        {
            yield break;
        }

        playing = true;
        yield return new WaitForSeconds(0.2f);
        if (PlayerPrefs.GetInt("ON") == 0) GetComponent<AudioSource>().PlayOneShot(soundEmpty);
        yield return new WaitForSeconds(0.2f);
        playing = false;
    }

    /// <summary>
    /// Refills the magazine in one step; reloading is cleared again before the method returns.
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
    /// Freezes the timer and stores whole seconds, truncated, e.g. 83.7 becomes 83.
    /// </summary>
    public virtual void stopTimer()
    {
        timeCounter = false;
        PlayerPrefs.SetInt("duration", (int) timer);
    }

    public virtual void Main()
    {
    }
}
