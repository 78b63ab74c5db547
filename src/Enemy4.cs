/*
 * Runs one enemy that patrols between two waypoint objects and idles five seconds at each until
 * callRotate alerts it. It then turns toward the Player-tagged object every 0.01 s, plays a
 * standing fire clip and enables its EnemyFire component. hitCount sets die and once; the next
 * Update counts a kill for the current level, disables EnemyFire, stops the turn loop and plays
 * the death clip once. The static done4 flag is shared by every Enemy4 and makes later hits do
 * nothing after the first death.
 */
using System;
using UnityEngine;

[Serializable]
public class Enemy4 : MonoBehaviour
{
    public Transform target;
    public float moveSpeed = 2;
    public float rotationSpeed = 1;
    public Transform ME;
    public object getIntial;
    public float speed = 10;
    Vector3 dir;
    float direction;
    public bool hit;
    public bool fire;
    public bool die;
    public bool once;
    public bool ready;
    public GameObject point1;
    public GameObject point2;
    /// <summary>
    /// Static, so all Enemy4 instances share it: each Start resets it, the first handled death sets
    /// it, and after that hitCount ignores every Enemy4 hit.
    /// </summary>
    [NonSerialized]
    public static bool done4;
    public int dieCounter;
    /// <summary>
    /// Seconds spent idling at a waypoint; both waits share it, and it is reset to 0 when a wait
    /// ends.
    /// </summary>
    float timer;

    public virtual void Awake()
    {
        ME = transform;
    }

    public virtual void Start()
    {
        var sphereObj = GameObject.FindGameObjectWithTag("Player");
        target = sphereObj.transform;
        getIntial = ME.rotation;
        ready = true;
        die = false;
        dieCounter = 0;
        done4 = false;
    }

    public virtual void Update()
    {
        if (!hit && !die)
        {
            move();
        }
        // Runs once per death because once is cleared below, while die stays true to keep move
        // from running.
        if (once && die)
        {
            getData();
            ((EnemyFire) (GameObject.Find("Enemy4").GetComponent(typeof(EnemyFire)))).enabled = false;
            // Stops the repeating Rotate started by callRotate; the EnemyFire disabled just above
            // is found by the object name Enemy4 rather than taken from this object.
            CancelInvoke("Rotate");
            animation.wrapMode = WrapMode.Once;
            animation.Play("Take 001");
            animation["Take 001"].speed = 0.6f;
            once = false;
            done4 = true;
        }
    }

    /// <summary>
    /// Walks to point1, idles five seconds, walks to point2 and idles five seconds. The walk clip
    /// runs at 0.5 and is started only inside the leg blocks, so at a waypoint Idle is the last
    /// clip requested each frame.
    /// </summary>
    public virtual void move()
    {
        animation.wrapMode = WrapMode.Loop;
        if (ready)
        {
            animation.Play("RelaxedWalk");
            animation["RelaxedWalk"].speed = 0.5f;
            ME.rotation = point1.transform.rotation;
            transform.position = Vector3.MoveTowards(transform.position, point1.transform.position, (moveSpeed * Time.deltaTime));
        }
        // MoveTowards stops exactly on the target once the gap is below one step, so this becomes
        // true on arrival; with a moveSpeed of 2 at 60 fps, each step is about 0.033 units.
        if (transform.position == point1.transform.position)
        {
            animation.Play("Idle");
            timer += Time.deltaTime;
            if (timer >= 5)
            {
                ready = false;
                timer = 0;
            }
        }
        if (!ready)
        {
            animation.Play("RelaxedWalk");
            animation["RelaxedWalk"].speed = 0.5f;
            ME.rotation = point2.transform.rotation;
            transform.position = Vector3.MoveTowards(transform.position, point2.transform.position, (moveSpeed * Time.deltaTime));
        }
        // While the enemy waits here, point1's yaw is set to 240 degrees, and ME copies that
        // rotation on the walk back.
        if (transform.position == point2.transform.position)
        {
            point1.transform.eulerAngles = new Vector3(0, 240, 0);
            animation.Play("Idle");
            timer += Time.deltaTime;
            if (timer >= 5)
            {
                ready = true;
                timer = 0;
            }
        }
    }

