/*
 * Runs a sniper weapon for one level with touch and button controls: it counts ammo, casts shots
 * from the main camera, spawns impact effects, alerts enemies near each hit and ends the level
 * after four kills. Start resets the static counters, PlayerPrefs stats and music objects. Update
 * then polls input every frame and sends fire presses to fireSniper, which enforces the fireRate
 * cooldown and starts a fireOneBullet coroutine for each shot. The statics killing6, life,
 * bulletUsed and zeroBullet are shared with other scripts, and killing6 is read here to trigger
 * the win. The PlayerPrefs key "ON" gates sound: 0 plays it and 1 stops it.
 */
using System.Collections;
using UnityEngine;

public class SniperMan6 : MonoBehaviour
{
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

	public float drawTime = 1;

	private int bulletsLeft;

	public float fireRate = 0.1f;

	public float range = 1000;

	public float force = 500;

	private float baseInaccuracy = 0.0f;

	public float inaccuracyIncreaseOverTime = 0.01f;

	public float inaccuracyDecreaseOverTime = 0.5f;

	private float maximumInaccuracy = 0.0f;
	private float triggerTime = 0.05f;

	public float baseInaccuracyAIM = 0.005f;
	public float baseInaccuracyHIP = 1.5f;
	public float maxInaccuracyHIP = 5.0f;
	public float maxInaccuracyAIM = 1.0f;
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
	private float nextFireTime = 0.0f;
	private bool reloading = false;
	private bool draw = false;
	private GameObject weaponCamera;
	private GameObject mainCamera;
	private GameObject player;
	[HideInInspector]
	public bool selected = false;
	private bool isFiring = false;
	private bool playing = false;
	private float adjustMaxCroshairSize = 6;


	public GUITexture fire;

	public static int life = 3;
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
	/// Index x pairs Etag[x] with enemy[x] and with the scene object named "Enemy" + (x + 1), so
	/// enemy must have no more entries than Etag or the tag loop goes out of range.
	/// </summary>
	public string[] Etag = { "Enemy1", "Enemy2", "Enemy3", "Enemy4", "Enemy5", "Enemy6", "Enemy7" };
	private float frndDistance;
	public float frndrange = 100;
	public GUIText total_bullets;
	public GameObject Win;

	public static object bulletUsed;
	private object madic_kit;
	public static int killing6 = 0;

	public float timer = 0.0f;
	public bool timeCounter = true;


	public GUITexture sit_stand;
	public Texture2D[] sit_stand_Selectors;
	public bool sit;
	public GameObject wall;
	public float bullet_distance = 5;
	private float hitPoint;
	public GameObject Ebullet;
	public AudioClip wireless;
	public AudioClip wireless1;
	public bool instruction;
	//music
	public GameObject bg_Music;
	public GameObject bg_Music1;
	public GameObject Stage_bg_Music;
	public GameObject Stage_bg_Music1;
	public static bool zeroBullet = false;

	/// <summary>
	/// Static fields outlive a scene reload, so zeroBullet, killing6 and life are reset here;
	/// otherwise a replayed level would carry over the previous kill count.
	/// </summary>
	public void Start()
	{
		zeroBullet = false;
		killing6 = 0;

		sit = false;
		// The stand pose matches sit = false and the "EnemyBullet" tag, the same state the
		// sit/stand toggle restores.
		GameObject.Find("FPS Player Mobile").SendMessage("stand_Rot", SendMessageOptions.DontRequireReceiver);
		Ebullet.tag = "EnemyBullet";

		instruction = true;
		bg_Music.active = true;
		bg_Music1.active = false;
		Stage_bg_Music.active = false;
		Stage_bg_Music1.active = false;
		//music start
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
		total_bullets.text = "" + bulletsLeft;
		aiming = false;
		life = 3;
	}

