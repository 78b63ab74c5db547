/*
 * Mission 5's gun, in the shape of Sniper7: the Fire button or a touch on the fire texture shoots
 * along the main camera, and a hit sends ApplyDamage (200 on a head, 100 on a body) upward.
 * ZombieDamage sends AddScore(200) for a zombie and BeastAI5 AddScore(150) for a spider;
 * ChaseEnemyAI and BeastAI5 send lifeLose, which takes 20 health. Main starts the timer, whose
 * first tick comes a second later, after Start has reset the counts; 10 zombies and 10 spiders
 * complete the mission (MissionCompleted5), and 3 minutes or no health fail it (LevelFailedMenu).
 */
using UnityEngine;
using System.Collections;

public class Sniper5 : MonoBehaviour 
{
	public AudioClip soundFire;
	public AudioClip soundEmpty;
	public GameObject weaponAnim;
	public GameObject Concrete;
	public GameObject Wood;
	public GameObject Metal;
	public GameObject Dirt;
	public GameObject Blood;
	public GameObject untagged;
	public LayerMask layerMask;
	public float damage = 50;
	private int bulletsLeft = 500;
	public float fireRate = 0.1f;
	public float range = 1000;
	public float force = 500;
	private float triggerTime = 0.05f;
	private float nextFireTime;
	private bool playing;
	private GameObject mainCamera;

	[System.NonSerialized]
	public static int health = 100;

	public GUITexture fire;
	public GameObject blood;
	public GameObject missionFaild;
	public GameObject missionCompleted;
	public GameObject sniperScript;
	public GUIText sco;
	public GUIText lives;
	public GUIText zombiesKilled;
	public GUIText spidersKilled;
	public GameObject spark;
	[System.NonSerialized]
	public static int zombCount = 0;
	[System.NonSerialized]
	public static int spiderCount = 0;
	public GUIText timerText;
	[System.NonSerialized]
	public static int minutes = 0;
	[System.NonSerialized]
	public static int seconds = 0;
	/// <summary>
	/// Set by MissionCompleted and by the 3-minute check; while it is true, TimerStart neither
	/// advances the clock nor checks for completion.
	/// </summary>
	public bool timeOut = false;

	public virtual void Start()
	{
		mainCamera = GameObject.FindWithTag("MainCamera");
		lives.fontStyle = FontStyle.Bold;
		health = 100;
		minutes = 0;
		seconds = 0;
		zombCount = 0;
		spiderCount = 0;
	}
	
	public virtual void Update()
	{
		// The press frame can call fireSniper up to three times (button down, button held, touch),
		// but the nextFireTime gate fires only once for that frame.
		if(Input.GetButtonDown("Fire"))
			fireSniper();
		foreach(Touch touch in Input.touches) 
		{
			if(touch.phase == TouchPhase.Began && fire.HitTest(touch.position))
				fireSniper();
		}
		if(Input.GetButton("Fire"))
			fireSniper();
	}
	
	public virtual void fireSniper()
	{
		if (bulletsLeft <= 0)
		{
			StartCoroutine(OutOfAmmo());
			return;
		}
		// With fireRate 0.1 and fire held at 60 frames per second (deltaTime about 0.0167),
		// nextFireTime moves 0.1 per shot, so a shot comes about every sixth frame, ten a second.
		if (Time.time - fireRate > nextFireTime)
		{
			nextFireTime = Time.time - Time.deltaTime;
		}
		while (nextFireTime < Time.time)
		{
			StartCoroutine(fireOneBullet());
			nextFireTime += fireRate;
		}
	}
	
