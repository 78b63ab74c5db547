/*
 * Gives one enemy a patrol between two marker objects, a switch to turning toward and
 * crouch-firing at the Player-tagged object after callRotate, and a one-time death animation after
 * hitCount. Update runs move only while hit and die are both clear. It runs the death step once
 * when once and die are set. Start clears the static Idone5 and the death step sets it; because it
 * is static, every instance shares it, and it decides whether hitCount has any effect.
 */
using System;
using UnityEngine;

[Serializable]
public class Inf_Enemy5 : MonoBehaviour
{
    public Transform target;

    public float moveSpeed;

    public float rotationSpeed;

    public Transform ME;

    public object getIntial;

    private Vector3 dir;

    private float direction;

    public bool hit;

    public bool fire;

    public bool die;

    public bool once;

    public bool ready;

    public GameObject point1;

    public GameObject point2;

    [NonSerialized]
    public static bool Idone5;

    public int dieCounter;

    /// <summary>
    /// Idle time at a waypoint; the same counter times both 5-second waits and is zeroed when one
    /// ends.
    /// </summary>
    private float timer;

    public Inf_Enemy5()
    {
        moveSpeed = 2f;
        rotationSpeed = 1f;
    }

    public virtual void Awake()
    {
        ME = transform;
    }

    public virtual void Start()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        target = player.transform;
        Debug.Log("tag" + player.name);
        getIntial = ME.rotation;
        ready = true;
        die = false;
        dieCounter = 0;
        Idone5 = false;
    }

    public virtual void Update()
    {
        if (!hit && !die)
        {
            move();
        }
        if (once && die)
        {
            string level = Application.loadedLevelName;
            if (level == "counterStrike16")
            {
                SniperInfinite.killingI++;
                Debug.Log("killings" + SniperInfinite.killingI);
                PlayerPrefs.SetInt("killed", SniperInfinite.killingI);
                Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
            }
            ((EnemyFire)GameObject.Find("Enemy5").GetComponent(typeof(EnemyFire))).enabled = false;
            CancelInvoke("Rotate");
            animation.wrapMode = WrapMode.Once;
            animation.Play("Take 001");
            animation["Take 001"].speed = 0.6f;
            once = false;
            Idone5 = true;
        }
    }

    public virtual void move()
    {
        animation.wrapMode = WrapMode.Loop;
        // Walking plays at 0.6 speed toward point1; the !ready branch raises it to 0.8 toward
        // point2, and Idle replaces it at either marker.
        animation.Play("RelaxedWalk");
        animation["RelaxedWalk"].speed = 0.6f;
        if (ready)
        {
            ME.rotation = point1.transform.rotation;
            transform.position = Vector3.MoveTowards(transform.position, point1.transform.position, moveSpeed * Time.deltaTime);
        }
        if (transform.position == point1.transform.position)
        {
            animation.Play("Idle");
            // Time.deltaTime accumulates until it reaches 5 seconds, so the enemy pauses about 5
            // seconds at point1 before ready turns false.
            timer += Time.deltaTime;
            if (!(timer < 5f))
            {
                ready = false;
                timer = 0f;
            }
        }
        if (!ready)
        {
            animation.Play("RelaxedWalk");
            animation["RelaxedWalk"].speed = 0.8f;
            ME.rotation = point2.transform.rotation;
            transform.position = Vector3.MoveTowards(transform.position, point2.transform.position, moveSpeed * Time.deltaTime);
        }
        if (transform.position == point2.transform.position)
        {
            // Sets point1's yaw to 240 degrees while at point2; the enemy takes that rotation on
            // its next walk to point1.
            point1.transform.eulerAngles = new Vector3(0f, 240f, 0f);
            animation.Play("Idle");
            timer += Time.deltaTime;
            if (!(timer < 5f))
            {
                ready = true;
                timer = 0f;
            }
        }
    }

    public virtual void Rotate()
    {
        if (!die)
        {
            // Each call moves rotationSpeed × Time.deltaTime of the way toward facing the player,
            // so repeated calls ease the turn rather than snap; once die is set, the turn stops.
            ME.rotation = Quaternion.Slerp(ME.rotation, Quaternion.LookRotation(target.position - ME.position), rotationSpeed * Time.deltaTime);
        }
        dir = (target.position - transform.position).normalized;
        // direction is the cosine between facing and the player: 1 when aimed straight at it, 0 at
        // a right angle.
        direction = Vector3.Dot(dir, transform.forward);
        animation.Play("CrouchFire");
        animation["CrouchFire"].speed = 0.5f;
        ((EnemyFire)gameObject.GetComponent(typeof(EnemyFire))).enabled = true;
    }

    public virtual void callRotate()
    {
        Debug.Log("RECEIVE");
        hit = true;
        if (!die && !once)
        {
            InvokeRepeating("Rotate", 0.01f, 0.01f);
        }
    }

    public virtual void Dest()
    {
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void hitCount()
    {
        Debug.Log("RECEIVE");
        if (!Idone5)
        {
            die = true;
            once = true;
        }
    }

    public virtual void getData()
    {
    }
}