	public void Update()
	{
		// Negative counts are clamped to zero, and zeroBullet stays true until the next Start.
		if (bulletsLeft <= 0)
		{
			bulletsLeft = 0;
			zeroBullet = true;
		}

		if (timeCounter)
			timer += Time.deltaTime;

		madic_kit = PlayerPrefs.GetInt("kitUsed");

		// Nothing here lowers killing6, so once it reaches four this block runs on later frames
		// too; stopTimer has already cleared timeCounter, so the stored duration stays the same.
		if (killing6 >= 4)
		{
			PlayerPrefs.SetInt("bulletUsed", (int)bulletUsed);
			PlayerPrefs.SetInt("kitUsed", (int)madic_kit);


			stopTimer();

			EnemyFire.is_game_over = true;
			Debug.Log("EnemyFire" + EnemyFire.is_game_over);
			StartCoroutine(Winer());
			PlayerPrefs.SetInt("counterStrike", 6);
			// The unlocked level is only ever raised, so a stored 8 stays 8 rather than dropping
			// to 6.
			if (PlayerPrefs.GetInt("unlocked") < 6) {
				PlayerPrefs.SetInt("unlocked", 6);
			}

		}

		// A press can reach fireSniper here and again from the held-button check below in the same
		// frame; the cooldown in fireSniper keeps it to one shot.
		if (Input.GetButtonDown("Fire"))
		{

			fireSniper();

		}

		if (Input.touchCount > 0)
		{

			// Each touch that began this frame is tested against both the fire button and the
			// sit/stand button, so one touch inside both would fire and toggle.
			for (int i = 0; i < Input.touches.Length; i++) {
				Touch touch = Input.touches[i];

				if (touch.phase == TouchPhase.Began) {
					if (fire.HitTest(touch.position))
					{
						fireSniper();
					}

					if (sit_stand.HitTest(touch.position))
					{
						// The toggle swaps the player between two fixed world positions and
						// switches the button texture; while sitting, Ebullet is tagged "Bullet"
						// instead of "EnemyBullet".
						if (sit == true)
						{

							sit = false;
							sit_stand.texture = sit_stand_Selectors[0];

							Vector3 pos = player.transform.position;
							pos.x = 161.8f;
							pos.y = 376.89f;
							pos.z = -485f;
							player.transform.position = pos;

							GameObject.Find("FPS Player Mobile").SendMessage("stand_Rot", SendMessageOptions.DontRequireReceiver);
							Ebullet.tag = "EnemyBullet";

						}
						else {
							sit = true;
							sit_stand.texture = sit_stand_Selectors[1];
							Ebullet.tag = "Bullet";

							Vector3 pos = player.transform.position;
							pos.x = 163f;
							pos.y = 375.29f;
							pos.z = -486.5f;
							player.transform.position = pos;

							GameObject.Find("FPS Player Mobile").SendMessage("sitRot", SendMessageOptions.DontRequireReceiver);
						}
					}// end sit_stand if
				}	//end Began if
			}//End for
		}// End input if 

		// Check for firing
		if (Input.GetButton("Fire") && Mode == FireMode.auto) {
			fireSniper();
			if (bulletsLeft > 0)
				isFiring = true;
		}

		// aiming code here
		if (aiming)
		{

			aiming = false;
			inScope = false;
			curVect = hipPosition - transform.localPosition;
			Component[] renderers = GetComponentsInChildren(typeof(Renderer));
			foreach (Renderer r in renderers)
			{
				if (r.name != "muzzle_flash")
					r.renderer.enabled = true;
			}
		}
		// else check if weapon is off aim position and move back towards it
		if (Mathf.Abs(Vector3.Distance(transform.localPosition, hipPosition)) >= curVect.magnitude / aimSpeed * Time.deltaTime)
		{
			transform.localPosition = transform.localPosition + ((curVect / aimSpeed) * Time.deltaTime);
		}
		else
		{
			transform.localPosition = hipPosition;
		}

		// make sure triggerTime is in range of baseInaccuracy and maximumInaccuracy
		if (isFiring)
			triggerTime += inaccuracyIncreaseOverTime;
		// The maximum check runs first, so if the bounds ever cross, baseInaccuracy wins.
		if (triggerTime >= maximumInaccuracy)
			triggerTime = maximumInaccuracy;
		if (triggerTime <= baseInaccuracy)
			triggerTime = baseInaccuracy;

		if (nextFireTime > Time.time)
			isFiring = false;

	}

	public IEnumerator Winer()
	{
		yield return new WaitForSeconds(1);
		this.Win.active = true;
		bg_Music.active = false;
		bg_Music1.active = false;
		Stage_bg_Music.active = false;
		Stage_bg_Music1.active = false;
	}


	public void fireSniper() {
		// Only exactly zero bullets plays the empty click; Update has already clamped negative
		// counts to zero.
		if ((reloading) || (bulletsLeft <= 0))
		{

			if (bulletsLeft == 0)
				StartCoroutine(OutOfAmmo());
		}
		else {
			// After an idle gap longer than fireRate, nextFireTime is rewound to just before now
			// so the loop fires once. For example, with fireRate 0.1 and a last shot at 5.0,
			// nextFireTime is 5.1; at 5.3 it becomes 5.3 minus the frame time, one bullet fires,
			// and the next allowed time is 5.4.
			if (Time.time - fireRate > nextFireTime)
				nextFireTime = Time.time - Time.deltaTime;

			// Keep firing until we used up the fire time
			while (nextFireTime < Time.time) {
				StartCoroutine(fireOneBullet());
				nextFireTime = Time.time + fireRate;

				if (PlayerPrefs.GetInt("ON") == 0)
				{
					audio.PlayOneShot(soundFire);

				}
			}
		}
	}

