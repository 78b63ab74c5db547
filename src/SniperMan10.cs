/*
 * Runs a scoped sniper weapon for one stage. Update reads mouse and touch input, moves the weapon
 * back to hip position, and checks for the win condition once six kills are counted in the static
 * killing10. fireSniper limits shots to one per fireRate interval and starts a fireOneBullet
 * coroutine for each shot. That coroutine raycasts from the main camera, places hit effects, and
 * alerts enemies near the hit by sending them messages. Game state and statistics are stored in
 * PlayerPrefs. The PlayerPrefs key "ON" gates sound: 0 plays audio and 1 mutes it.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using System.Collections;

[Serializable]
public class SniperMan10 : MonoBehaviour
{
	public FireMode Mode;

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

	public int damage;

	public int bulletsPerMag;

	public int reloadTime;

	public float drawTime;

	private int bulletsLeft;

	public float fireRate;

	public float range;

	public float force;

	private float baseInaccuracy;

	public float inaccuracyIncreaseOverTime;

	public float inaccuracyDecreaseOverTime;

	private float maximumInaccuracy;

	private float triggerTime;

	public float baseInaccuracyAIM;

	public float baseInaccuracyHIP;

	public float maxInaccuracyHIP;

	public float maxInaccuracyAIM;

	public Vector3 hipPosition;

	public Vector3 aimPosition;

	private bool aiming;

	private Vector3 curVect;

	public float aimSpeed;

	public float scopeTime;

	private bool inScope;

	public float zoomSpeed;

	public int FOV;

	public GUISkin mySkin;

	private int m_LastFrameShot;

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

	private float adjustMaxCroshairSize;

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
	/// Etag[j] pairs with enemy[j] and with the scene object named "Enemy" + (j + 1), so the three
	/// must stay in the same order. The enemy array can have no more entries than Etag has.
	/// </summary>
	public string[] Etag;

	private float frndDistance;

	public float frndrange;

	public GUIText total_bullets;

	public GameObject Win;

	[NonSerialized]
	public static object bulletUsed;

	private object madic_kit;

	[NonSerialized]
	public static int killing10;

	public float timer;

	public bool timeCounter;

	public GUITexture sit_stand;

	public Texture2D[] sit_stand_Selectors;

	public bool sit;

	public GameObject wall;

	/// <summary>
	/// A hit point that lands closer than this many units to an enemy counts as a near miss and
	/// makes that enemy turn.
	/// </summary>
	public float bullet_distance;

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
	public static bool zeroBullet;

	/// <summary>
	/// These are only the defaults for a new component. Values set in the inspector override them.
	/// </summary>
	public SniperMan10()
	{
		Mode = FireMode.auto;
		damage = 50;
		bulletsPerMag = 50;
		reloadTime = 2;
		drawTime = 1f;
		fireRate = 0.1f;
		range = 1000;
		force = 500;
		inaccuracyIncreaseOverTime = 0.01f;
		inaccuracyDecreaseOverTime = 0.5f;
		triggerTime = 0.01f;
		baseInaccuracyAIM = 0.005f;
		baseInaccuracyHIP = 1.5f;
		maxInaccuracyHIP = 5f;
		maxInaccuracyAIM = 1f;
		aimSpeed = 0.25f;
		zoomSpeed = 0.5f;
		FOV = 40;
		m_LastFrameShot = -1;
		adjustMaxCroshairSize = 6f;
		Etag = new string[7] { "Enemy1", "Enemy2", "Enemy3", "Enemy4", "Enemy5", "Enemy6", "Enemy7" };
		frndrange = 100;
		timeCounter = true;
		bullet_distance = 5;
	}

	[NonSerialized]
	public static int life = 3;

	/// <summary>
	/// Resets the static counters and the flags for standing pose, music and instructions so that
	/// each stage starts fresh. The static fields outlive scene loads, so this reset is required.
	/// PlayerPrefs "bulletUsed" and "killed" are zeroed for the same reason.
	/// </summary>
	public virtual void Start()
	{
		zeroBullet = false;
		killing10 = 0;
		sit = false;
		GameObject.Find("FPS Player Mobile").SendMessage("stand_Rot", SendMessageOptions.DontRequireReceiver);
		Ebullet.tag = "EnemyBullet";
		instruction = true;
		bg_Music.active = true;
		bg_Music1.active = false;
		Stage_bg_Music.active = false;
		Stage_bg_Music1.active = false;
		if (PlayerPrefs.GetInt("ON") == 0)
		{
			audio.Play();
		}
		else if (PlayerPrefs.GetInt("ON") == 1)
		{
			audio.Stop();
		}
		PlayerPrefs.SetInt("bulletUsed", 0);
		PlayerPrefs.SetInt("killed", 0);
		weaponCamera = GameObject.FindWithTag("WeaponCamera");
		mainCamera = GameObject.FindWithTag("MainCamera");
		player = GameObject.FindWithTag("Player");
		score = 0;
		bulletsLeft = bulletsPerMag;
		// Concatenating with string.Empty turns the int into the ammo label text.
		total_bullets.text = string.Empty + bulletsLeft;
		aiming = false;
		life = 3;
	}

	public virtual void Update()
	{
		// Clamps a negative count back to 0. zeroBullet stays true once set, until Start runs
		// again.
		if (bulletsLeft <= 0)
		{
			bulletsLeft = 0;
			zeroBullet = true;
		}
		if (timeCounter)
		{
			timer += Time.deltaTime;
		}
		madic_kit = PlayerPrefs.GetInt("kitUsed");
		// Once six or more kills are counted, the stage ends. The code saves the statistics, stops
		// the timer, flags EnemyFire as game over, and starts Winer. It also unlocks level 10 but
		// never lowers a higher unlock.
		if (killing10 >= 6)
		{
			PlayerPrefs.SetInt("bulletUsed", RuntimeServices.UnboxInt32(bulletUsed));
			PlayerPrefs.SetInt("kitUsed", RuntimeServices.UnboxInt32(madic_kit));
			stopTimer();
			EnemyFire.is_game_over = true;
			Debug.Log("EnemyFire" + EnemyFire.is_game_over);
			StartCoroutine(Winer());
			PlayerPrefs.SetInt("counterStrike", 10);
			if (PlayerPrefs.GetInt("unlocked") < 10)
			{
				PlayerPrefs.SetInt("unlocked", 10);
			}
		}
		if (Input.GetButtonDown("Fire"))
		{
			fireSniper();
		}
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
					// Toggles between sitting and standing. Each pose snaps the player to fixed
					// world coordinates and swaps the button texture: index 0 is stand and index 1
					// is sit. It also retags Ebullet, to "Bullet" while sitting and "EnemyBullet"
					// while standing.
					if (sit_stand.HitTest(touch.position))
					{
						if (sit)
						{
							sit = false;
							sit_stand.texture = sit_stand_Selectors[0];
							Vector3 position = player.transform.position;
							position.x = 161.8f;
							player.transform.position = position;
							Vector3 position2 = player.transform.position;
							position2.y = 376.89f;
							player.transform.position = position2;
							Vector3 position3 = player.transform.position;
							position3.z = -485f;
							player.transform.position = position3;
							GameObject.Find("FPS Player Mobile").SendMessage("stand_Rot", SendMessageOptions.DontRequireReceiver);
							Ebullet.tag = "EnemyBullet";
						}
						else
						{
							sit = true;
							sit_stand.texture = sit_stand_Selectors[1];
							Ebullet.tag = "Bullet";
							Vector3 position4 = player.transform.position;
							position4.x = 163f;
							player.transform.position = position4;
							Vector3 position5 = player.transform.position;
							position5.y = 375.29f;
							player.transform.position = position5;
							Vector3 position6 = player.transform.position;
							position6.z = -486.5f;
							player.transform.position = position6;
							GameObject.Find("FPS Player Mobile").SendMessage("sitRot", SendMessageOptions.DontRequireReceiver);
						}
					}
				}
			}
		}
		// A held button calls fireSniper every frame. The fireRate check inside it limits how many
		// shots this produces.
		if (Input.GetButton("Fire") && Mode == FireMode.auto)
		{
			fireSniper();
			if (bulletsLeft > 0)
			{
				isFiring = true;
			}
		}
		// Clearing aiming sends the weapon back to hip. curVect records the full offset to travel,
		// and every child renderer except the muzzle flash is shown again.
		if (aiming)
		{
			aiming = false;
			inScope = false;
			curVect = hipPosition - base.transform.localPosition;
			Component[] componentsInChildren = GetComponentsInChildren(typeof(Renderer));
			foreach (Component component in componentsInChildren)
			{
				if (component.name != "muzzle_flash")
				{
					component.renderer.enabled = true;
				}
			}
		}
		// Snaps to hip when the distance left is smaller than one frame's step. Otherwise it moves
		// one step. Example: with an offset of 0.5, aimSpeed 0.25 and a deltaTime of 0.02, the
		// step is 0.5 / 0.25 * 0.02 = 0.04 units.
		if (!(Mathf.Abs(Vector3.Distance(base.transform.localPosition, hipPosition)) >= curVect.magnitude / aimSpeed * Time.deltaTime))
		{
			base.transform.localPosition = hipPosition;
		}
		else
		{
			base.transform.localPosition += curVect / aimSpeed * Time.deltaTime;
		}
		if (isFiring)
		{
			triggerTime += inaccuracyIncreaseOverTime;
		}
		// triggerTime is clamped to the upper bound first and the lower bound second, so the lower
		// bound wins if the two cross.
		if (!(triggerTime < maximumInaccuracy))
		{
			triggerTime = maximumInaccuracy;
		}
		if (!(triggerTime > baseInaccuracy))
		{
			triggerTime = baseInaccuracy;
		}
		if (!(nextFireTime <= Time.time))
		{
			isFiring = false;
		}
	}

	/// <summary>
	/// Waits one second after the win so the last shot plays out, then shows the Win object and
	/// silences all four music objects.
	/// </summary>
	public virtual IEnumerator Winer()
	{
		yield return new WaitForSeconds(1f);
		Win.active = true;
		bg_Music.active = false;
		bg_Music1.active = false;
		Stage_bg_Music.active = false;
		Stage_bg_Music1.active = false;
	}

	/// <summary>
	/// While reloading, or with an empty magazine, no shot is fired. The empty click plays only
	/// when the count is exactly 0.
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
			// If more than fireRate has passed since nextFireTime, the value is reset to just
			// before now so one shot fires at once. Example: with fireRate 0.1, nextFireTime 5.0
			// and a time of 5.3, 5.2 > 5.0, so nextFireTime becomes 5.3 minus deltaTime.
			if (!(Time.time - fireRate <= nextFireTime))
			{
				nextFireTime = Time.time - Time.deltaTime;
			}
			// Each pass pushes nextFireTime fireRate past the current time, so the loop runs at
			// most once per call.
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
	}

	/// <summary>
	/// Spends the ammo, shows the spark for 0.01 seconds, and then resolves the hit. On the first
	/// near miss, while instructions are pending and sound is on, it plays a radio sequence.
	/// </summary>
	public virtual IEnumerator fireOneBullet()
	{
		bool radioDue = false;
		bulletsLeft--;
		total_bullets.text = string.Empty + bulletsLeft;
		bulletUsed = bulletsPerMag - bulletsLeft;
		weaponAnim.animation.Play("SniperFireAnim");
		spark.active = true;
		yield return new WaitForSeconds(0.01f);
		if (spark.active)
		{
			spark.active = false;
		}
		Vector3 direction = mainCamera.transform.TransformDirection(new Vector3(UnityEngine.Random.Range(-0.05f, 0.05f) * triggerTime / 3f, UnityEngine.Random.Range(-0.05f, 0.05f) * triggerTime / 3f, 1f));
		RaycastHit hit = default(RaycastHit);
		Vector3 startPoint = base.transform.parent.position;
		// The ray starts at the main camera and follows its forward axis up to range.
		if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, range))
		{
			Vector3 point = hit.point;
			Quaternion hitRotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
			Debug.DrawLine(startPoint, point, Color.red);
			// Every enemy whose position lies within bullet_distance of the hit point gets
			// callRotate, whether or not it was the target. Only the first such event sets
			// radioDue, because instruction is then cleared.
			for (int i = 0; i < enemy.Length; i++)
			{
				hitPoint = Vector3.Distance(hit.point, enemy[i].transform.position);
				Debug.Log("hitPoint" + hitPoint);
				if (hitPoint < bullet_distance)
				{
					GameObject.Find("Enemy" + (i + 1)).SendMessage("callRotate", SendMessageOptions.DontRequireReceiver);
					if (instruction && PlayerPrefs.GetInt("ON") == 0)
					{
						instruction = false;
						radioDue = true;
					}
				}
			}
			// Decals are parented to the object that was hit so they move with it.
			if (hit.transform.tag == "Untagged")
			{
				GameObject untaggedHole = UnityEngine.Object.Instantiate(untagged, point, hitRotation) as GameObject;
				untaggedHole.transform.parent = hit.transform;
			}
			if (hit.transform.tag == "Wall")
			{
				GameObject concreteHole = UnityEngine.Object.Instantiate(Concrete, point, hitRotation) as GameObject;
				concreteHole.transform.parent = hit.transform;
			}
			GameObject hitedObject = null;
			// Finds the enemy whose tag matches the hit object. It tells that enemy it was hit and
			// spawns blood at the impact.
			for (int j = 0; j < enemy.Length; j++)
			{
				if (!(hit.transform.tag == Etag[j]))
				{
					continue;
				}
				hitedObject = enemy[j];
				Debug.Log("hitedObject" + hitedObject);
				GameObject.Find("Enemy" + (j + 1)).SendMessage("hitCount", SendMessageOptions.DontRequireReceiver);
				UnityEngine.Object.Instantiate(Blood, point, hitRotation);
			}
			// Alerts every enemy within frndrange of the enemy that was hit. The hit enemy itself
			// is at distance 0, so it also receives callRotate.
			if (hitedObject != null)
			{
				for (int j = 0; j < enemy.Length; j++)
				{
					frndDistance = Vector3.Distance(hitedObject.transform.position, enemy[j].transform.position);
					Debug.Log("frndDistance" + frndDistance);
					if (!(frndDistance >= frndrange))
					{
						GameObject.Find("Enemy" + (j + 1)).SendMessage("callRotate", SendMessageOptions.DontRequireReceiver);
						Debug.Log("found");
					}
				}
			}
		}
		// The radio sequence switches the stage music and then spaces out the wireless clips. The
		// clips play at 5 seconds and 15 seconds after the sequence starts.
		if (radioDue)
		{
			bg_Music.active = false;
			Stage_bg_Music.active = true;
			yield return new WaitForSeconds(2f);
			bg_Music1.active = true;
			yield return new WaitForSeconds(3f);
			audio.PlayOneShot(wireless);
			Stage_bg_Music1.active = true;
			yield return new WaitForSeconds(10f);
			audio.PlayOneShot(wireless1);
		}
	}

	/// <summary>
	/// The playing flag stops overlapping empty clicks when fire is held. Each click takes 0.4
	/// seconds.
	/// </summary>
	public virtual IEnumerator OutOfAmmo()
	{
		if (!reloading && !playing)
		{
			playing = true;
			yield return new WaitForSeconds(0.2f);
			if (PlayerPrefs.GetInt("ON") == 0) audio.PlayOneShot(soundEmpty);
			yield return new WaitForSeconds(0.2f);
			playing = false;
		}
	}

	/// <summary>
	/// Refills the magazine at once. The reloading flag is set and cleared within the same call.
	/// </summary>
	public virtual void Reload()
	{
		if (!reloading)
		{
			reloading = true;
			bulletsLeft = bulletsPerMag;
			reloading = false;
		}
	}

	/// <summary>
	/// Stores the elapsed seconds truncated to an int, so a timer of 12.8 is saved as 12.
	/// </summary>
	public virtual void stopTimer()
	{
		timeCounter = false;
		PlayerPrefs.SetInt("duration", (int)timer);
	}

	public virtual void Main()
	{
	}
}