    /// <summary>
    /// Runs about every 0.01 s after callRotate. It turns by a fraction rotationSpeed * deltaTime
    /// of the remaining angle, about 1.7 percent with a rotationSpeed of 1 and a deltaTime of
    /// 0.0167, and enables this object's EnemyFire.
    /// </summary>
    public virtual void Rotate()
    {
        if (!die)
        {
            ME.rotation = Quaternion.Slerp(ME.rotation, Quaternion.LookRotation(target.position - ME.position), (rotationSpeed * Time.deltaTime));
        }
        dir = (target.position - transform.position).normalized;
        // This is the dot of two unit vectors: 1 when facing the target, 0 when it is side-on and
        // -1 when it is behind.
        direction = Vector3.Dot(dir, transform.forward);
        animation.Play("StandingFire");
        animation["StandingFire"].speed = 0.5f;
        ((EnemyFire) (gameObject.GetComponent(typeof(EnemyFire)))).enabled = true;
    }

    public virtual void callRotate()
    {
        // Set even when no loop is started, so a dying or dead enemy also stays out of move.
        hit = true;
        if (!(die) && !(once))
        {
            InvokeRepeating("Rotate", 0.010f, 0.010f);
        }
    }

    public virtual void hitCount()
    {
        Debug.Log("RECEIVE");
        if (!(done4))
        {
            die = true;
            once = true;
        }
    }

    public virtual void getData()
    {
        var level = Application.loadedLevelName;
        Debug.Log("name" + level);
        if (level == "counterStrike1")
        {
            Sniper.killing1++;
            Debug.Log("killings" + Sniper.killing1);
            // Every level writes the shared key killed, so it holds the count of whichever level
            // scored last.
            PlayerPrefs.SetInt("killed", Sniper.killing1);
            Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
        }
        else if (level == "counterStrike2")
        {
            SniperMan2.killing2++;
            Debug.Log("killings" + SniperMan2.killing2);
            PlayerPrefs.SetInt("killed", SniperMan2.killing2);
            Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
        }
        else if (level == "counterStrike3")
        {
            SniperMan3.killing3++;
            Debug.Log("killings" + SniperMan3.killing3);
            PlayerPrefs.SetInt("killed", SniperMan3.killing3);
            Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
        }
        else if (level == "counterStrike4")
        {
            SniperMan4.killing4++;
            Debug.Log("killings" + SniperMan4.killing4);
            PlayerPrefs.SetInt("killed", SniperMan4.killing4);
            Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
        }
        else if (level == "counterStrike5")
        {
            SniperMan5.killing5++;
            Debug.Log("killings" + SniperMan5.killing5);
            PlayerPrefs.SetInt("killed", SniperMan5.killing5);
            Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
        }
        else if (level == "counterStrike6")
        {
            SniperMan6.killing6++;
            Debug.Log("killings" + SniperMan6.killing6);
            PlayerPrefs.SetInt("killed", SniperMan6.killing6);
            Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
        }
        else if (level == "counterStrike7")
        {
            SniperMan7.killing7++;
            Debug.Log("killings" + SniperMan7.killing7);
            PlayerPrefs.SetInt("killed", SniperMan7.killing7);
            Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
        }
        else if (level == "counterStrike8")
        {
            SniperMan8.killing8++;
            Debug.Log("killings" + SniperMan8.killing8);
            PlayerPrefs.SetInt("killed", SniperMan8.killing8);
            Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
        }
        else if (level == "counterStrike9")
        {
            SniperMan9.killing9++;
            Debug.Log("killings" + SniperMan9.killing9);
            PlayerPrefs.SetInt("killed", SniperMan9.killing9);
            Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
        }
        else if (level == "counterStrike10")
        {
            SniperMan10.killing10++;
            Debug.Log("killings" + SniperMan10.killing10);
            PlayerPrefs.SetInt("killed", SniperMan10.killing10);
            Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
        }
    }

    public virtual void Main()
    {
    }
}
