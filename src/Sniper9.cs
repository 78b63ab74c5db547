/*
 * Drives a hitscan sniper rifle and the round's score, health and mission state. Update reads the
 * Fire button and touches on the fire button and calls fireSniper, which paces shots by fireRate
 * and starts one fireOneBullet coroutine per shot. Each bullet raycasts from the main camera,
 * spawns a surface decal or blood, and sends ApplyDamage up the hit object's hierarchy. Other
 * objects call back through AddScore and lifeLose, which update the on-screen texts and start the
 * mission-completed or mission-failed sequence. The counters are static, so Start resets them for
 * each round.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Sniper9 : MonoBehaviour
{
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
	public float damage;
	public int bulletsPerMag;
	public int magazines;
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
	/// <summary>
	/// Current spread factor: it grows while firing, is clamped in Update, and scales the random
	/// offset of each shot's direction.
	/// </summary>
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
	public Texture scopeTexture;
	public float zoomSpeed;
	public int FOV;
	public Transform kickGO;
	public float kickUpside;
	public float kickSideways;
	public GUISkin mySkin;
	/// <summary>
	/// Frame number of the most recent shot; -1 until the first one.
	/// </summary>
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
	public Texture2D crosshairFirstModeHorizontal;
	public Texture2D crosshairFirstModeVertical;
	private float adjustMaxCroshairSize;
	public GUITexture fire;
	public GameObject zombie;
	public GameObject spider;
	[NonSerialized]
	public static int score;
	public GUIText scoreGUI;
	public GameObject blood;
	public AudioClip die;
	public GameObject missionFaild;
	public GameObject missionCompleted;
	public GameObject[] GUIObjects;
	public GameObject sniperScript;
	public GUIText sco;
	public GUIText lives;
	public GUIText zombiesKilled;
	public GUIText spidersKilled;
	public GameObject spark;
	public int countZombies;
	public GUIText waveText;
	public GUIText bonusBullets;
	[NonSerialized]
	public static int zombCount;
	[NonSerialized]
	public static int spiderCount;
	public int bulletsFired;
	public int missedBullets;
	[NonSerialized]
	public static int headShots;
	[NonSerialized]
	public static int accuracy;
	public GUIText timerText;
	[NonSerialized]
	public static int minutes;
	[NonSerialized]
	public static int seconds;
	public bool timeOut;
	[NonSerialized]
	public static int health = 100;

	/// <summary>
	/// Defaults for a new component; Unity replaces the public ones with the values serialized on
	/// the object. bulletsLeft starts at 500 whatever bulletsPerMag is.
	/// </summary>
	public Sniper9()
	{
		this.damage = 50;
		this.bulletsPerMag = 100;
		this.magazines = 5;
		this.reloadTime = 2;
		this.drawTime = 1f;
		this.bulletsLeft = 500;
		this.fireRate = 0.1f;
		this.range = 1000;
		this.force = 500;
		this.inaccuracyIncreaseOverTime = 0.01f;
		this.inaccuracyDecreaseOverTime = 0.5f;
		this.triggerTime = 0.05f;
		this.baseInaccuracyAIM = 0.005f;
		this.baseInaccuracyHIP = 1.5f;
		this.maxInaccuracyHIP = 5f;
		this.maxInaccuracyAIM = 1f;
		this.aimSpeed = 0.25f;
		this.zoomSpeed = 0.5f;
		this.FOV = 40;
		this.kickUpside = 0.5f;
		this.kickSideways = 0.5f;
		this.m_LastFrameShot = -1;
		this.adjustMaxCroshairSize = 6f;
	}

	public virtual void Start()
	{
		this.weaponCamera = GameObject.FindWithTag("WeaponCamera");
		this.mainCamera = GameObject.FindWithTag("MainCamera");
		this.player = GameObject.FindWithTag("Player");
		this.aiming = false;
		this.lives.fontStyle = FontStyle.Bold;
		// Statics keep their values across scene loads, so every counter is zeroed here or the
		// previous round's totals would carry over.
		Sniper9.health = 100;
		Sniper9.score = 0;
		Sniper9.accuracy = 0;
		Sniper9.headShots = 0;
		Sniper9.minutes = 0;
		Sniper9.seconds = 0;
		Sniper9.zombCount = 0;
		Sniper9.spiderCount = 0;
	}

	public virtual void Update()
	{
		if (Input.GetButtonDown("Fire"))
		{
			this.fireSniper();
		}
		if (Input.touchCount > 0)
		{
			Touch[] touches = Input.touches;
			for (int i = 0; i < touches.Length; i++)
			{
				if (touches[i].phase == TouchPhase.Began && this.fire.HitTest(touches[i].position))
				{
					this.fireSniper();
				}
			}
		}
		// Holding Fire keeps calling fireSniper each frame; the fireRate check in fireSniper keeps
		// this at one shot per interval.
		if (Input.GetButton("Fire"))
		{
			this.fireSniper();
			if (this.bulletsLeft > 0)
			{
				this.isFiring = true;
			}
		}
		if (this.aiming)
		{
			this.aiming = false;
			this.inScope = false;
			// Sets up the move back to the hip; renderers other than the muzzle flash are switched
			// back on.
			this.curVect = this.hipPosition - this.transform.localPosition;
			Component[] renderers = this.GetComponentsInChildren(typeof(Renderer));
			for (int i = 0; i < renderers.Length; i++)
			{
				if (renderers[i].name != "muzzle_flash")
				{
					renderers[i].renderer.enabled = true;
				}
			}
		}
		// The weapon moves by curVect/aimSpeed per second, so the move takes about aimSpeed
		// seconds. With a 1-unit curVect, aimSpeed 0.25 and a 0.02 s frame, each step is 0.08, and
		// the weapon snaps to hipPosition once less than one step remains.
		if (!(Mathf.Abs(Vector3.Distance(this.transform.localPosition, this.hipPosition)) >= this.curVect.magnitude / this.aimSpeed * Time.deltaTime))
		{
			this.transform.localPosition = this.hipPosition;
		}
		else
		{
			this.transform.localPosition = this.transform.localPosition + this.curVect / this.aimSpeed * Time.deltaTime;
		}
		if (this.isFiring)
		{
			this.triggerTime += this.inaccuracyIncreaseOverTime;
		}
		// The upper clamp runs before the lower one, so if the two bounds ever cross,
		// baseInaccuracy wins.
		if (!(this.triggerTime < this.maximumInaccuracy))
		{
			this.triggerTime = this.maximumInaccuracy;
		}
		if (!(this.triggerTime > this.baseInaccuracy))
		{
			this.triggerTime = this.baseInaccuracy;
		}
		if (!(this.nextFireTime <= Time.time))
		{
			this.isFiring = false;
		}
	}

	public virtual void LateUpdate()
	{
	}

	public virtual void fireSniper()
	{
		// An empty click plays only when bulletsLeft is exactly zero, not while reloading.
		if (this.reloading || this.bulletsLeft <= 0)
		{
			if (this.bulletsLeft == 0)
			{
				this.StartCoroutine_Auto(this.OutOfAmmo());
			}
		}
		else
		{
			// If the last shot was more than one fireRate ago, the schedule is pulled back to just
			// before now, so a long pause cannot build up a burst of catch-up shots.
			if (!(Time.time - this.fireRate <= this.nextFireTime))
			{
				this.nextFireTime = Time.time - Time.deltaTime;
			}
			// The coroutine runs up to its first yield before the loop's increment moves
			// nextFireTime ahead, so fireOneBullet's own check still sees a past time and fires.
			// After the increment the loop ends, giving one bullet per call.
			for (; this.nextFireTime < Time.time; this.nextFireTime = Time.time + this.fireRate)
			{
				this.StartCoroutine_Auto(this.fireOneBullet());
			}
		}
	}

	public virtual IEnumerator fireOneBullet()
	{
		if (this.nextFireTime > Time.time || this.draw)
		{
			if (this.bulletsLeft <= 0)
			{
				this.StartCoroutine_Auto(this.OutOfAmmo());
			}
			yield break;
		}
		this.bulletsLeft--;
		this.bulletsFired++;
		this.audio.PlayOneShot(this.soundFire);
		// Random spread in camera space: with triggerTime 0.3 each axis is offset by up to 0.05 ×
		// 0.3 / 3 = 0.005. This direction sets the push on rigidbodies and the second ray; the hit
		// test itself goes straight along the camera's forward axis.
		Vector3 direction = this.mainCamera.transform.TransformDirection(new Vector3(UnityEngine.Random.Range(-0.05f, 0.05f) * this.triggerTime / 3, UnityEngine.Random.Range(-0.05f, 0.05f) * this.triggerTime / 3, 1f));
		RaycastHit hit = default(RaycastHit);
		Vector3 position = this.transform.parent.position;
		if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, this.range))
		{
			Vector3 contact = hit.point;
			Quaternion rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
			if (hit.rigidbody)
			{
				hit.rigidbody.AddForceAtPosition(this.force * direction, hit.point);
			}
			// Hits on surface tags spawn a matching decal parented to the hit object, so it moves
			// with it, and count as missed shots for accuracy. Tags that are not checked here
			// count as hits.
			if (hit.transform.tag == "Untagged")
			{
				GameObject newBulletHole = (GameObject)UnityEngine.Object.Instantiate(this.untagged, contact, rotation);
				hit.collider.SendMessageUpwards("ApplyDamage", this.damage, SendMessageOptions.DontRequireReceiver);
				newBulletHole.transform.parent = hit.transform;
				this.missedBullets++;
			}
			if (hit.transform.tag == "Concrete")
			{
				GameObject concreteHole = (GameObject)UnityEngine.Object.Instantiate(this.Concrete, contact, rotation);
				hit.collider.SendMessageUpwards("ApplyDamage", this.damage, SendMessageOptions.DontRequireReceiver);
				concreteHole.transform.parent = hit.transform;
				this.missedBullets++;
			}
			if (hit.transform.tag == "Wood")
			{
				GameObject woodHole = (GameObject)UnityEngine.Object.Instantiate(this.Wood, contact, rotation);
				hit.collider.SendMessageUpwards("ApplyDamage", this.damage, SendMessageOptions.DontRequireReceiver);
				woodHole.transform.parent = hit.transform;
				this.missedBullets++;
			}
			if (hit.transform.tag == "Metal")
			{
				GameObject metalHole = (GameObject)UnityEngine.Object.Instantiate(this.Metal, contact, rotation);
				hit.collider.SendMessageUpwards("ApplyDamage", this.damage, SendMessageOptions.DontRequireReceiver);
				metalHole.transform.parent = hit.transform;
				this.missedBullets++;
			}
			if (hit.transform.tag == "Dirt")
			{
				GameObject dirtHole = (GameObject)UnityEngine.Object.Instantiate(this.Dirt, contact, rotation);
				hit.collider.SendMessageUpwards("ApplyDamage", this.damage, SendMessageOptions.DontRequireReceiver);
				dirtHole.transform.parent = hit.transform;
				this.missedBullets++;
			}
			if (hit.transform.tag == "canBeUsed")
			{
				hit.collider.SendMessageUpwards("ApplyDamage", this.damage, SendMessageOptions.DontRequireReceiver);
			}
			if (hit.transform.tag == "Enemy")
			{
				// A collider tagged "Shpere" takes 200 damage; any other collider on an enemy
				// takes 100, whatever the damage field says.
				if (hit.collider.gameObject.tag == "Shpere")
				{
					hit.collider.SendMessageUpwards("ApplyDamage", 200f, SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					hit.collider.SendMessageUpwards("ApplyDamage", 100f, SendMessageOptions.DontRequireReceiver);
				}
				// The blood effect and the second, layer-masked ray from the weapon's parent run
				// one short wait after the damage message, using the contact point saved before
				// the wait.
				yield return new WaitForSeconds(0.02f);
				GameObject bloodHole = (GameObject)UnityEngine.Object.Instantiate(this.Blood, contact, rotation);
				if (Physics.Raycast(position, direction, out hit, this.range, this.layerMask.value))
				{
					if (hit.rigidbody)
					{
						hit.rigidbody.AddForceAtPosition(this.force * direction, hit.point);
					}
				}
			}
		}
		else
		{
			this.missedBullets++;
		}
		this.m_LastFrameShot = Time.frameCount;
		// Rewinding first restarts the fire animation even if the previous shot's animation is
		// still playing.
		this.weaponAnim.animation.Rewind("SniperFireAnim");
		this.weaponAnim.animation.Play("SniperFireAnim");
		this.KickBack();
		this.spark.active = true;
		yield return new WaitForSeconds(0.01f);
		if (this.spark.active)
		{
			this.spark.active = false;
		}
		// Integer percentage: 10 fired with 3 missed gives 70. bulletsFired was raised earlier in
		// this coroutine, so the divisor is not zero as long as it started non-negative.
		Sniper9.accuracy = (this.bulletsFired - this.missedBullets) * 100 / this.bulletsFired;
	}

	public virtual IEnumerator OutOfAmmo()
	{
		// The playing flag stops repeated clicks from stacking empty sounds; at most one is
		// pending at a time.
		if (this.playing)
		{
			yield break;
		}
		this.playing = true;
		yield return new WaitForSeconds(0.2f);
		this.PlayAudioClip(this.soundEmpty, this.transform.position, 0.7f);
		this.playing = false;
	}

	/// <summary>
	/// Plays a clip from a temporary object at a given point with a slightly random pitch, and
	/// destroys that object after the clip's length, so the returned source lives only that long.
	/// </summary>
	public virtual AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
	{
		GameObject go = new GameObject("One shot audio");
		go.transform.position = position;
		AudioSource source = (AudioSource)go.AddComponent(typeof(AudioSource));
		source.clip = clip;
		source.volume = volume;
		source.pitch = UnityEngine.Random.Range(0.95f, 1.05f);
		source.Play();
		UnityEngine.Object.Destroy(go, clip.length);
		return source;
	}

	public virtual IEnumerator Reload()
	{
		if (this.reloading)
		{
			yield break;
		}
		// reloading stays true through the wait, which makes fireSniper refuse to shoot until the
		// refill is done.
		this.reloading = true;
		// A reload happens only with a spare magazine and a partly used one. With the defaults
		// (500 loaded, 100 per mag), nothing happens until fewer than 100 rounds are left.
		// Leftover rounds are replaced, not added.
		if (this.magazines > 0 && this.bulletsLeft < this.bulletsPerMag)
		{
			this.weaponAnim.animation["Reload"].speed = 1f;
			this.weaponAnim.animation.Play("Reload", PlayMode.StopAll);
			this.weaponAnim.animation.CrossFade("Reload");
			this.audio.PlayOneShot(this.soundReload);
			yield return new WaitForSeconds((float)this.reloadTime);
			this.magazines--;
			this.bulletsLeft = this.bulletsPerMag;
		}
		this.reloading = false;
	}

	public virtual void DrawWeapon()
	{
	}

	public virtual void KickBack()
	{
	}

	public virtual void Deselect()
	{
	}

	public virtual IEnumerator lifeLose()
	{
		// Starting from 100, the fifth hit reaches 0. At that point the blood overlay is left on
		// and the failure sequence starts; otherwise the overlay flashes for half a second.
		Sniper9.health -= 20;
		this.lives.text = "Health : " + Sniper9.health + "%";
		if (Sniper9.health <= 0)
		{
			this.StartCoroutine_Auto(this.MissionFaild());
			this.blood.active = true;
		}
		else
		{
			this.blood.active = true;
			yield return new WaitForSeconds(0.5f);
			this.blood.active = false;
		}
	}

	public virtual IEnumerator MissionFaild()
	{
		// After 1.5 s it shows the failure panel, deactivates the sniperScript object and stops
		// the once-per-second TimerStart invoke set up in Main.
		yield return new WaitForSeconds(1.5f);
		this.missionFaild.active = true;
		this.sniperScript.active = false;
		this.CancelInvoke("TimerStart");
		Sniper9.minutes = 0;
		Sniper9.seconds = 0;
	}

	public virtual IEnumerator MissionCompleted()
	{
		// timeOut is set at once, before the 1.5 s delay that precedes the completion panel.
		this.timeOut = true;
		yield return new WaitForSeconds(1.5f);
		this.missionCompleted.active = true;
		this.CancelInvoke("AddZombies");
		this.CancelInvoke("AddSpiders");
		this.sniperScript.active = false;
	}

	public virtual void AddScore(int sc)
	{
		// 200 counts as a zombie kill and 150 as a spider kill; any other value only refreshes the
		// texts.
		if (sc == 200)
		{
			Sniper9.zombCount++;
		}
		else if (sc == 150)
		{
			Sniper9.spiderCount++;
		}
		this.zombiesKilled.text = "Zombies : " + Sniper9.zombCount;
		this.spidersKilled.text = "Spiders : " + Sniper9.spiderCount;
		// Once 12 spiders are reached, every later call starts the completion sequence again.
		if (Sniper9.spiderCount >= 12)
		{
			this.StartCoroutine_Auto(this.MissionCompleted());
		}
	}

	public virtual void TimerStart()
	{
	}

	public virtual void Main()
	{
		// Calls TimerStart right away and then once per second, until MissionFaild cancels it.
		this.InvokeRepeating("TimerStart", 0f, 1f);
	}
}
