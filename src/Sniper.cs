/*
 * Runs a sniper weapon for a touch game. Each frame, Update advances the round timer and checks
 * for a kill that ends the round. It reads the Fire button and touches on the fire and sit/stand
 * textures. fireSniper limits shots by fireRate and starts fireOneBullet, which spends ammo,
 * raycasts from the main camera, spawns decals or blood, and messages enemies found by the name
 * "Enemy" plus a 1-based index. The static fields life, killing1, bulletUsed and zeroBullet are
 * shared state that Start resets, and results are kept in PlayerPrefs keys such as "bulletUsed",
 * "duration", "best" and "unlocked".
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

[Serializable]
public class Sniper : MonoBehaviour
{
	/// <summary>
	/// Sets inspector defaults. Etag[i] pairs with enemy[i] and with the scene object named "Enemy"
	/// plus i+1, so all three must keep the same order.
	/// </summary>
	public Sniper()
	{
		Mode = FireMode.semi;
		damage = 50;
		bulletsPerMag = 50;
		reloadTime = 2;
		drawTime = 1f;
		fireRate = 0.1f;
		range = 1000;
		force = 500;
		inaccuracyIncreaseOverTime = 0.01f;
		inaccuracyDecreaseOverTime = 0.5f;
		triggerTime = 0.05f;
		baseInaccuracyAIM = 0.005f;
		baseInaccuracyHIP = 1.5f;
		maxInaccuracyHIP = 5;
		maxInaccuracyAIM = 1;
		aimSpeed = 0.25f;
		zoomSpeed = 0.5f;
		FOV = 40;
		m_LastFrameShot = -1;
		adjustMaxCroshairSize = 6;
		Etag = new string[]{"Enemy1", "Enemy2", "Enemy3", "Enemy4", "Enemy5"};
		frndrange = 100;
		timeCounter = true;
		bullet_distance = 5;
	}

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

	/// <summary>
	/// Rounds in the magazine; Update clamps it at 0 and sets zeroBullet when it gets there.
	/// </summary>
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

	/// <summary>
	/// Recomputed after every shot as bulletsPerMag minus bulletsLeft, e.g. 50 - 47 = 3, and saved
	/// to PlayerPrefs once a kill ends the round.
	/// </summary>
	[NonSerialized]
	public static int bulletUsed;

	public GUITexture fire;

	public int score;

	public GUIText scoreGUI;

	public GameObject blood;

	public AudioClip die;

	/// <summary>
	/// Static, so Start resets it to 3 for each new round; Over lowers it by one per call.
	/// </summary>
	[NonSerialized]
	public static int life = 3;

	public GameObject gameOver;

	public GameObject[] GUIObjects;

	public GameObject sniperScript;

	public GUIText scorePopup;

	public GUIText lives;

	public GameObject spark;

	public GameObject[] enemy;

	public string[] Etag;

	private float frndDistance;

	/// <summary>
	/// Radius around a hit enemy within which other enemies are alerted with callRotate.
	/// </summary>
	public float frndrange;

	public GUIText total_bullets;

	public GameObject Win;

	private object madic_kit;

	/// <summary>
	/// Once this reaches 1 or more, Update treats the round as won.
	/// </summary>
	[NonSerialized]
	public static int killing1;

	public float timer;

	public bool timeCounter;

	public GUITexture sit_stand;

	public Texture2D[] sit_stand_Selectors;

	public bool sit;

	public GameObject wall;

	/// <summary>
	/// Radius around the ray's impact point within which an enemy counts as near the shot.
	/// </summary>
	public float bullet_distance;

	private float hitPoint;

	public GameObject Ebullet;

	public AudioClip wireless;

	public AudioClip wireless1;

	public bool instruction;

	public GameObject bg_Music;

	public GameObject bg_Music1;

	/// <summary>
	/// Set when bulletsLeft reaches 0; only Start clears it.
	/// </summary>
	[NonSerialized]
	public static bool zeroBullet;

	public virtual void Start()
	{
		zeroBullet = false;
		killing1 = 0;
		sit = false;
		GameObject.Find("FPS Player Mobile").SendMessage("stand_Rot", SendMessageOptions.DontRequireReceiver);
		Ebullet.tag = "EnemyBullet";
		instruction = true;
		bg_Music.active = true;
		bg_Music1.active = false;
		// A stored "ON" of 0 plays this object's audio and 1 stops it; any other value leaves it
		// as it is.
		if (PlayerPrefs.GetInt("ON") == 0)
		{
			audio.Play();
		}
		else
		{
			if (PlayerPrefs.GetInt("ON") == 1)
			{
				audio.Stop();
			}
		}
		PlayerPrefs.SetInt("bulletUsed", 0);
		PlayerPrefs.SetInt("killed", 0);
		weaponCamera = GameObject.FindWithTag("WeaponCamera");
		mainCamera = GameObject.FindWithTag("MainCamera");
		player = GameObject.FindWithTag("Player");
		score = 0;
		bulletsLeft = bulletsPerMag;
		total_bullets.text = string.Empty + bulletsLeft;
		bulletUsed = bulletsPerMag;
		aiming = false;
		life = 3;
	}

	public virtual void Update()
	{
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
		// This block runs on every frame while killing1 stays set, so the saves, stopTimer and
		// Winer repeat each frame.
		if (killing1 >= 1)
		{
			PlayerPrefs.SetInt("bulletUsed", bulletUsed);
			PlayerPrefs.SetInt("kitUsed", RuntimeServices.UnboxInt32(madic_kit));
			stopTimer();
			EnemyFire.is_game_over = true;
			Winer();
			PlayerPrefs.SetInt("counterStrike", 1);
			if (PlayerPrefs.GetInt("unlocked") < 1)
			{
				PlayerPrefs.SetInt("unlocked", 1);
			}
		}
		if (Input.GetButtonDown("Fire"))
		{
			fireSniper();
		}
		// Only touches in the Began phase count. The fire texture is tested first, so a touch over
		// both textures fires the weapon.
		if (Input.touchCount > 0)
		{
			Touch[] touches = Input.touches;
			for (int touchIndex = 0; touchIndex < touches.Length; touchIndex++)
			{
				if (touches[touchIndex].phase == TouchPhase.Began)
				{
					if (fire.HitTest(touches[touchIndex].position))
					{
						fireSniper();
					}
					else
					{
						if (sit_stand.HitTest(touches[touchIndex].position))
						{
							Vector3 position;
							// Toggles between two fixed poses. Each axis is set through a copy
							// because transform.position returns a struct copy. Standing restores
							// the "EnemyBullet" tag on Ebullet; sitting changes it to "Bullet".
							if (sit)
							{
								sit = false;
								sit_stand.texture = sit_stand_Selectors[0];
								position = player.transform.position;
								position.x = 161.8f;
								player.transform.position = position;
								position = player.transform.position;
								position.y = 376.89f;
								player.transform.position = position;
								position = player.transform.position;
								position.z = -485;
								player.transform.position = position;
								GameObject.Find("FPS Player Mobile")
									.SendMessage("stand_Rot", SendMessageOptions.DontRequireReceiver);
								Ebullet.tag = "EnemyBullet";
							}
							else
							{
								sit = true;
								sit_stand.texture = sit_stand_Selectors[1];
								Ebullet.tag = "Bullet";
								position = player.transform.position;
								position.x = 163;
								player.transform.position = position;
								position = player.transform.position;
								position.y = 375.29f;
								player.transform.position = position;
								position = player.transform.position;
								position.z = -486.5f;
								player.transform.position = position;
								GameObject.Find("FPS Player Mobile")
									.SendMessage("sitRot", SendMessageOptions.DontRequireReceiver);
							}
						}
					}
				}
			}
		}
		// In auto mode, holding Fire calls fireSniper every frame, and fireRate alone limits the
		// rate of fire.
		if (Input.GetButton("Fire") && Mode == FireMode.auto)
		{
			fireSniper();
			if (bulletsLeft > 0)
			{
				isFiring = true;
			}
		}
		// Returns from aim to hip: it recomputes the move vector and shows every child renderer
		// except muzzle_flash.
		if (aiming)
		{
			aiming = false;
			inScope = false;
			curVect = hipPosition - transform.localPosition;
			Component[] renderers = GetComponentsInChildren(typeof(Renderer));
			for (int rendererIndex = 0; rendererIndex < renderers.Length; rendererIndex++)
			{
				if (renderers[rendererIndex].name != "muzzle_flash")
				{
					renderers[rendererIndex].renderer.enabled = true;
				}
			}
		}
		// Moves toward hipPosition at curVect/aimSpeed per second and snaps into place when the
		// next step would reach it. For example, a 0.5 vector with aimSpeed 0.25 gives 2 units per
		// second, or 0.04 in a 0.02 s frame.
		if (Mathf.Abs(Vector3.Distance(transform.localPosition, hipPosition))
			>= (curVect.magnitude / aimSpeed) * Time.deltaTime)
		{
			transform.localPosition = transform.localPosition + (curVect / aimSpeed) * Time.deltaTime;
		}
		else
		{
			transform.localPosition = hipPosition;
		}
		// While firing, spread grows by inaccuracyIncreaseOverTime per frame. The lower bound is
		// checked last, so it wins if the two bounds cross.
		if (isFiring)
		{
			triggerTime += inaccuracyIncreaseOverTime;
		}
		if (triggerTime >= maximumInaccuracy)
		{
			triggerTime = maximumInaccuracy;
		}
		if (triggerTime <= baseInaccuracy)
		{
			triggerTime = baseInaccuracy;
		}
		// isFiring is cleared as soon as a shot has pushed nextFireTime into the future.
		if (nextFireTime > Time.time)
		{
			isFiring = false;
		}
	}

	/// <summary>
	/// Shows the win object and turns off both music objects.
	/// </summary>
	public virtual void Winer()
	{
		Win.active = true;
		bg_Music.active = false;
		bg_Music1.active = false;
	}

	public virtual void LateUpdate()
	{
	}

	public virtual void OnGUI()
	{
	}

	/// <summary>
	/// When empty, the click sound is started only at exactly 0; Update's clamp brings any negative
	/// count back to 0.
	/// </summary>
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
		// After a pause, the next fire time is moved back to just before now, so the loop fires
		// exactly once. For example, with fireRate 0.1, Time.time 5.0 and nextFireTime 3.0: 4.9 >
		// 3.0, so it becomes 5.0 - dt, one shot fires, and the next is allowed at 5.1.
		if (Time.time - fireRate > nextFireTime)
		{
			nextFireTime = Time.time - Time.deltaTime;
		}
		while (nextFireTime < Time.time)
		{
			StartCoroutine(fireOneBullet());
			nextFireTime = Time.time + fireRate;
			Debug.Log(PlayerPrefs.GetInt("ON"));
			// When "ON" is not 0, the shot sound is skipped and the source is stopped.
			if (PlayerPrefs.GetInt("ON") == 0)
			{
				audio.PlayOneShot(soundFire);
			}
			else
			{
				audio.Stop();
			}
		}
	}

	/// <summary>
	/// The round is spent and the counter updated before any wait, so ammo drops at once even
	/// though the hit is resolved later. The spark stays visible for about 0.01 s.
	/// </summary>
	public virtual IEnumerator fireOneBullet()
	{
		bulletsLeft = bulletsLeft - 1;
		total_bullets.text = string.Empty + bulletsLeft;
		bulletUsed = bulletsPerMag - bulletsLeft;
		weaponAnim.animation.Play("SniperFireAnim");
		spark.active = true;
		yield return new WaitForSeconds(0.01f);
		if (spark.active == true)
		{
			spark.active = false;
		}
		Vector3 shotDirection;
		shotDirection = mainCamera.transform
			.TransformDirection(new Vector3(Random.Range(-0.05f, 0.05f)
					* triggerTime / 3, Random.Range(-0.05f, 0.05f) * triggerTime / 3, 1));
		RaycastHit hitInfo;
		Vector3 parentPosition;
		Vector3 hitPosition = default(Vector3);
		Quaternion hitRotation = default(Quaternion);
		GameObject untaggedDecal;
		GameObject wallDecal;
		GameObject hitEnemy;
		GameObject bloodEffect;
		bool radioDue = false;
		hitInfo = default(RaycastHit);
		parentPosition = transform.parent.position;
		// The hit test uses the camera's forward axis from its position and is limited to range.
		if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward,
				out hitInfo, range))
		{
			hitPosition = hitInfo.point;
			hitRotation = Quaternion.FromToRotation(Vector3.up, hitInfo.normal);
			// Every enemy within bullet_distance of the impact gets callRotate. For example, index
			// 2 is messaged as "Enemy3".
			for (int enemyIndex = 0; enemyIndex < enemy.Length; enemyIndex++)
			{
				hitPoint = Vector3.Distance(hitInfo.point, enemy[enemyIndex].transform.position);
				if (hitPoint < bullet_distance)
				{
					GameObject.Find("Enemy" + (enemyIndex + 1))
						.SendMessage("callRotate", SendMessageOptions.DontRequireReceiver);
					// On the first qualifying shot with sound on, the radio sequence is due; it
					// plays at the end, after this shot's decals and enemy hits.
					if (instruction == true && PlayerPrefs.GetInt("ON") == 0)
					{
						instruction = false;
						radioDue = true;
					}
				}
			}
			if (hitInfo.transform.tag == "Untagged")
			{
				// The decal is parented to the hit object so it follows it. "Wall" hits use the
				// Concrete prefab.
				untaggedDecal = Object.Instantiate(untagged, hitPosition, hitRotation) as GameObject;
				untaggedDecal.transform.parent = hitInfo.transform;
			}
			if (hitInfo.transform.tag == "Wall")
			{
				wallDecal = Object.Instantiate(Concrete, hitPosition, hitRotation) as GameObject;
				wallDecal.transform.parent = hitInfo.transform;
			}
		}
		hitEnemy = null;
		for (int hitIndex = 0; hitIndex < enemy.Length; hitIndex++)
		{
			// The null check covers a missed ray, where hitInfo keeps its default. Etag is indexed
			// by enemy index, so it must be at least as long as enemy.
			if (hitInfo.transform != null && hitInfo.transform.tag == Etag[hitIndex])
			{
				hitEnemy = enemy[hitIndex];
				GameObject.Find("Enemy" + (hitIndex + 1))
					.SendMessage("hitCount", SendMessageOptions.DontRequireReceiver);
				bloodEffect = Object.Instantiate(Blood, hitPosition, hitRotation) as GameObject;
			}
		}
		// Alerts every enemy within frndrange of the hit one, including the hit enemy itself at
		// distance 0.
		if (hitEnemy != null)
		{
			for (int otherIndex = 0; otherIndex < enemy.Length; otherIndex++)
			{
				frndDistance = Vector3.Distance(hitEnemy.transform.position,
						enemy[otherIndex].transform.position);
				if (frndDistance < frndrange)
				{
					GameObject.Find("Enemy" + (otherIndex + 1))
						.SendMessage("callRotate", SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		// The radio sequence takes 2+3+5 = 10 s after the shot is resolved.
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

	/// <summary>
	/// The playing flag stops overlapping empty clicks; each one takes 0.4 s.
	/// </summary>
	public virtual IEnumerator OutOfAmmo()
	{
		if (reloading || playing)
		{
			yield break;
		}
		playing = true;
		yield return new WaitForSeconds(0.2f);
		if (PlayerPrefs.GetInt("ON") == 0) PlayAudioClip(soundEmpty, transform.position, 0.7f);
		yield return new WaitForSeconds(0.2f);
		playing = false;
	}

	/// <summary>
	/// Plays on a temporary object that is destroyed after the clip's length, with pitch varied by
	/// up to 5% either way.
	/// </summary>
	public virtual AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
	{
		GameObject go;
		AudioSource source;
		go = new GameObject("One shot audio");
		go.transform.position = position;
		source = (AudioSource)go.AddComponent(typeof(AudioSource));
		source.clip = clip;
		source.volume = volume;
		source.pitch = Random.Range(0.95f, 1.05f);
		source.Play();
		Object.Destroy(go, clip.length);
		return source;
	}

	/// <summary>
	/// Refills instantly. reloading is set and cleared in the same call, so fireSniper never sees
	/// it true from here.
	/// </summary>
	public virtual void Reload()
	{
		if (reloading)
		{
			return;
		}
		reloading = true;
		bulletsLeft = bulletsPerMag;
		reloading = false;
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

	/// <summary>
	/// At zero lives it shows game over, moves this object to z -500, deactivates sniperScript and
	/// cancels pending AddZombies invokes on this behaviour. Otherwise it flashes blood for 0.5 s.
	/// </summary>
	public virtual IEnumerator Over()
	{
		life = life - 1;
		lives.text = "Lives : " + life;
		if (life <= 0)
		{
			gameOver.active = true;
			blood.active = true;
			Vector3 position = transform.position;
			position.z = -500;
			transform.position = position;
			sniperScript.active = false;
			CancelInvoke("AddZombies");
		}
		else
		{
			blood.active = true;
			yield return new WaitForSeconds(0.5f);
			blood.active = false;
		}
	}

	/// <summary>
	/// Shows "+sc" for 1.5 s and raises "best" when it is beaten. If calls overlap, an earlier
	/// call's hide can close a later popup.
	/// </summary>
	public virtual IEnumerator AddScore(int sc)
	{
		scorePopup.text = "+" + sc;
		scorePopup.active = true;
		score += sc;
		scoreGUI.text = "Score : " + score;
		if (score > PlayerPrefs.GetInt("best"))
		{
			PlayerPrefs.SetInt("best", score);
		}
		yield return new WaitForSeconds(1.5f);
		scorePopup.active = false;
	}

	/// <summary>
	/// Saves the duration as whole seconds, e.g. 73.9 becomes 73.
	/// </summary>
	public virtual void stopTimer()
	{
		timeCounter = false;
		audio.Stop();
		PlayerPrefs.SetInt("duration", (int)timer);
	}

	public virtual void Main()
	{
	}
}
