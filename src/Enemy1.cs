/*
 * Controls one enemy that patrols between two points until shot, then fires at the player, and
 * plays a death animation when killed. Update moves the enemy only while hit and die are both
 * false. callRotate starts a repeating Rotate that turns on firing and head tracking. hitCount
 * raises die and once, and the next Update then runs the death sequence a single time and adds the
 * kill to the current level's counter. The static done1 blocks further kills until some instance's
 * Start clears it.
 */
using UnityEngine;

[System.Serializable]
public class Enemy1 : MonoBehaviour
{
    public Transform target;
    public float moveSpeed = 2;
    public float rotationSpeed = 1;
    public Transform ME;
    public object getIntial;
    public float speed = 10;
    private Vector3 dir;
    private float direction;
    /// <summary>
    /// hit stops the patrol, die marks the enemy as dead, and once marks a death still waiting for
    /// Update to process it.
    /// </summary>
    public bool hit = false;
    public bool die = false;
    public bool once = false;
    /// <summary>
    /// When true the enemy heads for point1; when false it heads for point2.
    /// </summary>
    public bool ready = false;
    public GameObject point1;
    public GameObject point2;
    [System.NonSerialized]
    public static bool done1 = false;
    public int dieCounter = 0;
    /// <summary>
    /// Counts seconds spent idling at a patrol point; it resets to 0 after 5.
    /// </summary>
    private float timer;

    public virtual void Awake()
    {
        ME = transform;
    }

    public virtual void Start()
    {
        GameObject go = GameObject.FindGameObjectWithTag("Player");
        target = go.transform;
        getIntial = ME.rotation;
        ready = true;
        die = false;
        dieCounter = 0;
        // Resetting the shared flag here re-enables kills for all enemies whenever any one of them
        // starts.
        done1 = false;
    }

    public virtual void Update()
    {
        if (!hit && !die)
            move();
        // Runs only in the first frame after hitCount, because once is cleared at the end of this
        // block.
        if (once == true && die == true)
        {
            getData();
            ((EnemyFire)GameObject.Find("Enemy1").GetComponent(typeof(EnemyFire))).enabled = false;
            ((HeadLookController)GameObject.Find("Enemy1").GetComponent(typeof(HeadLookController))).enabled = false;
            // Stops the repeating Rotate so it cannot restart the firing animation over the death
            // clip.
            CancelInvoke("Rotate");
            // ClampForever holds the death clip on its last frame instead of looping it.
            animation.wrapMode = WrapMode.ClampForever;
            animation.Play("Take 001");
            animation["Take 001"].speed = 0.6f;
            once = false;
            done1 = true;
        }
    }