	public IEnumerator fireOneBullet() {


		// The ammo count and label update before the coroutine yields, so bulletUsed equals
		// bulletsPerMag - bulletsLeft; for example, 50 - 47 = 3.
		this.bulletsLeft -= 1;
		total_bullets.text = "" + bulletsLeft;


		bulletUsed = bulletsPerMag - bulletsLeft;

		weaponAnim.animation.Play("SniperFireAnim");
		spark.active = true;
		// The spark shows for at least one frame, and the ray is cast after this wait, using the
		// camera pose from that later frame.
		yield return new WaitForSeconds(0.01f);
		if (spark.active == true)
			spark.active = false;


		Vector3 randomVect = mainCamera.transform.TransformDirection(new Vector3(Random.Range(-0.05f, 0.05f) * triggerTime / 3, Random.Range(-0.05f, 0.05f) * triggerTime / 3, 1));
		RaycastHit hit;

		Vector3 parentPosition = transform.parent.position;
		bool radioDue = false;

		if (Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, range))
		{

			Vector3 end = hit.point;
			Quaternion rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);


			// Every enemy within bullet_distance of the impact is sent "callRotate". The first
			// such alert with sound on clears instruction, so the radio sequence plays once per
			// level.
			for (int i = 0; i < enemy.Length; i++)
			{
				hitPoint = Vector3.Distance(hit.point, enemy[i].transform.position);
				Debug.Log("hitPoint" + hitPoint);



				if (hitPoint < bullet_distance)
				{
					GameObject.Find("Enemy" + (i + 1)).SendMessage("callRotate", SendMessageOptions.DontRequireReceiver);

					if (instruction == true && PlayerPrefs.GetInt("ON") == 0)
					{
						instruction = false;
						radioDue = true;
					}

				}


			}//end for


			// Impact effects are parented to the hit transform so they move with that object.
			if (hit.transform.tag == "Untagged")
			{
				GameObject bulletInstanceunT = Instantiate(untagged, end, rotation) as GameObject;
				// Position correctly in relation with the surface
				bulletInstanceunT.transform.parent = hit.transform;
			}

			if (hit.transform.tag == "Wall")
			{

				GameObject bulletInstanceW = Instantiate(Concrete, end, rotation) as GameObject;
				// Position correctly in relation with the surface
				bulletInstanceW.transform.parent = hit.transform;
			}

			GameObject hitedObject = null;

			// A tag match sends "hitCount" to the matching EnemyN object and spawns blood that is
			// not parented.
			for (int x = 0; x < enemy.Length; x++)
			{
				if (hit.transform.tag == Etag[x])

				{
					hitedObject = enemy[x];


					Debug.Log("hitedObject" + hitedObject);

					GameObject.Find("Enemy" + (x + 1)).SendMessage("hitCount", SendMessageOptions.DontRequireReceiver);
					GameObject bulletInstance = Instantiate(Blood, end, rotation) as GameObject;

				}
			}



			// Enemies within frndrange of the hit enemy also turn, and the hit enemy itself is
			// included because its distance is zero.
			for (int j = 0; j < enemy.Length; j++)
			{

				if (hitedObject != null)
				{
					frndDistance = Vector3.Distance(hitedObject.transform.position, enemy[j].transform.position);
					if (frndDistance < frndrange)
					{
						GameObject.Find("Enemy" + (j + 1)).SendMessage("callRotate", SendMessageOptions.DontRequireReceiver);
						Debug.Log("found");
					}
				}

			}//end for


		}//end if

		// Timeline from the alert: stage music at 0 s, bg_Music1 at 2 s, the first radio clip and
		// Stage_bg_Music1 at 5 s, and the second clip at 12 s.
		if (radioDue)
		{
			bg_Music.active = false;
			Stage_bg_Music.active = true;
			yield return new WaitForSeconds(2);
			bg_Music1.active = true;
			yield return new WaitForSeconds(3);
			audio.PlayOneShot(wireless);
			Stage_bg_Music1.active = true;

			yield return new WaitForSeconds(7);
			audio.PlayOneShot(wireless1);
		}
	}



	/// <summary>
	/// The playing flag makes repeated calls wait, so a held fire button gives at most one empty
	/// click per 0.4 seconds.
	/// </summary>
	public IEnumerator OutOfAmmo() {
		if ((reloading) || (playing))
			yield break;

		playing = true;

		yield return new WaitForSeconds(0.2f);

		if (PlayerPrefs.GetInt("ON") == 0) audio.PlayOneShot(soundEmpty);

		// wait to reload
		yield return new WaitForSeconds(0.2f);
		playing = false;

	}

	/// <summary>
	/// Refills the magazine to bulletsPerMag at once; it does not update the total_bullets label or
	/// zeroBullet.
	/// </summary>
	public void Reload() {

		if (reloading)
			return;

		reloading = true;


		bulletsLeft = bulletsPerMag;
		reloading = false;

	}







	/// <summary>
	/// Casting to int drops the fractional part, so 73.8 seconds is stored as 73.
	/// </summary>
	public void stopTimer()
	{
		timeCounter = false;

		PlayerPrefs.SetInt("duration", (int)timer);
	}
}
