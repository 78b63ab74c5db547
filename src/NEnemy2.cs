/*
 * Drives an enemy that patrols between two waypoints, waiting five seconds at each. After
 * callRotate it stops patrolling and keeps turning toward the Player-tagged target with firing
 * enabled. Rotate also stores how squarely the enemy faces the target. shootFire uses that value
 * to spawn lazer_Pref only when the enemy is nearly aligned, and at most once per fireRate
 * seconds. hitCount flags death, and the next Update records the kill, stops the turning, disables
 * EnemyFire and plays the death clip once. The static done2 flag is shared by all instances,
 * cleared in Start, and blocks hitCount once set.
 */
using System;
using UnityEngine;

[Serializable]
public class NEnemy2 : MonoBehaviour
{
	public GameObject lazer_Pref;

	/// <summary>
	/// The minimum number of seconds between shots; shootFire moves nextShot forward by this
	/// amount.
	/// </summary>
	public float fireRate;

	/// <summary>
	/// The Time.time before which shootFire will not fire.
	/// </summary>
	public float nextShot;

	public Transform target;

	public float moveSpeed;

	public float rotationSpeed;

	public Transform ME;

	public object getIntial;

	public float speed;

	private Vector3 dir;

	private float direction;

	public bool hit;

	public bool fire;

	public bool die;

	public bool once;

	public GameObject hurdle;

	public bool ready;

	public GameObject point1;

	public GameObject point2;

	public GUITexture healthbar;

	/// <summary>
	/// Static and shared by every NEnemy2: after one dies, hitCount on the others is ignored until
	/// some Start clears it.
	/// </summary>
	[NonSerialized]
	public static bool done2;

	public int dieCounter;

	private float timer;

	public NEnemy2()
	{
		fireRate = 0.5f;
		nextShot = 0.01f;
		moveSpeed = 2f;
		rotationSpeed = 1f;
		speed = 10f;
	}

	static NEnemy2()
	{
	}

	public virtual void Awake()
	{
		ME = transform;
	}

	public virtual void Start()
	{
		// Needs an object tagged Player; with none, player is null and reading its transform
		// throws.
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		target = player.transform;
		getIntial = ME.rotation;
		ready = true;
		die = false;
		dieCounter = 0;
		done2 = false;
	}

	public virtual void Update()
	{
		if (!hit && !die)
		{
			move();
		}
		// once is cleared at the end of this block, so the kill is counted and the death clip
		// started only once.
		if (once && die)
		{
			getData();
			// Stops every repeating Rotate scheduled by callRotate, including duplicates.
			CancelInvoke("Rotate");
			((EnemyFire)GameObject.Find("Enemy2").GetComponent(typeof(EnemyFire))).enabled = false;
			animation.wrapMode = WrapMode.Once;
			animation.Play("Take 001");
			animation["Take 001"].speed = 0.6f;
			once = false;
			done2 = true;
		}
	}

	/// <summary>
	/// Walks toward point1 while ready is true and toward point2 while it is false. At each end the
	/// shared timer counts up, and after 5 seconds ready flips. While it waits, Idle overrides the
	/// walk clip started at the top.
	/// </summary>
	public virtual void move()
	{
		animation.wrapMode = WrapMode.Loop;
		animation.Play("RelaxedWalk");
		animation["RelaxedWalk"].speed = 0.6f;
		if (ready)
		{
			// Heading toward point1 sets point2 to yaw 88, so the walk to point2 faces 88.
			point2.transform.eulerAngles = new Vector3(0f, 88f, 0f);
			ME.rotation = point1.transform.rotation;
			transform.position = Vector3.MoveTowards(transform.position, point1.transform.position, moveSpeed * Time.deltaTime);
		}
		if (transform.position == point1.transform.position)
		{
			animation.Play("Idle");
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
			animation["RelaxedWalk"].speed = 0.6f;
			ME.rotation = point2.transform.rotation;
			transform.position = Vector3.MoveTowards(transform.position, point2.transform.position, moveSpeed * Time.deltaTime);
		}
		// Waiting here with ready false, the enemy copies point2's rotation, which this sets to
		// yaw 180. It also sets point1 to yaw 265, which becomes the heading of the next walk to
		// point1.
		if (transform.position == point2.transform.position)
		{
			animation.Play("Idle");
			point1.transform.eulerAngles = new Vector3(0f, 265f, 0f);
			point2.transform.eulerAngles = new Vector3(0f, 180f, 0f);
			timer += Time.deltaTime;
			if (!(timer < 5f))
			{
				ready = true;
				timer = 0f;
			}
		}
	}