    public virtual void move()
    {
        
        // The walk clip starts every frame; a later Play call in the same frame, such as Idle at a
        // patrol point, replaces it.
        animation.wrapMode = WrapMode.PingPong;
        animation.Play("RelaxedWalk");
        animation["RelaxedWalk"].speed = 0.6f;
        if (ready == true)
        {
            ME.rotation = point1.transform.rotation;
            transform.position = Vector3.MoveTowards(transform.position, point1.transform.position, moveSpeed * Time.deltaTime);
        }
        // An exact match works because MoveTowards lands exactly on the target once the remaining
        // gap is smaller than one step.
        if (transform.position == point1.transform.position)
        {
            animation.Play("Idle");
            point2.transform.eulerAngles = new Vector3(0, 65, 0);
            // This waits 5 seconds at the point; at 60 frames per second that is about 300 frames
            // of deltaTime.
            timer += Time.deltaTime;
            if (timer >= 5)
            {
                // Flipping ready lets the block below start walking toward point2 in this same
                // frame.
                ready = false;
                timer = 0;
            }
        }
        if (ready == false)
        {
            animation.Play("RelaxedWalk");
            animation["RelaxedWalk"].speed = 0.6f;
            ME.rotation = point2.transform.rotation;
            transform.position = Vector3.MoveTowards(transform.position, point2.transform.position, moveSpeed * Time.deltaTime);
        }
        if (transform.position == point2.transform.position)
        {
            // Sets point1's heading, which is copied to this enemy's rotation on the walk back.
            point1.transform.eulerAngles = new Vector3(0, 260, 0);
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
    /// Called every 0.01 s by callRotate; head tracking turns on only while the enemy is alive, but
    /// firing turns on either way.
    /// </summary>
    public virtual void Rotate()
    {
        if (!die)
            ((HeadLookController)gameObject.GetComponent(typeof(HeadLookController))).enabled = true;
        ((EnemyFire)gameObject.GetComponent(typeof(EnemyFire))).enabled = true;
        animation.Play("StandingFire");
        animation["StandingFire"].speed = 0.5f;
    }

    public virtual void callRotate()
    {
        hit = true;
        // Once hit, the patrol stops even if these checks skip scheduling Rotate.
        if (!die)
            if (once == false)
                InvokeRepeating("Rotate", 0.01f, 0.01f);
    }

    public virtual void Dest()
    {
        Destroy(gameObject);
    }

    public virtual void hitCount()
    {
        // A second call before Update runs only sets the flags again, so the kill is still counted
        // once.
        if (!done1)
        {
            die = true;
            once = true;
        }
    }

    /// <summary>
    /// Matches the loaded scene name against counterStrike1 through counterStrike10, adds one to
    /// that level's kill counter and saves it under the single key killed. For example, in
    /// counterStrike3 with a count of 2 the counter becomes 3 and killed is set to 3. Any other
    /// scene name changes nothing.
    /// </summary>
    public virtual void getData()
    {
        string level = Application.loadedLevelName;
        Debug.Log("name" + level);
        if (level == "counterStrike1")
        {
            Sniper.killing1 = Sniper.killing1 + 1;
            Debug.Log("killings" + Sniper.killing1);
            PlayerPrefs.SetInt("killed", Sniper.killing1);
            Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
        }
        else if (level == "counterStrike2")
        {
            SniperMan2.killing2 = SniperMan2.killing2 + 1;
            Debug.Log("killings" + SniperMan2.killing2);
            PlayerPrefs.SetInt("killed", SniperMan2.killing2);
            Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
        }
        else if (level == "counterStrike3")
        {
            SniperMan3.killing3 = SniperMan3.killing3 + 1;
            Debug.Log("killings" + SniperMan3.killing3);
            PlayerPrefs.SetInt("killed", SniperMan3.killing3);
            Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
        }
        else if (level == "counterStrike4")
        {
            SniperMan4.killing4 = SniperMan4.killing4 + 1;
            Debug.Log("killings" + SniperMan4.killing4);
            PlayerPrefs.SetInt("killed", SniperMan4.killing4);
            Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
        }
        else if (level == "counterStrike5")
        {
            SniperMan5.killing5 = SniperMan5.killing5 + 1;
            Debug.Log("killings" + SniperMan5.killing5);
            PlayerPrefs.SetInt("killed", SniperMan5.killing5);
            Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
        }
        else if (level == "counterStrike6")
        {
            SniperMan6.killing6 = SniperMan6.killing6 + 1;
            Debug.Log("killings" + SniperMan6.killing6);
            PlayerPrefs.SetInt("killed", SniperMan6.killing6);
            Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
        }
        else if (level == "counterStrike7")
        {
            SniperMan7.killing7 = SniperMan7.killing7 + 1;
            Debug.Log("killings" + SniperMan7.killing7);
            PlayerPrefs.SetInt("killed", SniperMan7.killing7);
            Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
        }
        else if (level == "counterStrike8")
        {
            SniperMan8.killing8 = SniperMan8.killing8 + 1;
            Debug.Log("killings" + SniperMan8.killing8);
            PlayerPrefs.SetInt("killed", SniperMan8.killing8);
            Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
        }
        else if (level == "counterStrike9")
        {
            SniperMan9.killing9 = SniperMan9.killing9 + 1;
            Debug.Log("killings" + SniperMan9.killing9);
            PlayerPrefs.SetInt("killed", SniperMan9.killing9);
            Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
        }
        else if (level == "counterStrike10")
        {
            SniperMan10.killing10 = SniperMan10.killing10 + 1;
            Debug.Log("killings" + SniperMan10.killing10);
            PlayerPrefs.SetInt("killed", SniperMan10.killing10);
            Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
        }
    }
}