	public virtual IEnumerator fireOneBullet()
	{
		// Unity runs a coroutine's body up to its first yield inside StartCoroutine, so when
		// fireSniper's loop starts one, nextFireTime is still below Time.time here and the shot
		// goes ahead.
		if (nextFireTime > Time.time)
		{
			if (bulletsLeft <= 0)
			{
				StartCoroutine(OutOfAmmo());
			}
			yield break;
		}
		bulletsLeft--;
		audio.PlayOneShot(soundFire);

		Vector3 direction = (mainCamera.transform.TransformDirection(new Vector3(Random.Range(-0.05f, 0.05f) * (triggerTime/3), Random.Range(-0.05f, 0.05f) * (triggerTime/3), 1)));
		RaycastHit hit = new RaycastHit();
		Vector3 position = transform.parent.position;
		
		// The hit test follows the exact camera forward; the random direction above only steers
		// the pushes and the second raycast.
		if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, range))
		{
			Vector3 contact = hit.point;
			Quaternion rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
			if (hit.rigidbody)
			{
				hit.rigidbody.AddForceAtPosition(force * direction, hit.point);
			}		
			GameObject hole = null;
			if(hit.transform.tag == "Untagged")
				hole = untagged;
			if(hit.transform.tag == "Concrete")
				hole = Concrete;
			if(hit.transform.tag == "Wood")
				hole = Wood;
			if(hit.transform.tag == "Metal")
				hole = Metal;
			if(hit.transform.tag == "Dirt")
				hole = Dirt;
			if(hole)
			{
				GameObject bulletHole = Object.Instantiate(hole, contact, rotation) as GameObject;
				hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
				// Parenting the hole to the hit object makes it follow that object and go with it
				// when it is destroyed.
				bulletHole.transform.parent = hit.transform;
			}
			if(hit.transform.tag == "canBeUsed")
			{
				hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			}
			if(hit.transform.tag == "Enemy")
			{
				// Reads the collider's own tag, since hit.transform belongs to the rigidbody when
				// there is one; a Shpere collider gets 200, any other part 100.
				if(hit.collider.gameObject.tag == "Shpere")
				{
					hit.collider.SendMessageUpwards("ApplyDamage", 200f, SendMessageOptions.DontRequireReceiver);
				}
				else
					hit.collider.SendMessageUpwards("ApplyDamage", 100f, SendMessageOptions.DontRequireReceiver);
				yield return new WaitForSeconds(0.02f);
				Object.Instantiate(Blood, contact, rotation);
				if (Physics.Raycast(position, direction, out hit, range, layerMask.value))
				{
					if (hit.rigidbody)
					{
						hit.rigidbody.AddForceAtPosition(force * direction, hit.point);
					}
				}
			}
		}
		weaponAnim.animation.Rewind("SniperFireAnim");
		weaponAnim.animation.Play("SniperFireAnim");

		spark.active = true;
		yield return new WaitForSeconds(0.01f);
		if(spark.active)
			spark.active = false;
	}
	
	public virtual IEnumerator OutOfAmmo()
	{
		if (playing) yield break;
		playing = true;
		yield return new WaitForSeconds(0.2f);
		audio.PlayOneShot(soundEmpty, 0.7f);
		playing = false;
	}
	
	public virtual IEnumerator lifeLose()
	{
		health-=20;
		lives.text = "Health : " + health + "%";
		// At 0 or below the blood overlay is left on, and MissionFaild stops the clock 1.5 s
		// later.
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
	public virtual IEnumerator MissionFaild()
	{
		yield return new WaitForSeconds(1.5f);
		missionFaild.active = true;
		sniperScript.active = false;
		// Stops the once-a-second TimerStart and clears the clock.
		CancelInvoke("TimerStart");
		minutes = 0;
		seconds = 0;
	}
	public virtual IEnumerator MissionCompleted()
	{
		timeOut = true;
		yield return new WaitForSeconds(1.5f);
		missionCompleted.active = true;
		sniperScript.active = false;
	}
	public virtual IEnumerator AddScore(int sc)
	{
		// Only 200 and 150 count, and any other amount is ignored. Only the zombie branch shows
		// sco, and its text is not set here.
		if(sc==200)
		{
			zombCount++;
			sco.active = true;
			zombiesKilled.text = "Zombies : " + zombCount;
			yield return new WaitForSeconds(1.5f);
			sco.active = false;
		}
		else if(sc == 150)
		{
			spiderCount++;
			spidersKilled.text = "Spiders : " + spiderCount;
		}
	}

	public virtual void TimerStart()
	{
		if(!timeOut)
		{
			seconds++;
			// At 59 seconds the next tick gives 60, which becomes minutes + 1 and seconds 0.
			// Minutes 1 with seconds 7 shows 01:07, and with 42 shows 01:42; the fixed leading 0
			// fits because minutes stops at 3.
			if(seconds == 60)
			{
				minutes++;
				seconds = 0;
			}
			if(seconds <=9)
				timerText.text = "0"+minutes+":0"+seconds;
			else
				timerText.text = "0"+minutes+":"+seconds;
			// Checked every tick, so completion is noticed within a second of the tenth kill of
			// the slower kind.
			if(zombCount >= 10 && spiderCount >= 10)
				StartCoroutine(MissionCompleted());
		}
		// This test sits outside the timeOut guard. Once counting stops at 3 minutes, minutes
		// stays 3 and this block runs on every later tick, restarting MissionCompleted or
		// MissionFaild each second; only MissionFaild cancels the timer.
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
