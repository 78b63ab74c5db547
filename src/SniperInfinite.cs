/*
 * Runs a sniper weapon in a shooting level. Each frame it reads fire and sit/stand input, paces
 * shots, and tracks ammo, the play timer and level completion. Update sends fire input to
 * fireSniper, which uses nextFireTime to decide whether to start a fireOneBullet coroutine. That
 * coroutine spends a bullet, raycasts from the main camera, leaves impact marks and alerts enemies
 * through SendMessage to objects named "Enemy" plus an index. Start must run first, because it
 * looks up the player and camera objects and resets the static fields that other scripts share.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class SniperInfinite : MonoBehaviour
{
	/// <summary>
	/// In auto mode, holding Fire calls fireSniper on every frame, in addition to the call made on
	/// the press frame.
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

	[NonSerialized]
	public static int life = 3;

	/// <summary>
	/// Starting ammo. Reload refills to this value, and bulletUsed is measured against it.
	/// </summary>
	public int bulletsPerMag = 50;

	public int reloadTime = 2;

	public float drawTime = 1;

	private int bulletsLeft;

	public float fireRate = 0.1f;

	public float range = 1000;

	public float force = 500;

	private float baseInaccuracy;

	public float inaccuracyIncreaseOverTime = 0.01f;

	public float inaccuracyDecreaseOverTime = 0.5f;

	private float maximumInaccuracy;

	/// <summary>
	/// Grows while firing and is clamped between baseInaccuracy and maximumInaccuracy in Update.
	/// </summary>
	private float triggerTime = 0.05f;

	public float baseInaccuracyAIM = 0.005f;

	public float baseInaccuracyHIP = 1.5f;

	public float maxInaccuracyHIP = 5;

	public float maxInaccuracyAIM = 1f;

	public Vector3 hipPosition;

	public Vector3 aimPosition;

	private bool aiming;

	/// <summary>
	/// Offset from the current local position to hipPosition, captured when aiming is cleared;
	/// Update walks the weapon along it.
	/// </summary>
	private Vector3 curVect;

	public float aimSpeed = 0.25f;

	public float scopeTime = 0;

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
	/// Index j here pairs with enemy[j] and with the object named "Enemy" plus (j + 1), so this
	/// array must be at least as long as enemy.
	/// </summary>
	public string[] Etag = new string[7]
	{
		"Enemy1",
		"Enemy2",
		"Enemy3",
		"Enemy4",
		"Enemy5",
		"Enemy6",
		"Enemy7"
	};

	private float frndDistance;

	/// <summary>
	/// Radius around a hit enemy within which the other enemies are told to callRotate.
	/// </summary>
	public float frndrange = 100;

	public GUIText total_bullets;

	public GameObject Win;

	[NonSerialized]
	public static object bulletUsed;

	private object madic_kit;

	[NonSerialized]
	public static int killingI;

	public float timer;

	public bool timeCounter = true;

	public GUITexture sit_stand;

	public Texture2D[] sit_stand_Selectors;

	public bool sit;

	public GameObject wall;

	/// <summary>
	/// Radius around the impact point within which enemies are alerted, even on a miss.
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
	public static bool zeroBullet;

	public virtual void Start()
	{
		// Statics keep their values across scene loads, so they are reset here.
		zeroBullet = false;
		sit = false;
		// Starts the player standing, which matches sit = false and the "EnemyBullet" tag.
		GameObject.Find("FPS Player Mobile").SendMessage("stand_Rot", SendMessageOptions.DontRequireReceiver);
		Ebullet.tag = "EnemyBullet";
		instruction = true;
		bg_Music.active = true;
		bg_Music1.active = false;
		Stage_bg_Music.active = false;
		Stage_bg_Music1.active = false;
		// The "ON" pref gates all audio: 0 plays and 1 stops. Any other value leaves the source
		// unchanged.
		if (PlayerPrefs.GetInt("ON") == 0)
		{
			audio.Play();
		}
		else if (PlayerPrefs.GetInt("ON") == 1)
		{
			audio.Stop();
		}
		// Clears the persisted counters for the new round.
		PlayerPrefs.SetInt("bulletUsed", 0);
		PlayerPrefs.SetInt("killed", 0);
		weaponCamera = GameObject.FindWithTag("WeaponCamera");
		mainCamera = GameObject.FindWithTag("MainCamera");
		player = GameObject.FindWithTag("Player");
		score = 0;
		bulletsLeft = bulletsPerMag;
		aiming = false;
		life = 3;
	}

	public virtual void Update()
	{
		// Clamps ammo at zero and raises the shared zeroBullet flag.
		if (bulletsLeft <= 0)
		{
			bulletsLeft = 0;
			zeroBullet = true;
		}
		if (timeCounter)
		{
			timer += Time.deltaTime;
		}
		if (Application.platform == RuntimePlatform.WindowsPlayer && Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("MainMenu");
		}
		madic_kit = PlayerPrefs.GetInt("kitUsed");
		// Requires all seven enemy flags. Update keeps reaching this check every frame until the
		// scene change takes effect.
		if (Inf_Enemy1.Idone1 && Inf_Enemy2.Idone2 && Inf_Enemy3.Idone3 && Inf_Enemy4.Idone4 && Inf_Enemy5.Idone5 && Inf_Enemy6.Idone6 && Inf_Enemy7.Idone7)
		{
			PlayerPrefs.SetInt("Infinite", 1);
			Debug.Log(PlayerPrefs.GetInt("Infinite"));
			Application.LoadLevel("counterStrike16");
		}
		// On the press frame, GetButtonDown and GetButton are both true, so auto mode calls
		// fireSniper twice. The second call fires nothing because the first call has moved
		// nextFireTime past Time.time.
		if (Input.GetButtonDown("Fire"))
		{
			fireSniper();
		}
		if (Input.touchCount > 0)
		{
			Touch[] touches = Input.touches;
			for (int touchIndex = 0; touchIndex < touches.Length; touchIndex++)
			{
				// Only the Began phase counts, so a held touch fires once and never repeats.
				if (touches[touchIndex].phase == TouchPhase.Began)
				{
					if (fire.HitTest(touches[touchIndex].position))
					{
						fireSniper();
					}
					if (sit_stand.HitTest(touches[touchIndex].position))
					{
						// Toggles between two fixed world positions and swaps the Ebullet tag
						// along with the button texture.
						if (sit)
						{
							sit = false;
							sit_stand.texture = sit_stand_Selectors[0];
							Vector3 standPosition = player.transform.position;
							standPosition.x = 161.8f;
							player.transform.position = standPosition;
							standPosition = player.transform.position;
							standPosition.y = 376.89f;
							player.transform.position = standPosition;
							standPosition = player.transform.position;
							standPosition.z = -485f;
							player.transform.position = standPosition;
							GameObject.Find("FPS Player Mobile").SendMessage("stand_Rot", SendMessageOptions.DontRequireReceiver);
							Ebullet.tag = "EnemyBullet";
						}
						else
						{
							sit = true;
							sit_stand.texture = sit_stand_Selectors[1];
							Ebullet.tag = "Bullet";
							Vector3 sitPosition = player.transform.position;
							sitPosition.x = 163f;
							player.transform.position = sitPosition;
							sitPosition = player.transform.position;
							sitPosition.y = 375.29f;
							player.transform.position = sitPosition;
							sitPosition = player.transform.position;
							sitPosition.z = -486.5f;
							player.transform.position = sitPosition;
							GameObject.Find("FPS Player Mobile").SendMessage("sitRot", SendMessageOptions.DontRequireReceiver);
						}
					}
				}
			}
		}
		if (Input.GetButton("Fire") && Mode == FireMode.auto)
		{
			fireSniper();
			if (bulletsLeft > 0)
			{
				isFiring = true;
			}
		}
		// Clearing aiming returns the weapon toward the hip and re-shows every child renderer
		// except the one named muzzle_flash.
		if (aiming)
		{
			aiming = false;
			inScope = false;
			curVect = hipPosition - base.transform.localPosition;
			Component[] renderers = GetComponentsInChildren(typeof(Renderer));
			for (int rendererIndex = 0; rendererIndex < renderers.Length; rendererIndex++)
			{
				Renderer r = (Renderer)renderers[rendererIndex];
				if (r.name != "muzzle_flash")
				{
					r.renderer.enabled = true;
				}
			}
		}
		// Snaps to the hip once the remaining distance is less than one frame's step. Example: a
		// curVect length of 0.5, aimSpeed 0.25 and deltaTime 0.02 give a step of 0.04.
		if (!(Mathf.Abs(Vector3.Distance(base.transform.localPosition, hipPosition)) >= curVect.magnitude / aimSpeed * Time.deltaTime))
		{
			base.transform.localPosition = hipPosition;
		}
		else
		{
			base.transform.localPosition = base.transform.localPosition + curVect / aimSpeed * Time.deltaTime;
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
		// isFiring drops as soon as the next shot time lies in the future.
		if (!(nextFireTime <= Time.time))
		{
			isFiring = false;
		}
	}

	/// <summary>
	/// Must be started as a coroutine. After one second it shows the win object and silences all
	/// four music objects.
	/// </summary>
	public virtual IEnumerator Winer()
	{
		yield return new WaitForSeconds(1);
		Win.active = true;
		bg_Music.active = false;
		bg_Music1.active = false;
		Stage_bg_Music.active = false;
		Stage_bg_Music1.active = false;
	}

	public virtual void fireSniper()
	{
		if (!reloading && bulletsLeft > 0)
		{
			// After an idle gap longer than fireRate, this backdates nextFireTime by one frame so
			// that exactly one shot fires. Example: Time.time is 10, fireRate is 0.1, nextFireTime
			// is 5 and deltaTime is 0.02, so nextFireTime becomes 9.98, one shot fires, and
			// nextFireTime becomes 10.1.
			if (!(Time.time - fireRate <= nextFireTime))
			{
				nextFireTime = Time.time - Time.deltaTime;
			}
			// The body sets nextFireTime to at least Time.time, so the loop runs at most once per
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
			// Only an empty magazine plays the empty sound; a call made while reloading with ammo
			// left does nothing.
			StartCoroutine(OutOfAmmo());
		}
	}

	public virtual IEnumerator fireOneBullet()
	{
		// Ammo is spent before the delay, so overlapping coroutines each count their own bullet.
		bulletsLeft--;
		bulletUsed = bulletsPerMag - bulletsLeft;
		weaponAnim.animation.Play("SniperFireAnim");
		spark.active = true;
		yield return new WaitForSeconds(0.01f);
		if (spark.active)
		{
			spark.active = false;
		}
		RaycastHit hit = default(RaycastHit);
		Vector3 point = default(Vector3);
		Quaternion rotation = default(Quaternion);
		bool radioDue = false;
		// The ray starts at the main camera and follows its forward direction, so the shot goes
		// where the view points.
		if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, range))
		{
			point = hit.point;
			rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
			// Alerts every enemy near the impact point. The first alert while instruction is true
			// and sound is on queues the radio sequence, and it happens only once per round.
			for (int i = 0; i < enemy.Length; i++)
			{
				hitPoint = Vector3.Distance(hit.point, enemy[i].transform.position);
				if (!(hitPoint >= bullet_distance))
				{
					GameObject.Find("Enemy" + (i + 1)).SendMessage("callRotate", SendMessageOptions.DontRequireReceiver);
					if (instruction && PlayerPrefs.GetInt("ON") == 0)
					{
						instruction = false;
						radioDue = true;
					}
				}
			}
			if (hit.transform.tag == "Untagged")
			{
				GameObject untaggedMark = (GameObject)UnityEngine.Object.Instantiate(untagged, point, rotation);
				untaggedMark.transform.parent = hit.transform;
			}
			if (hit.transform.tag == "Wall")
			{
				GameObject wallMark = (GameObject)UnityEngine.Object.Instantiate(Concrete, point, rotation);
				wallMark.transform.parent = hit.transform;
			}
		}
		GameObject hitEnemy = null;
		// A missed raycast leaves hit at its default, so transform is null and no enemy is hit.
		if (hit.transform != null)
		{
			for (int j = 0; j < enemy.Length; j++)
			{
				if (hit.transform.tag == Etag[j])
				{
					hitEnemy = enemy[j];
					GameObject.Find("Enemy" + (j + 1)).SendMessage("hitCount", SendMessageOptions.DontRequireReceiver);
					UnityEngine.Object.Instantiate(Blood, point, rotation);
				}
			}
		}
		// Alerts every enemy within frndrange of the hit enemy, including the hit enemy itself at
		// distance zero.
		if (hitEnemy != null)
		{
			for (int k = 0; k < enemy.Length; k++)
			{
				frndDistance = Vector3.Distance(hitEnemy.transform.position, enemy[k].transform.position);
				if (!(frndDistance >= frndrange))
				{
					GameObject.Find("Enemy" + (k + 1)).SendMessage("callRotate", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		// Radio sequence: after 2 s the music starts, after 3 more seconds wireless plays, and
		// after 5 more seconds wireless1 plays.
		if (radioDue)
		{
			yield return new WaitForSeconds(2);
			bg_Music1.active = true;
			yield return new WaitForSeconds(3);
			audio.PlayOneShot(wireless);
			yield return new WaitForSeconds(5);
			audio.PlayOneShot(wireless1);
		}
	}

	public virtual IEnumerator OutOfAmmo()
	{
		// playing blocks overlapping empty clicks for about 0.4 seconds.
		if (!reloading && !playing)
		{
			playing = true;
			yield return new WaitForSeconds(0.2f);
			if (PlayerPrefs.GetInt("ON") == 0) audio.PlayOneShot(soundEmpty);
			yield return new WaitForSeconds(0.2f);
			playing = false;
		}
	}

	public virtual void Reload()
	{
		if (!reloading)
		{
			// The refill is instant, and the flag is cleared before the method returns.
			reloading = true;
			bulletsLeft = bulletsPerMag;
			reloading = false;
		}
	}

	public virtual void stopTimer()
	{
		timeCounter = false;
		// Stores whole seconds only, truncated; for example, 83.7 is stored as 83.
		PlayerPrefs.SetInt("duration", (int)timer);
	}

	public virtual void Main()
	{
	}
}
