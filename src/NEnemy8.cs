/*
 * Drives one enemy that patrols between two marker objects until it is alerted or killed. Each
 * frame, Update walks the patrol through move() while neither hit nor die is set. callRotate sets
 * hit and starts a repeating Rotate, which turns toward the player, plays a firing clip and
 * enables the EnemyFire component. hitCount marks the death. On the next frame Update then plays
 * the death clip once, stops the firing, and adds a kill to the counter that matches the loaded
 * level. The static done8 flag makes sure only the first hit is counted.
 */
using UnityEngine;

[System.Serializable]
public class NEnemy8 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start from the object tagged "Player", so a scene needs one object with that tag
    /// when this starts.
    /// </summary>
    public Transform target;
    public float moveSpeed = 2;
    public float rotationSpeed = 1;

    public Transform ME;
    public object getIntial;

    public float speed = 10;
    private Vector3 dir;
    private float direction;
    /// <summary>
    /// Set by callRotate and never cleared here, so after the first alert the enemy stops
    /// patrolling for good.
    /// </summary>
    public bool hit;
    public bool fire;


    public bool die ;
    public bool once;
    public bool ready;
    public GameObject point1;
    public GameObject point2;
    public GUITexture healthbar;


    [System.NonSerialized]
    public static bool done8;

    public int dieCounter;

    /// <summary>
    /// Counts the seconds spent idling at either patrol point, and is reset to zero each time the
    /// leg changes.
    /// </summary>
    private float timer = 0.0f;
    
    
	
	public void Awake ()
	{
		ME = transform;
	}
    public void Start()
    {
        GameObject targetObject = GameObject.FindGameObjectWithTag("Player");
        target = targetObject.transform;
        getIntial = ME.rotation;

        ready = true;
        die = false;
        dieCounter = 0;
        // Cleared here so that a reloaded scene can register this death again.
        done8 = false;
    }

    public void Update()
    {

        if (!hit && !die)
            move();

        // once is cleared at the end of this block, so the death steps run a single time however
        // long die stays true.
        if (once && die)
        {
            getData();
             
            // Stops the InvokeRepeating that callRotate started, so Rotate no longer forces the
            // firing clip over the death clip.
            CancelInvoke("Rotate");

            ((EnemyFire)GameObject.Find("Enemy8").GetComponent(typeof(EnemyFire))).enabled = false;
           

            // Plays the death clip a single time at 0.6 speed, replacing the looping walk setting
            // made in move().
            animation.wrapMode = WrapMode.Once;
            animation.Play("Take 001");
            animation["Take 001"].speed = 0.6f;
            once = false;

            done8 = true;
            

        }
    }

    public void move()
    {
        animation.wrapMode = WrapMode.Loop;
        animation.Play("RelaxedWalk");
        animation["RelaxedWalk"].speed = 0.6f;

        // ready picks the leg: true walks toward point1, false walks toward point2.
        if (ready)
        {
            point2.transform.eulerAngles = new Vector3(0, 265, 0);
            ME.rotation = point1.transform.rotation;
            transform.position = Vector3.MoveTowards(transform.position, point1.transform.position, moveSpeed * Time.deltaTime);
        }


        // MoveTowards lands exactly on the target once the remaining distance is shorter than one
        // step, so this equality is reached on arrival.
        if (transform.position == point1.transform.position)
        {

            point1.transform.eulerAngles = new Vector3(0, 85, 0);
            animation.Play("Idle");  

            timer += Time.deltaTime;

            
            // Waits three seconds of idle time, about 180 frames at 60 fps, before it switches to
            // the other leg.
            if (!(timer < 3))
            {
                
                ready = false;
                timer = 0;
            }
        }
        if (!ready)
        {
            animation.Play("RelaxedWalk");
            animation["RelaxedWalk"].speed = 0.6f;
            ME.rotation = point2.transform.rotation;
            transform.position = Vector3.MoveTowards(transform.position, point2.transform.position, moveSpeed * Time.deltaTime);
        }
        if (transform.position == point2.transform.position)
        {
            
            animation.Play("Idle");

      
           
           point1.transform.eulerAngles = new Vector3(0, 85, 0);
           point2.transform.eulerAngles = new Vector3(0, 90, 0);

            timer += Time.deltaTime;
            if (!(timer < 3))
            {
                ready = true;
                timer = 0;
            }  
            
        }
    }

    /// <summary>
    /// Runs every 0.01 s once callRotate starts it. It turns toward the player at rotationSpeed per
    /// second, but only while alive.
    /// </summary>
    public void Rotate()
    {
        if (!die)
            ME.rotation = Quaternion.Slerp(ME.rotation,
            Quaternion.LookRotation(target.position - ME.position), rotationSpeed * Time.deltaTime);
        dir = (target.position - transform.position).normalized;
        direction = Vector3.Dot(dir, transform.forward);
        animation.Play("StandingFire", PlayMode.StopAll);
        animation["StandingFire"].speed = 0.5f;
        ((EnemyFire)gameObject.GetComponent(typeof(EnemyFire))).enabled = true;

    }

    public void callRotate()
    {
        hit = true;
        // Starts only while alive and not yet dying. Each qualifying call adds another repeating
        // invocation.
        if (!die && !once)
            InvokeRepeating("Rotate", 0.01f, 0.01f);

    }

    /// <summary>
    /// Only flags the death. Update performs it on the next frame, so the kill is counted outside
    /// the shooter's raycast.
    /// </summary>
    public void hitCount()
    {

        Debug.Log("RECEIVE");
        if (!done8)
        {
            die = true;
            once = true;
        }
     
    }




    /// <summary>
    /// Picks the kill counter by the loaded level's name, increments it, and stores it under
    /// "killed". For any other level name, nothing is counted.
    /// </summary>
    public void getData()
    {
        string name = Application.loadedLevelName;
        Debug.Log("name" + name);
        switch (name)
        {
            
            case "counterStrike11":
                NSniperMan.killingN1++;
                Debug.Log("killings" + NSniperMan.killingN1);
                PlayerPrefs.SetInt("killed", NSniperMan.killingN1);
                Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
                break;

            case "counterStrike12":
                NSniperMan2.killingN2++;
                Debug.Log("killings" + NSniperMan2.killingN2);
                PlayerPrefs.SetInt("killed", NSniperMan2.killingN2);
                Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
                break;

            case "counterStrike13":
                   NSniperMan3.killingN3++;
                Debug.Log("killings" + NSniperMan3.killingN3);
                PlayerPrefs.SetInt("killed", NSniperMan3.killingN3);
                Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
                break;

            case "counterStrike14":
                     NSniperMan4.killingN4++;
                Debug.Log("killings" + NSniperMan4.killingN4);
                PlayerPrefs.SetInt("killed", NSniperMan4.killingN4);
                Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
                break;

            case "counterStrike15":
                       NSniperMan5.killingN5++;
                Debug.Log("killings" + NSniperMan5.killingN5);
                PlayerPrefs.SetInt("killed", NSniperMan5.killingN5);
                Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
                break;

        }
  

    }
}
