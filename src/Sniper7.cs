/*
 * Runs a sniper weapon driven by button or touch, along with the round's score, health and timer.
 * Update turns input into fireSniper calls, which pace shots by fireRate and start one
 * fireOneBullet coroutine per due shot. Each shot raycasts, reacts by tag and updates accuracy.
 * Hit targets report back through AddScore, and TimerStart, ticking each second, ends the round
 * via MissionCompleted or MissionFaild. The static counters are shared by all instances and reset
 * in Start.
 */
using UnityEngine;
using System.Collections;

public class Sniper7 : MonoBehaviour 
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
	public float damage = 50;
	public int bulletsPerMag = 100;
	public int magazines = 5;
	public int reloadTime = 2;
	public float drawTime = 1;
	/// <summary>
	/// With the defaults this starts at five magazines' worth; Reload only refills once it drops
	/// below bulletsPerMag, so 500 stays 500 while 30 becomes 100.
	/// </summary>
	private int bulletsLeft = 500;
	public float fireRate = 0.1f;
	public float range = 1000;
	public float force = 500;

	private float baseInaccuracy;
	public float inaccuracyIncreaseOverTime = 0.01f;
	public float inaccuracyDecreaseOverTime = 0.5f;
	private float maximumInaccuracy;
	/// <summary>
	/// Current spread factor; Update clamps it, and fireOneBullet scales its random direction
	/// offset by a third of it.
	/// </summary>
	private float triggerTime = 0.05f;
	
	public float baseInaccuracyAIM = 0.005f;
	public float baseInaccuracyHIP = 1.5f;
	public float maxInaccuracyHIP = 5.0f;
	public float maxInaccuracyAIM = 1.0f;

	public Vector3 hipPosition;
	public Vector3 aimPosition;
	private bool aiming;
	private Vector3 curVect;
	public float aimSpeed = 0.25f;
	public float scopeTime = 0.0f;
	private bool inScope;

	public Texture scopeTexture;

	public float zoomSpeed = 0.5f; 
	public int FOV = 40;

	public Transform kickGO;
	public float kickUpside = 0.5f;
	public float kickSideways = 0.5f;

	public GUISkin mySkin;
	private int m_LastFrameShot = -1;

	private float nextFireTime;
	private bool reloading;
	private bool draw;

	private GameObject weaponCamera;
	private GameObject mainCamera;
	private GameObject player;

	[System.NonSerialized]
	public static int health = 100;
	[HideInInspector]
	public bool selected;

	private bool isFiring;
	private bool playing;

	public Texture2D crosshairFirstModeHorizontal;
	public Texture2D crosshairFirstModeVertical;
	private float adjustMaxCroshairSize = 6f;
	public GUITexture fire;

	public GameObject zombie;
	public GameObject spider;


	[System.NonSerialized]
	public static int score = 0;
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
	public int countZombies=50;
	public GUIText waveText;
	public GUIText bonusBullets;
	[System.NonSerialized]
	public static int zombCount = 0;
	[System.NonSerialized]
	public static int spiderCount = 0;
	public int bulletsFired = 0;
	public int missedBullets = 0;
	[System.NonSerialized]
	public static int headShots;
	[System.NonSerialized]
	public static int accuracy = 0;
	public GUIText timerText;
	[System.NonSerialized]
	public static int minutes = 0;
	[System.NonSerialized]
	public static int seconds = 0;
	public bool timeOut = false;

	public virtual void Start()
	{
		weaponCamera = GameObject.FindWithTag("WeaponCamera");
		mainCamera = GameObject.FindWithTag("MainCamera");
		player = GameObject.FindWithTag("Player");
		aiming = false;
		lives.fontStyle = FontStyle.Bold;
		health = 100;
		score = 0;
		accuracy = 0;
		headShots = 0;
		minutes = 0;
		seconds = 0;
		zombCount = 0;
		spiderCount = 0;
	}
	
	public virtual void Update()
	{
		if(Input.GetButtonDown("Fire"))
			fireSniper();
		if(Input.touchCount > 0) 
		{
			foreach(Touch touch in Input.touches) 
			{
				if(touch.phase == TouchPhase.Began && fire.HitTest(touch.position))
				{
					fireSniper();
				}
			}
		}
		// Held input also fires, but after a shot in this frame nextFireTime is no longer below
		// Time.time, so no second bullet starts.
		if(Input.GetButton("Fire"))
		{
			fireSniper();
			if (bulletsLeft > 0)
			{
				isFiring = true;
			}
		}
		// Leaving aim: retargets the slide to hipPosition and shows every child renderer again
		// except the one named muzzle_flash.
		if(aiming)
		{
			aiming = false;
			inScope = false;
			curVect = hipPosition - transform.localPosition;
			Component[] renderers = GetComponentsInChildren(typeof(Renderer));
			foreach(Renderer renderer in renderers)
			{
				if (renderer.name != "muzzle_flash")
				{
					renderer.renderer.enabled = true;
				}
			}
		}
		// Moves toward hipPosition at curVect/aimSpeed per second and snaps once closer than one
		// step; a 0.5 offset with aimSpeed 0.25 moves 2 units per second.
		if(Mathf.Abs(Vector3.Distance(transform.localPosition, hipPosition)) < ((curVect.magnitude/aimSpeed) * Time.deltaTime))
			transform.localPosition = hipPosition;
		else
			transform.localPosition = transform.localPosition + ((curVect/aimSpeed) * Time.deltaTime);

		if (isFiring)
		{
			triggerTime += inaccuracyIncreaseOverTime;
		}
		// Clamps to the range from baseInaccuracy to maximumInaccuracy; the lower bound is applied
		// last, so it wins if the two cross.
		if (triggerTime > maximumInaccuracy)
		{
			triggerTime = maximumInaccuracy;
		}
		if (triggerTime < baseInaccuracy)
		{
			triggerTime = baseInaccuracy;
		}
		if (nextFireTime <= Time.time)
		{
			isFiring = false;
		}
	}
	
	public virtual void LateUpdate()
	{
	}
	
	public virtual void fireSniper()
	{
		if (reloading || bulletsLeft <= 0)
		{
			if (bulletsLeft == 0)
			{
				StartCoroutine(OutOfAmmo());
			}
			return;
		}
		// After a pause longer than fireRate the schedule restarts one frame back, so exactly one
		// shot is due instead of a burst; fireRate 0.1, time 5.0, frame 0.02 gives 4.98, one
		// bullet, then 5.08.
		if (Time.time - fireRate > nextFireTime)
		{
			nextFireTime = Time.time - Time.deltaTime;
		}
		// Each fireOneBullet runs synchronously up to its first yield, so it sees nextFireTime
		// before this increment.
		while (nextFireTime < Time.time)
		{
			StartCoroutine(fireOneBullet());
			nextFireTime += fireRate;
		}
	}
	
	public virtual IEnumerator fireOneBullet()
	{
		// Shots not yet due, or fired while draw is set, spend no round.
		if (nextFireTime > Time.time || draw)
		{
			if (bulletsLeft <= 0)
			{
				StartCoroutine(OutOfAmmo());
			}
			yield break;
		}
		bulletsLeft--;
		bulletsFired++;
		audio.PlayOneShot(soundFire);

		// Random spread in main-camera space; it only sets the push direction and the follow-up
		// ray, while the hit test below uses the camera's forward axis.
		Vector3 direction = (mainCamera.transform.TransformDirection(new Vector3(Random.Range(-0.05f, 0.05f) * (triggerTime/3), Random.Range(-0.05f, 0.05f) * (triggerTime/3), 1)));
		RaycastHit hit = new RaycastHit();
		Vector3 position = transform.parent.position;
		
		
		
		if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, range))
		{
			Vector3 contact = hit.point;
			Quaternion rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
			if (hit.rigidbody)
			{
				hit.rigidbody.AddForceAtPosition(force * direction, hit.point);
			}		
			// Surface tags spawn a matching impact prefab parented to the hit object so it moves
			// with it, forward ApplyDamage, and count the shot as missed for accuracy.
			if(hit.transform.tag == "Untagged")
			{
				GameObject bulletHole = Object.Instantiate(untagged, contact, rotation) as GameObject;
				hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
				bulletHole.transform.parent = hit.transform;
				missedBullets++;
			}
			if(hit.transform.tag == "Concrete")
			{
				GameObject bulletHole = Object.Instantiate(Concrete, contact, rotation) as GameObject;
				hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
				bulletHole.transform.parent = hit.transform;
				missedBullets++;
			}
			if(hit.transform.tag == "Wood")
			{
				GameObject woodHole = Object.Instantiate(Wood, contact, rotation) as GameObject;
				hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
				woodHole.transform.parent = hit.transform;
				missedBullets++;
			}
			if(hit.transform.tag == "Metal")
			{
				GameObject metalHole = Object.Instantiate(Metal, contact, rotation) as GameObject;
				hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
				metalHole.transform.parent = hit.transform;
				missedBullets++;
			}
			if(hit.transform.tag == "Dirt")
			{
				GameObject dirtHole = Object.Instantiate(Dirt, contact, rotation) as GameObject;
				hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
				dirtHole.transform.parent = hit.transform;
				missedBullets++;
			}
			if(hit.transform.tag == "canBeUsed")
			{
				hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			}
			// Enemy hits are not counted as missed; a collider tagged Shpere sends 200, any other
			// 100, which a ZombieDamage_7 receiver passes to AddScore as a score.
			if(hit.transform.tag == "Enemy")
			{
				if(hit.collider.gameObject.tag == "Shpere")
				{
					hit.collider.SendMessageUpwards("ApplyDamage", 200f, SendMessageOptions.DontRequireReceiver);
				}
				else
					hit.collider.SendMessageUpwards("ApplyDamage", 100f, SendMessageOptions.DontRequireReceiver);
				// After a short delay blood is spawned, and a second ray from the weapon's parent
				// along the spread direction, filtered by layerMask, pushes any rigidbody it hits.
				yield return new WaitForSeconds(0.02f);
				GameObject bloodHole = Object.Instantiate(Blood, contact, rotation) as GameObject;
				if (Physics.Raycast(position, direction, out hit, range, layerMask.value))
				{
					if (hit.rigidbody)
					{
						hit.rigidbody.AddForceAtPosition(force * direction, hit.point);
					}
				}
			}
		}
		else
			missedBullets++;
		m_LastFrameShot = Time.frameCount;
		weaponAnim.animation.Rewind("SniperFireAnim");
		weaponAnim.animation.Play("SniperFireAnim");

		KickBack();
		spark.active = true;
		yield return new WaitForSeconds(0.01f);
		if(spark.active)
			spark.active = false;
		// Integer percentage of shots not counted missed; bulletsFired was already incremented, so
		// it is at least 1. With 10 fired and 3 missed this gives 70.
		accuracy = (((bulletsFired - missedBullets)*100)/bulletsFired);
	}
	
	public virtual IEnumerator OutOfAmmo()
	{
		// The playing flag keeps repeated calls from stacking empty clicks; one click plays 0.2 s
		// after the first call.
		if (playing) yield break;
		playing = true;
		yield return new WaitForSeconds(0.2f);
		PlayAudioClip(soundEmpty, transform.position, 0.7f);
		playing = false;
	}
	
	/// <summary>
	/// Plays a clip from a throwaway object at position, with pitch varied between 0.95 and 1.05,
	/// and destroys that object after the clip's length.
	/// </summary>
	public virtual AudioSource  PlayAudioClip(AudioClip clip, Vector3 position, float volume  )
	{
		GameObject soundObject = new GameObject("One shot audio");
		soundObject.transform.position = position;
		AudioSource source = (AudioSource)soundObject.AddComponent(typeof(AudioSource));
		source.clip = clip;
		source.volume = volume;
		source.pitch = Random.Range(0.95f, 1.05f);
		source.Play();
		Destroy(soundObject, clip.length);
		
		return source;
	}
	
	public virtual IEnumerator  Reload()
	{
		if (reloading)
		{
			yield break;
		}
		reloading = true;
		// Sets a full magazine rather than adding to the rounds left: 30 rounds and 5 magazines
		// become 100 and 4.
		if (magazines > 0 && bulletsLeft < bulletsPerMag)
		{
			weaponAnim.animation["Reload"].speed = 1;
			weaponAnim.animation.Play("Reload", PlayMode.StopAll);
			weaponAnim.animation.CrossFade("Reload");
			audio.PlayOneShot(soundReload);
			yield return new WaitForSeconds(reloadTime);
			magazines--;
			bulletsLeft = bulletsPerMag;
		}
		reloading = false;
	}
	
	public virtual void DrawWeapon()
	{
	}
	
	public virtual void  KickBack()
	{
	}
	
	public virtual void Deselect()
	{
	}
	public virtual IEnumerator lifeLose()
	{
		// Each call costs 20, so five calls from 100 end the mission; on death the blood overlay
		// stays on, otherwise it flashes for 0.5 s.
		health-=20;
		lives.text = "Health : " + health + "%";
		if(health<=0)
		{
			StartCoroutine(MissionFaild());
			blood.active = true;
		}
		else
		{
			blood.active = true;
			
			yield return new WaitForSeconds(0.5f);
			blood.active = false;
		}
	}
	/// <summary>
	/// After 1.5 s shows the failure panel, disables sniperScript, stops the TimerStart repeat and
	/// zeroes the timer.
	/// </summary>
	public virtual IEnumerator MissionFaild()
	{
		yield return new WaitForSeconds(1.5f);
		missionFaild.active = true;
		sniperScript.active = false;
		CancelInvoke("TimerStart");
		minutes = 0;
		seconds = 0;
	}
	public virtual IEnumerator MissionCompleted()
	{
		// Set before the wait so TimerStart stops counting at once.
		timeOut = true;
		yield return new WaitForSeconds(1.5f);
		missionCompleted.active = true;
		CancelInvoke("AddZombies");
		CancelInvoke("AddSpiders");
		sniperScript.active = false;
	}
	public virtual IEnumerator AddScore(int sc)
	{
		// Score codes: 200 adds a zombie kill and flashes sco for 1.5 s, 150 adds a spider kill,
		// 100 starts MissionFaild, and other values only refresh the labels.
		if(sc==200)
		{
			zombCount++;
			sco.active = true;
			yield return new WaitForSeconds(1.5f);
			sco.active = false;
		}
		else if(sc==100)
		{
			StartCoroutine(MissionFaild());
		}
		else if(sc == 150)
		{
			spiderCount++;
		}
		zombiesKilled.text = "Zombies : " + zombCount;
		spidersKilled.text = "Spiders : " + spiderCount;
	}

	public virtual void TimerStart()
	{
		if(!timeOut)
		{
			seconds++;
			if(seconds == 60)
			{
				minutes++;
				seconds = 0;
			}
			// Minutes always get a leading 0 and seconds are padded below 10, so 2 min 5 s shows
			// 02:05.
			if(seconds <=9)
				timerText.text = "0"+minutes+":0"+seconds;
			else
				timerText.text = "0"+minutes+":"+seconds;
			if(zombCount >= 10 && spiderCount >= 10)
				StartCoroutine(MissionCompleted());
		}
		// At three minutes the round ends: a win if both kill counts reached 10, otherwise a
		// failure.
		if(minutes == 3)
		{
			timeOut = true;
			if(zombCount >= 10 && spiderCount >= 10)
				StartCoroutine(MissionCompleted());
			else
				StartCoroutine(MissionFaild());
		}
	}
	
	public virtual void Main()
	{
		InvokeRepeating("TimerStart",1,1);
	}
}