	/// <summary>
	/// Slerp uses t = rotationSpeed * Time.deltaTime. With rotationSpeed 1 and a 0.02 s frame, each
	/// call closes 2% of the remaining angle. The alignment value is refreshed even after death.
	/// </summary>
	public virtual void Rotate()
	{
		if (!die)
		{
			ME.rotation = Quaternion.Slerp(ME.rotation, Quaternion.LookRotation(target.position - ME.position), rotationSpeed * Time.deltaTime);
		}
		dir = (target.position - transform.position).normalized;
		// Both vectors have unit length, so direction is the cosine of the angle between the
		// enemy's facing and the target: 1 when it faces the target exactly.
		direction = Vector3.Dot(dir, transform.forward);
		animation.Play("StandingFire", PlayMode.StopAll);
		animation["StandingFire"].speed = 0.5f;
		((EnemyFire)gameObject.GetComponent(typeof(EnemyFire))).enabled = true;
	}

	public virtual void shootFire()
	{
		// Fires only when direction lies in [0.9999, 1], which is within about 0.8 degrees of the
		// target, and when nextShot has passed.
		if (!(this.direction < 0.9999f) && !(this.direction > 1f) && !(Time.time < nextShot))
		{
			UnityEngine.Object.Instantiate(lazer_Pref, new Vector3(transform.position.x, transform.position.y, transform.position.z), Quaternion.identity);
			// Example: a shot at Time.time 10 with fireRate 0.5 blocks the next shot until 10.5.
			nextShot = Time.time + fireRate;
		}
	}

	public virtual void callRotate()
	{
		hit = true;
		// Each passing call adds another repeating Rotate; dead or dying enemies get none.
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
		// Only flags the death; the next Update acts on it.
		if (!done2)
		{
			die = true;
			once = true;
		}
	}

	/// <summary>
	/// Increments the kill counter chosen by scene name and copies the total into PlayerPrefs
	/// "killed"; unlisted scenes record nothing.
	/// </summary>
	public virtual void getData()
	{
		string loadedLevelName = Application.loadedLevelName;
		Debug.Log("name" + loadedLevelName);
		if (loadedLevelName == "counterStrike11")
		{
			NSniperMan.killingN1++;
			Debug.Log("killings" + NSniperMan.killingN1);
			PlayerPrefs.SetInt("killed", NSniperMan.killingN1);
			Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
		}
		else if (loadedLevelName == "counterStrike12")
		{
			NSniperMan2.killingN2++;
			Debug.Log("killings" + NSniperMan2.killingN2);
			PlayerPrefs.SetInt("killed", NSniperMan2.killingN2);
			Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
		}
		else if (loadedLevelName == "counterStrike13")
		{
			NSniperMan3.killingN3++;
			Debug.Log("killings" + NSniperMan3.killingN3);
			PlayerPrefs.SetInt("killed", NSniperMan3.killingN3);
			Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
		}
		else if (loadedLevelName == "counterStrike14")
		{
			NSniperMan4.killingN4++;
			Debug.Log("killings" + NSniperMan4.killingN4);
			PlayerPrefs.SetInt("killed", NSniperMan4.killingN4);
			Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
		}
		else if (loadedLevelName == "counterStrike15")
		{
			NSniperMan5.killingN5++;
			Debug.Log("killings" + NSniperMan5.killingN5);
			PlayerPrefs.SetInt("killed", NSniperMan5.killingN5);
			Debug.Log("killed" + PlayerPrefs.GetInt("killed"));
		}
	}

	public virtual void Main()
	{
	}
}
