/*
 * Runs a mobile sniper level. Each frame it reads fire and crouch input, tracks ammo and elapsed
 * time, and returns the weapon to its hip position. Each shot is a camera raycast that spawns hit
 * effects and alerts or damages scene objects named Enemy1, Enemy2 and so on through SendMessage.
 * Start resets the static counters and the level's PlayerPrefs keys. Once killingN2 reaches 7,
 * Update saves the results, stops the timer and starts Winer, which shows the win screen.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class NSniperMan2 : MonoBehaviour
{
	/// <summary>
	/// Reset to 3 in Start; nothing here lowers it.
	/// </summary>
	[NonSerialized()]
	public static int life = 3;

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

	public float drawTime = 1f;

	private int bulletsLeft;

	public float fireRate = 0.1f;

	public float range = 1000f;

	public float force = 500f;

	private float baseInaccuracy;

	public float inaccuracyIncreaseOverTime = 0.01f;

	public float inaccuracyDecreaseOverTime = 0.5f;

	private float maximumInaccuracy;

	private float triggerTime = 0.05f;

	public float baseInaccuracyAIM = 0.005f;

	public float baseInaccuracyHIP = 1.5f;

	public float maxInaccuracyHIP = 5f;

	public float maxInaccuracyAIM = 1f;

	public Vector3 hipPosition;

	public Vector3 aimPosition;

	private bool aiming = false;

	private Vector3 curVect;

	public float aimSpeed = 0.25f;

	public float scopeTime;

	private bool inScope = false;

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

	[HideInInspector()]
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
	/// Index i must match enemy[i] and the scene object named "Enemy" + (i + 1), because
	/// fireOneBullet pairs them by index.
	/// </summary>
	public string[] Etag = new string[] { "Enemy1", "Enemy2", "Enemy3", "Enemy4", "Enemy5", "Enemy6", "Enemy7", "Enemy8" };

	private float frndDistance;

	public float frndrange = 100f;

	public GUIText total_bullets;

	public GameObject Win;

	[NonSerialized()]
	public static object bulletUsed;

	private object madic_kit;

	[NonSerialized()]
	public static int killingN2;

	public float timer;

	public bool timeCounter = true;

	public GUITexture sit_stand;

	public Texture2D[] sit_stand_Selectors;

	public bool sit;

	public GameObject wall;

	/// <summary>
	/// A shot landing closer than this to an enemy's position alerts that enemy, even on a miss.
	/// </summary>
	public float bullet_distance = 5f;

	private float hitPoint;

	public GameObject Ebullet;

	public AudioClip wireless;

	public AudioClip wireless1;

	/// <summary>
	/// True until the first near-miss with sound on, so the radio music sequence in fireOneBullet
	/// plays at most once per level.
	/// </summary>
	public bool instruction;

	public GameObject bg_Music;

	public GameObject bg_Music1;

	public GameObject Stage_bg_Music;

	public GameObject Stage_bg_Music1;

	[NonSerialized()]
	public static bool zeroBullet;

	public virtual void  Start()
	{
		// Static state outlives a scene reload, so it is cleared here before any shot or win check
		// reads it.
		NSniperMan2.zeroBullet = false;
		NSniperMan2.killingN2 = 0;
		this.sit = false;
		GameObject.Find("FPS Player Mobile").SendMessage("stand_Rot", SendMessageOptions.DontRequireReceiver);
		this.Ebullet.tag = "EnemyBullet";
		this.instruction = true;
		this.bg_Music.active = true;
		this.bg_Music1.active = false;
		this.Stage_bg_Music.active = false;
		this.Stage_bg_Music1.active = false;
		// The "ON" pref is 0 when sound is enabled; every sound call in this class checks that
		// same value.
		if (PlayerPrefs.GetInt("ON") == 0)
		{
			this.audio.Play();
		}
		else
		{
			if (PlayerPrefs.GetInt("ON") == 1)
			{
				this.audio.Stop();
			}
		}
		PlayerPrefs.SetInt("bulletUsed", 0);
		PlayerPrefs.SetInt("killed", 0);
		this.weaponCamera = GameObject.FindWithTag("WeaponCamera");
		this.mainCamera = GameObject.FindWithTag("MainCamera");
		this.player = GameObject.FindWithTag("Player");
		this.score = 0;
		this.bulletsLeft = this.bulletsPerMag;
		this.total_bullets.text = string.Empty + this.bulletsLeft;
		this.aiming = false;
		NSniperMan2.life = 3;
	}

	public virtual void  Update()
	{
		// Clamps a negative count to 0 and raises the static flag other scripts can read.
		if (this.bulletsLeft <= 0)
		{
			this.bulletsLeft = 0;
			NSniperMan2.zeroBullet = true;
			Debug.Log("zeroBullet" + NSniperMan2.zeroBullet);
		}
		if (this.timeCounter)
		{
			this.timer += Time.deltaTime;
		}
		this.madic_kit = PlayerPrefs.GetInt("kitUsed");
		// The condition stays true once reached, so every later frame rewrites the prefs and
		// starts another Winer coroutine.
		if (NSniperMan2.killingN2 >= 7)
		{
			PlayerPrefs.SetInt("bulletUsed", RuntimeServices.UnboxInt32(NSniperMan2.bulletUsed));
			PlayerPrefs.SetInt("kitUsed", RuntimeServices.UnboxInt32(this.madic_kit));
			this.stopTimer();
			EnemyFire.is_game_over = true;
			Debug.Log("Win" + EnemyFire.is_game_over);
			StartCoroutine(this.Winer());
			PlayerPrefs.SetInt("counterStrike", 12);
			if (PlayerPrefs.GetInt("unlocked") < 12)
			{
				PlayerPrefs.SetInt("unlocked", 12);
			}
		}
		// In auto mode the press frame also reaches the GetButton branch below, but that second
		// fireSniper call does not shoot because nextFireTime is already ahead of Time.time.
		if (Input.GetButtonDown("Fire"))
		{
			this.fireSniper();
		}
		if (Input.touchCount > 0)
		{
			foreach (Touch touch in Input.touches)
			{
				if (touch.phase == TouchPhase.Began)
				{
					if (this.fire.HitTest(touch.position))
					{
						this.fireSniper();
					}
					// Toggles crouch. Moving the player, swapping the button texture and retagging
					// Ebullet ("Bullet" when sitting, "EnemyBullet" when standing) happen together
					// so the pose and enemy shots stay consistent.
					if (this.sit_stand.HitTest(touch.position))
					{
						if (this.sit)
						{
							this.sit = false;
							this.sit_stand.texture = this.sit_stand_Selectors[0];
							this.player.transform.position = new Vector3(170.3016f, 376.89f, -472.4354f);
							GameObject.Find("FPS Player Mobile").SendMessage("stand_Rot", SendMessageOptions.DontRequireReceiver);
							this.Ebullet.tag = "EnemyBullet";
						}
						else
						{
							this.sit = true;
							this.sit_stand.texture = this.sit_stand_Selectors[1];
							this.Ebullet.tag = "Bullet";
							this.player.transform.position = new Vector3(171.6f, 375.396f, -474f);
							GameObject.Find("FPS Player Mobile").SendMessage("sitRot", SendMessageOptions.DontRequireReceiver);
						}
					}
				}
			}
		}
		if (Input.GetButton("Fire"))
		{
			if (this.Mode == FireMode.auto)
			{
				this.fireSniper();
				if (this.bulletsLeft > 0)
				{
					this.isFiring = true;
				}
			}
		}
		// When aiming is set, the weapon drops back to the hip: it re-enables every child renderer
		// except the muzzle flash and stores the offset to travel in curVect.
		if (this.aiming)
		{
			this.aiming = false;
			this.inScope = false;
			this.curVect = this.hipPosition - this.transform.localPosition;
			Component[] renderers = this.GetComponentsInChildren(typeof(Renderer));
			foreach (Renderer childRenderer in renderers)
			{
				if (childRenderer.name != "muzzle_flash")
				{
					childRenderer.renderer.enabled = true;
				}
			}
		}
		// Moves toward hipPosition by curVect / aimSpeed * deltaTime each frame and snaps when the
		// remaining distance is smaller than one step. For example, a 1-unit offset with aimSpeed
		// 0.25 and deltaTime 0.02 moves 0.08 per frame and arrives in about 0.25 s.
		if (!(Mathf.Abs(Vector3.Distance(this.transform.localPosition, this.hipPosition)) >= curVect.magnitude / aimSpeed * Time.deltaTime))
		{
			this.transform.localPosition = this.hipPosition;
		}
		else
		{
			this.transform.localPosition = this.transform.localPosition + curVect / aimSpeed * Time.deltaTime;
		}
		if (this.isFiring)
		{
			this.triggerTime += this.inaccuracyIncreaseOverTime;
		}
		// Keeps triggerTime between baseInaccuracy and maximumInaccuracy, applying the lower bound
		// last.
		if (!(triggerTime < maximumInaccuracy))
		{
			this.triggerTime = maximumInaccuracy;
		}
		if (!(triggerTime > baseInaccuracy))
		{
			this.triggerTime = baseInaccuracy;
		}
		if (!(nextFireTime <= Time.time))
		{
			this.isFiring = false;
		}
	}

	/// <summary>
	/// Waits one second, then shows the Win object and silences all four music objects.
	/// </summary>
	public virtual IEnumerator  Winer()
	{
		yield return new WaitForSeconds(1f);
		this.Win.active = true;
		this.bg_Music.active = false;
		this.bg_Music1.active = false;
		this.Stage_bg_Music.active = false;
		this.Stage_bg_Music1.active = false;
	}

	public virtual void  fireSniper()
	{
		// Dry-fire only plays the empty sound when bulletsLeft is exactly 0, not while reloading.
		if (this.reloading || this.bulletsLeft <= 0)
		{
			if (this.bulletsLeft == 0)
			{
				StartCoroutine(this.OutOfAmmo());
			}
		}
		else
		{
			// If the last shot is more than fireRate ago, nextFireTime is pulled to just before
			// now so the loop fires immediately. Example: Time.time 10, fireRate 0.1, nextFireTime
			// 5 gives 10 - deltaTime. One shot then sets it to 10.1, which ends the loop, so each
			// call fires at most once.
			if (!(Time.time - fireRate <= nextFireTime))
			{
				this.nextFireTime = Time.time - Time.deltaTime;
			}
			while (nextFireTime < Time.time)
			{
				StartCoroutine(this.fireOneBullet());
				this.nextFireTime = Time.time + fireRate;
				if (PlayerPrefs.GetInt("ON") == 0)
				{
					this.audio.PlayOneShot(soundFire);
				}
			}
		}
	}

	public virtual IEnumerator  fireOneBullet()
	{
		// Ammo is spent before the short spark delay, so the counter and bulletUsed update as soon
		// as the trigger is pulled.
		this.bulletsLeft = bulletsLeft - 1;
		this.total_bullets.text = string.Empty + this.bulletsLeft;
		NSniperMan2.bulletUsed = this.bulletsPerMag - this.bulletsLeft;
		this.weaponAnim.animation.Play("SniperFireAnim");
		this.spark.active = true;
		yield return new WaitForSeconds(0.01f);
		if (this.spark.active)
		{
			this.spark.active = false;
		}
		RaycastHit hit = new RaycastHit();
		bool radioDue = false;
		if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, this.range))
		{
			Vector3 hitPosition = hit.point;
			Quaternion hitRotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
			// Near-miss alert: every enemy within bullet_distance of the impact point gets
			// callRotate, whether or not it was hit.
			for (int enemyIndex = 0; enemyIndex < this.enemy.Length; enemyIndex++)
			{
				this.hitPoint = Vector3.Distance(hit.point, this.enemy[enemyIndex].transform.position);
				if (this.hitPoint < bullet_distance)
				{
					GameObject.Find("Enemy" + (enemyIndex + 1)).SendMessage("callRotate", SendMessageOptions.DontRequireReceiver);
					if (this.instruction && PlayerPrefs.GetInt("ON") == 0)
					{
						this.instruction = false;
						radioDue = true;
					}
				}
			}
			// Bullet holes are parented to the struck transform so they move with it.
			if (hit.transform.tag == "Untagged")
			{
				GameObject untaggedHole = (GameObject)Instantiate(this.untagged, hitPosition, hitRotation);
				untaggedHole.transform.parent = hit.transform;
			}
			if (hit.transform.tag == "Wall")
			{
				GameObject concreteHole = (GameObject)Instantiate(this.Concrete, hitPosition, hitRotation);
				concreteHole.transform.parent = hit.transform;
			}
			GameObject hitEnemy = null;
			// A tag match sends hitCount to the matching EnemyN and spawns blood; hitEnemy keeps
			// the last match.
			for (int tagIndex = 0; tagIndex < this.enemy.Length; tagIndex++)
			{
				if (hit.transform.tag == this.Etag[tagIndex])
				{
					hitEnemy = this.enemy[tagIndex];
					Debug.Log("hitedObject" + hitEnemy);
					GameObject.Find("Enemy" + (tagIndex + 1)).SendMessage("hitCount", SendMessageOptions.DontRequireReceiver);
					Instantiate(this.Blood, hitPosition, hitRotation);
				}
			}
			if (hitEnemy != null)
			{
				// Every enemy within frndrange of the hit enemy is alerted, including the hit
				// enemy itself at distance 0.
				for (int friendIndex = 0; friendIndex < this.enemy.Length; friendIndex++)
				{
					this.frndDistance = Vector3.Distance(hitEnemy.transform.position, this.enemy[friendIndex].transform.position);
					if (!(frndDistance >= frndrange))
					{
						GameObject.Find("Enemy" + (friendIndex + 1)).SendMessage("callRotate", SendMessageOptions.DontRequireReceiver);
					}
				}
			}
		}
		// The radio sequence runs after the raycast handling, switching music, then playing
		// wireless after 5 s and wireless1 10 s later.
		if (radioDue)
		{
			this.bg_Music.active = false;
			this.Stage_bg_Music.active = true;
			yield return new WaitForSeconds(2f);
			this.bg_Music1.active = true;
			yield return new WaitForSeconds(3f);
			this.audio.PlayOneShot(wireless);
			this.Stage_bg_Music1.active = true;
			yield return new WaitForSeconds(10f);
			this.audio.PlayOneShot(wireless1);
		}
	}

	public virtual IEnumerator  OutOfAmmo()
	{
		// The playing flag keeps empty clicks from overlapping; each click holds the flag for
		// about 0.4 s.
		if (this.reloading || this.playing)
		{
			yield break;
		}
		this.playing = true;
		yield return new WaitForSeconds(0.2f);
		if (PlayerPrefs.GetInt("ON") == 0) this.audio.PlayOneShot(soundEmpty);
		yield return new WaitForSeconds(0.2f);
		this.playing = false;
	}

	/// <summary>
	/// Refills the magazine at once; reloadTime and soundReload are not used here.
	/// </summary>
	public virtual void  Reload()
	{
		if (this.reloading)
		{
			return;
		}
		this.reloading = true;
		this.bulletsLeft = this.bulletsPerMag;
		this.reloading = false;
	}

	public virtual void  stopTimer()
	{
		this.timeCounter = false;
		// Stores whole seconds, truncated: a timer of 83.7 is saved as 83.
		PlayerPrefs.SetInt("duration", (int)this.timer);
	}

	public virtual void  Main()
	{
	}
}
