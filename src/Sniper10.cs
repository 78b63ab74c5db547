/*
 * Mission 10's gun: it fires as Sniper5-9 do. BeastAI10 sends LifeLose while the static life is
 * above 0, and the last life fails the mission (missionlFailed_10). ZombieDamage_10 sends
 * AddScore(200) and BeastAI10 AddScore(150); the score adds up and the best is kept under
 * "best_leve10", which BestScore10 shows.
 */
using UnityEngine;
using System.Collections;

public class Sniper10 : MonoBehaviour 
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
	/// <summary>
	/// Private and set only here, so each load starts with 500 shots; only fireOneBullet lowers it.
	/// </summary>
	private int bulletsLeft = 500;
	public float fireRate = 0.1f;
	public float range = 1000;
	public float force = 500;
	private float triggerTime = 0.05f;
	private float nextFireTime;
	private bool playing;
	private GameObject mainCamera;

	[System.NonSerialized]
	public static int life = 3;
	public int score;

	public GUITexture fire;
	public GameObject blood;
	public GameObject missionFaild;
	public GameObject sniperScript;
	public GUIText sco;
	public GUIText scoreGUI;
	public GUIText lives;
	public GameObject spark;

	public virtual void Start()
	{
		mainCamera = GameObject.FindWithTag("MainCamera");
		lives.fontStyle = FontStyle.Bold;
		life = 3;
		score = 0;
	}
	
	public virtual void Update()
	{
		// On the press frame GetButtonDown and GetButton are both true, and a touch can add a
		// third call, but the nextFireTime gate in fireSniper keeps the extra calls in that frame
		// from firing again.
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
		// If the last shot is older than one fireRate, the schedule restarts one frame back: at
		// Time.time 10 with deltaTime 0.02, nextFireTime becomes 9.98, the loop fires once and
		// leaves 10.08.
		if (Time.time - fireRate > nextFireTime)
		{
			nextFireTime = Time.time - Time.deltaTime;
		}
		// A frame longer than fireRate fires several bullets in one go; frames of 0.25 s at
		// fireRate 0.1 give three shots each.
		while (nextFireTime < Time.time)
		{
			StartCoroutine(fireOneBullet());
			nextFireTime += fireRate;
		}
	}
	
	public virtual IEnumerator fireOneBullet()
	{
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

		// Each side offset is at most 0.05 × 0.05/3 ≈ 0.00083. This direction feeds only the
		// pushes and the second raycast, while the hit test below uses the exact camera forward.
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
			GameObject hole = null;
			// Only these five tags get a hole and the flat damage; the tags exclude each other, so
			// at most one of them matches.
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
				bulletHole.transform.parent = hit.transform;
			}
			if(hit.transform.tag == "canBeUsed")
			{
				hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			}
			// RaycastHit.transform is the rigidbody's transform when one exists, so this tag test
			// sees the body, while the head test below reads the collider's own tag.
			if(hit.transform.tag == "Enemy")
			{
				if(hit.collider.gameObject.tag == "Shpere")
				{
					hit.collider.SendMessageUpwards("ApplyDamage", 200f, SendMessageOptions.DontRequireReceiver);
				}
				else
					hit.collider.SendMessageUpwards("ApplyDamage", 100f, SendMessageOptions.DontRequireReceiver);
				// The blood and the second push come 0.02 s later; that raycast reuses hit and
				// follows the spread direction from the parent, filtered by layerMask.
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
		// playing allows one empty click at a time while its 0.2 s wait is pending.
		if (playing) yield break;
		playing = true;
		yield return new WaitForSeconds(0.2f);
		audio.PlayOneShot(soundEmpty, 0.7f);
		playing = false;
	}
	
	public virtual IEnumerator LifeLose()
	{
		life--;
		lives.text = "Lives : " + life;
		blood.active = true;
		// On the last life the blood overlay stays on, because the coroutine ends before the step
		// that hides it.
		if(life<=0)
		{
			StartCoroutine(MissionFaild());
			yield break;
		}
		yield return new WaitForSeconds(0.5f);
		blood.active = false;
	}
	public virtual IEnumerator MissionFaild()
	{
		yield return new WaitForSeconds(1.5f);
		missionFaild.active = true;
		sniperScript.active = false;
	}
	// Shows "+sc" for 1.5 s and keeps the best score under "best_leve10", as Sniper.AddScore keeps
	// "best".
	public virtual IEnumerator AddScore(int sc)
	{
		sco.text = "+" + sc;
		sco.active = true;
		score += sc;
		scoreGUI.text = "Score : " + score;
		if(score > PlayerPrefs.GetInt("best_leve10"))
			PlayerPrefs.SetInt("best_leve10", score);
		yield return new WaitForSeconds(1.5f);
		sco.active = false;
	}
}
