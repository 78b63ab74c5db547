/*
 * Runs a sniper weapon in one level. Each frame it adds to a play timer, checks the win condition
 * and reads the Fire button and touches on the fire and sit/stand GUI textures. It also eases the
 * weapon back to its hip position. fireSniper throttles shots by fireRate and starts one
 * fireOneBullet coroutine for each shot that is due. That coroutine spends ammo, raycasts from the
 * main camera, spawns hit effects and messages the objects named "Enemy1" and up so they turn or
 * register hits. The static fields are reset in Start, and killing3 reaching 3 writes results to
 * PlayerPrefs and shows the win screen.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class SniperMan3 : MonoBehaviour 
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

		public float drawTime = 1.0f;
		private int bulletsLeft;

		public float fireRate = 0.1f;

		public float range = 1000;

		public float force = 500;

		private float baseInaccuracy;

		public float inaccuracyIncreaseOverTime = 0.01f;

		public float inaccuracyDecreaseOverTime = 0.5f;

		private float maximumInaccuracy;

		/// <summary>
		/// Scales the random spread in fireOneBullet and is clamped each frame in Update to the
		/// range from baseInaccuracy to maximumInaccuracy.
		/// </summary>
		private float triggerTime = 0.05f;

		public float baseInaccuracyAIM = 0.005f;

		public float baseInaccuracyHIP = 1.5f;

		public float maxInaccuracyHIP = 5f;

		public float maxInaccuracyAIM = 1f;

		public Vector3 hipPosition;

		public Vector3 aimPosition;

		private bool aiming;

		private Vector3 curVect;

		public float aimSpeed = 0.25f;

		public float scopeTime;

		private bool inScope;

		public float zoomSpeed = 0.5f;

		public int FOV = 40;
		public GUISkin mySkin;

		private int m_LastFrameShot = -1;

		private float nextFireTime = 0.0f;


		private bool reloading;

		private bool draw;

		private GameObject weaponCamera;

		private GameObject mainCamera;

		private GameObject player;

		[HideInInspector]
		public bool selected;

		private bool isFiring;

		private bool playing;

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
		/// Parallel to enemy: enemy[i] is matched by tag Etag[i] and messaged through the object
		/// named "Enemy"+(i+1), so enemy must not hold more entries than Etag.
		/// </summary>
		public string[] Etag = new string[] { "Enemy1", "Enemy2", "Enemy3", "Enemy4", "Enemy5", "Enemy6", "Enemy7" };
		private float frndDistance;
		public float frndrange = 100;
		public GUIText total_bullets;

		public GameObject Win;

		public static object bulletUsed;
		private object madic_kit;

		public static int killing3 = 0;
		public float timer;
		public bool timeCounter= true;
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

		public GameObject bg_Music;
		public GameObject bg_Music1;
		
		/// <summary>
		/// Set by Update once bulletsLeft reaches 0, and cleared only in Start.
		/// </summary>
		public static bool zeroBullet = false;

	
	public void Start()
	{
		
		// Static fields keep their values across scene loads, so Start resets them for a new
		// round.
		zeroBullet = false;
		killing3 = 0;
		sit = false;
		GameObject.Find ("FPS Player Mobile").SendMessage ("stand_Rot", SendMessageOptions.DontRequireReceiver);
		
		Ebullet.tag = "EnemyBullet";
		instruction = true;
		
		bg_Music.active = true;
		bg_Music1.active = false;
		
		// A value of 0 for "ON" plays this AudioSource and 1 stops it; any other value leaves it
		// as it is.
		if (PlayerPrefs.GetInt ("ON") == 0)
			audio.Play ();
		else if(PlayerPrefs.GetInt ("ON") == 1)
			audio.Stop ();
		
		PlayerPrefs.SetInt ("bulletUsed", 0);
		PlayerPrefs.SetInt ("killed", 0);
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
		if (bulletsLeft <= 0) 
		{
			bulletsLeft=0;
			zeroBullet=true;
		}

		if (timeCounter == true)
			timer += Time.deltaTime;

		// Read every frame so the win branch writes back the current kit count.
		madic_kit = PlayerPrefs.GetInt ("kitUsed");
		// Nothing here lowers killing3, so after the third kill this branch runs every frame and
		// starts a new Winer each time.
		if (killing3 >= 3) 
		{
	
			PlayerPrefs.SetInt ("bulletUsed", (int) bulletUsed);
			PlayerPrefs.SetInt ("kitUsed", (int) madic_kit);

			stopTimer ();
			EnemyFire.is_game_over = true;
			Debug.Log ("EnemyFire" + EnemyFire.is_game_over);
			
			StartCoroutine (Winer ());
			
			PlayerPrefs.SetInt ("counterStrike", 3);

			
			
			// Only raises the unlocked level and never lowers it.
			if (PlayerPrefs.GetInt ("unlocked") < 3) 
			{
				PlayerPrefs.SetInt ("unlocked", 3);
			}
		}
		
	
		if(Input.GetButtonDown("Fire"))
		{
			fireSniper();
		}		
		// Each touch that begins this frame is tested against both textures separately, so one
		// touch can both fire and toggle posture.
		if (Input.touchCount >0) {
			for(var i=0; i<Input.touches.Length; i++)
			{
				if(Input.touches[i].phase == TouchPhase.Began)
				{		
					if(fire.HitTest(Input.touches[i].position))
					{
						fireSniper();
					}

					if(sit_stand.HitTest(Input.touches[i].position))
					{
						// Posture writes fixed world coordinates one axis at a time: standing puts
						// the player at (161.8, 376.89, -485) and tags Ebullet "EnemyBullet",
						// while sitting uses (163, 375.29, -486.5) and "Bullet".
						if(sit==true)
						{
							sit=false;
							sit_stand.texture = sit_stand_Selectors[0];
							float xstand = 161.8f;
							Vector3 xStand = player.transform.position;
							xStand.x=xstand;
							player.transform.position = xStand;
							float Ystand = 376.89f;
							Vector3 YStand = player.transform.position;
							YStand.y=Ystand;
							player.transform.position = YStand;
							int zstand = -485;
							Vector3 zStand = player.transform.position;
							zStand.z=zstand;
							player.transform.position = zStand;
							
							GameObject.Find("FPS Player Mobile").SendMessage("stand_Rot",SendMessageOptions.DontRequireReceiver);
							Ebullet.tag="EnemyBullet";
						}
						else
						{
							sit=true;
							sit_stand.texture = sit_stand_Selectors[1];
							Ebullet.tag="Bullet";
							int xsit= 163;
							Vector3 xsiting = player.transform.position;
							xsiting.x=xsit;
							player.transform.position = xsiting;
							float Ysit = 375.29f;
							Vector3 YSit = player.transform.position;
							YSit.y=Ysit;
							player.transform.position = YSit;
							float zsit = -486.5f;
							Vector3 zSit = player.transform.position;
							zSit.z=zsit;
							player.transform.position = zSit;
							
							GameObject.Find("FPS Player Mobile").SendMessage("sitRot",SendMessageOptions.DontRequireReceiver);
						}
					}
				}
			}
		}

		// Holding Fire calls fireSniper every frame. A second call in the same frame fires
		// nothing, because the first call has already moved nextFireTime past Time.time.
		if (Input.GetButton ("Fire") && Mode == FireMode.auto) {
			fireSniper ();
			if (bulletsLeft > 0)
				isFiring = true;
		}
		if (aiming) {
			aiming = false;
			inScope = false;
			curVect = hipPosition - this.transform.localPosition;
			Component[] renderers = this.GetComponentsInChildren(typeof(Renderer));
			foreach (Renderer renderer in renderers) {
				if (renderer.name != "muzzle_flash") {
					renderer.renderer.enabled = true;
				}
			}
		}
		// Moves at curVect/aimSpeed units per second, and snaps to hipPosition once one frame's
		// step would overshoot. For example, a 0.5 offset with aimSpeed 0.25 moves 2 units per
		// second.
		if (Mathf.Abs(Vector3.Distance(transform.localPosition,hipPosition)) >= curVect.magnitude / aimSpeed * Time.deltaTime) {
			transform.localPosition += curVect / aimSpeed * Time.deltaTime;
		} else {
			transform.localPosition = hipPosition;
		}
		
		// Spread grows while firing. isFiring clears once the next allowed shot time has passed.
		if (isFiring)
			triggerTime += inaccuracyIncreaseOverTime;
		if (triggerTime >= maximumInaccuracy)
			triggerTime = maximumInaccuracy;
		if (triggerTime <= baseInaccuracy)
			triggerTime = baseInaccuracy;
		if (nextFireTime <= Time.time)
			isFiring = false;
	}

	public IEnumerator Winer ()
	{
		

		// Waits one second, then shows the win object and turns off both music objects.
		yield return new WaitForSeconds(1);
		Win.active = true;

		bg_Music.active = false;
		bg_Music1.active = false;
		
	}

	public void fireSniper()
	{
			// An empty magazine starts the empty-click coroutine, which guards against stacking
			// itself.
			if (reloading || bulletsLeft <= 0)
			{
				if (bulletsLeft == 0)
					StartCoroutine(OutOfAmmo());
				return;
			}
			// After an idle gap, nextFireTime is pulled back to one frame ago, so the loop fires
			// once. During long frames it catches up instead. With fireRate 0.1, nextFireTime 5.08
			// and a frame at 5.33 lasting 0.25, it resets to 5.08 and fires at 5.08, 5.18 and
			// 5.28. Ammo is checked only before the loop, so a burst can take bulletsLeft below
			// zero, which Update clamps to 0.
			if (Time.time - fireRate > nextFireTime)
				nextFireTime = Time.time - Time.deltaTime;
			while( nextFireTime < Time.time  )
			{
				StartCoroutine(fireOneBullet());
				nextFireTime += fireRate;		
				if (PlayerPrefs.GetInt ("ON") == 0)		
				audio.PlayOneShot(soundFire);
			}
	}
	public IEnumerator fireOneBullet()
	{


		bulletsLeft=bulletsLeft-1;
		total_bullets.text = ""+bulletsLeft;
		// Counts shots used from the current magazine and is stored boxed for Update to save.
		bulletUsed = (bulletsPerMag-bulletsLeft);
		weaponAnim.animation.Play("SniperFireAnim");
		// The spark shows for at least one frame, 0.01 s or more.
		spark.active = true;
		yield return new WaitForSeconds(0.01f);
		if (spark.active)
			spark.active = false;
		Vector3 fwd = mainCamera.transform.TransformDirection(new Vector3(UnityEngine.Random.Range(-0.05f,0.05f) * triggerTime/3, UnityEngine.Random.Range(-0.05f,0.05f) * triggerTime/3, 1)); 
		RaycastHit hit = new RaycastHit();
		Vector3 barrelPosition = transform.parent.position;		
		bool radioDue = false;
		
		// Nothing below runs unless the ray hits something within range.
		if (Physics.Raycast(Camera.main.transform.position,Camera.main.transform.forward,out hit,range))
		{
			var hitPosition = hit.point;		
						
							
			Quaternion hitPointRotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
			
			
			// Any enemy within bullet_distance of the impact point is alerted, even when the shot
			// missed every enemy. The first such alert with sound on schedules the radio sequence
			// once, through the instruction flag.
			for(var i=0 ; i<enemy.Length ; i++)
			{
				hitPoint = Vector3.Distance( hit.point,enemy[i].transform.position);
				Debug.Log("hitPoint" + hitPoint);
				if(hitPoint < bullet_distance )
					{
						GameObject.Find("Enemy"+ (i+1)).SendMessage("callRotate", SendMessageOptions.DontRequireReceiver);
						
						if(instruction == true && PlayerPrefs.GetInt("ON") == 0)
						{
							instruction = false;
							radioDue = true;
						}

					}
			}
			
			// The tag picks the impact prefab, which is parented to the hit object so it moves
			// with it.
			if (hit.transform.tag == "Untagged")
			{
				GameObject untag = Instantiate(untagged, hitPosition, hitPointRotation) as GameObject;
				untag.transform.parent = hit.transform;
			}
			if (hit.transform.tag == "Wall")
			{
				GameObject wall = Instantiate(Concrete, hitPosition, hitPointRotation) as GameObject;
				wall.transform.parent = hit.transform;		
			}
	
		GameObject hitedObject = null;
		// hitedObject records the matched enemy, which gets hitCount and a blood effect.
		for (var i=0; i<enemy.Length; i++)
		{	
			if (hit.transform.tag == Etag[i])
			{
				hitedObject = enemy[i];
				Debug.Log("hitedObject" + hitedObject);

				GameObject.Find("Enemy"+ (i+1)).SendMessage("hitCount", SendMessageOptions.DontRequireReceiver);

				GameObject bloodClone = Instantiate(Blood, hitPosition, hitPointRotation) as GameObject;
			}
		}
			
			// Runs only when an enemy was hit. Every enemy within frndrange of it, including the
			// hit enemy itself at distance 0, is sent callRotate.
			for(var j=0; hitedObject != null && j<enemy.Length; j++)
			{
				frndDistance = Vector3.Distance(hitedObject.transform.position , enemy[j].transform.position);
				Debug.Log("frndDistance"+frndDistance);
				if(frndDistance < frndrange)
				{
					
				GameObject.Find("Enemy"+ (j+1)).SendMessage("callRotate", SendMessageOptions.DontRequireReceiver);
				
				Debug.Log("found");
				}
			}
		
		
		}
		// The second music starts 2 s after the shot, then wireless plays at 5 s and wireless1 at
		// 11 s.
		if(radioDue)
		{
			yield return new WaitForSeconds(2);
			bg_Music1.active = true;
			yield return new WaitForSeconds(3);
			audio.PlayOneShot(wireless);
			yield return new WaitForSeconds(6);
			audio.PlayOneShot(wireless1);
		}
		yield return null;
	}

	public IEnumerator OutOfAmmo()
	{
		// The playing flag lets only one empty click run per 0.4 s cycle, even when fireSniper
		// calls this every frame.
		if (reloading || playing)
		 	yield break;
		playing = true;
		yield return new WaitForSeconds(0.2f);
		if (PlayerPrefs.GetInt("ON") == 0) audio.PlayOneShot(soundEmpty);
		yield return new WaitForSeconds(0.2f);
		
		playing = false;
	}
	/// <summary>
	/// Refills at once. The reloading flag is set and cleared within this call, so it never blocks
	/// fireSniper elsewhere.
	/// </summary>
	public void Reload()
	{
		if (reloading)
			return;
		reloading = true;
		bulletsLeft = bulletsPerMag;
		reloading = false;
	}
	/// <summary>
	/// The cast truncates to whole seconds, so 83.9 s is saved as 83.
	/// </summary>
	public void stopTimer ()
	{
		timeCounter = false;
		PlayerPrefs.SetInt ("duration", (int) timer);
	}
	public void Main (){}
}
