/*
 * Runs a sniper rifle for a level with eight enemies, fired by the Fire button or by touch. Update
 * reads input, toggles between sitting and standing, eases the weapon toward hipPosition and
 * clamps the spread value. fireSniper paces shots and starts fireOneBullet for each one. A shot
 * spends a round, raycasts from the main camera, places decals or blood, and sends callRotate or
 * hitCount to objects found by the names Enemy1 to Enemy8. Once the static killingN5 reaches 8,
 * stats are saved to PlayerPrefs and Winer runs. Sound plays only while the PlayerPrefs key ON is
 * 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class NSniperMan5 : MonoBehaviour {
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
	public float range = 1000;
	public float force = 500;
	private float baseInaccuracy = 0;
	public float inaccuracyIncreaseOverTime = 0.01f;
	public float inaccuracyDecreaseOverTime = 0.5f;
	private float maximumInaccuracy = 0;
	private float triggerTime = 0.05f;
	public float baseInaccuracyAIM = 0.005f;
	public float baseInaccuracyHIP = 1.5f;
	public float maxInaccuracyHIP = 5f;
	public float maxInaccuracyAIM = 1f;
	public Vector3 hipPosition;
	public Vector3 aimPosition;
	private bool aiming = false;
	private Vector3 curVect ;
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
	[HideInInspector] public bool selected;
	private bool isFiring = false;
	private bool playing = false;
	private float adjustMaxCroshairSize = 6f;
	public GUITexture fire;
	public static int life=3;
	public int score=0;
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
	/// Etag[i], enemy[i] and the object named Enemy(i+1) form one slot. fireOneBullet indexes Etag
	/// by enemy's indices, so Etag needs at least as many entries as enemy.
	/// </summary>
	public string[] Etag = {"Enemy1","Enemy2","Enemy3","Enemy4","Enemy5","Enemy6","Enemy7","Enemy8"};
	private float frndDistance;
	public float frndrange = 100;
	public GUIText total_bullets;
	public GameObject Win;
	/// <summary>
	/// Boxed count of rounds fired since the last refill. It is set on every shot and unboxed with
	/// (int) when saved.
	/// </summary>
	public static object bulletUsed ;
	private object madic_kit;
	public static int killingN5;
	public float timer;
	public bool timeCounter=true;
	public GUITexture sit_stand;
	public Texture2D[] sit_stand_Selectors;
	public bool sit = false;
	public GameObject wall;
	public float bullet_distance=5;
	float hitPoint;
	public GameObject Ebullet;
	public AudioClip wireless;
	public AudioClip wireless1;
	public bool instruction;
	public GameObject bg_Music;
	public GameObject bg_Music1;
	public GameObject Stage_bg_Music;
	public GameObject Stage_bg_Music1;
	public static bool zeroBullet;
	// Use this for initialization
	
	void  Start (){
		zeroBullet=false;
		killingN5=0;
		sit=false;
		// Starts in the standing pose, which matches sit being false and the EnemyBullet tag set
		// on the next line.
		GameObject.Find("FPS Player Mobile").SendMessage("stand_Rot", SendMessageOptions.DontRequireReceiver);
		Ebullet.tag="EnemyBullet";
		instruction=true; 
		bg_Music.active=true;
		bg_Music1.active=false;
		Stage_bg_Music.active=false;
		Stage_bg_Music1.active=false;
		// Sound is on when ON is 0 and off when it is 1. Any other value leaves the audio source
		// as it is.
		if(PlayerPrefs.GetInt("ON")==0)	audio.Play();	
		else if(PlayerPrefs.GetInt("ON")==1)	audio.Stop();
		PlayerPrefs.SetInt("bulletUsed",0);
		PlayerPrefs.SetInt("killed",0);
		weaponCamera = GameObject.FindWithTag("WeaponCamera");
		mainCamera = GameObject.FindWithTag("MainCamera");
		player = GameObject.FindWithTag("Player");
		score=0;
		bulletsLeft = bulletsPerMag;
		total_bullets.text=string.Empty + bulletsLeft;
		aiming = false;
		life=3;
		
	}
	// Update is called once per frame
	void  Update (){
		
		// Clamps the count at zero and raises zeroBullet, which stays set until the next Start.
		if(bulletsLeft <= 0){
			bulletsLeft=0;
			zeroBullet=true;
		}	
		if (timeCounter == true)
			timer += Time.deltaTime;	
			
		madic_kit = PlayerPrefs.GetInt("kitUsed");
		
		// This block runs on every frame while killingN5 is 8 or more. The PlayerPrefs writes
		// repeat, and a new Winer coroutine starts each frame.
		if(killingN5>=8)
		{
			
			PlayerPrefs.SetInt("bulletUsed",(int)bulletUsed);
			PlayerPrefs.SetInt("kitUsed",(int)madic_kit);
			stopTimer();
			EnemyFire.is_game_over=true;
			StartCoroutine(Winer());
			PlayerPrefs.SetInt("unlocked",15);
			PlayerPrefs.SetInt("counterStrike",15);
			
		}
		
		if(Input.GetButtonDown("Fire")) 
		{
			
			
			fireSniper();
		}
		
		//Fire Button Touch Control
		if(Input.touchCount>0){
			for(int i = 0 ;i<Input.touches.Length;i++)	// storing touches counter in "i".
			{
				if(Input.touches[i].phase == TouchPhase.Began){	//touch trigger to Fire
					if(fire.HitTest(Input.touches[i].position))
					{
						fireSniper();
						
					}
					
					// The sit/stand button swaps posture. Standing moves the player to one fixed
					// point and tags Ebullet EnemyBullet. Sitting moves the player to a lower
					// point and tags it Bullet.
					if(sit_stand.HitTest(Input.touches[i].position))
					{
						
						if(sit){
							sit=false;
							sit_stand.texture=sit_stand_Selectors[0];
							player.transform.position = new Vector3(170.3016f, 376.89f, -472.4354f);
							GameObject.Find("FPS Player Mobile").SendMessage("stand_Rot", SendMessageOptions.DontRequireReceiver);
							Ebullet.tag="EnemyBullet";
						}
						else{
							sit=true;
							sit_stand.texture=sit_stand_Selectors[1];
							Ebullet.tag="Bullet";
							player.transform.position = new Vector3(171.6f, 375.396f, -474f);
							GameObject.Find("FPS Player Mobile").SendMessage("sitRot", SendMessageOptions.DontRequireReceiver);	
						}
					}
				}
			}
			
			
		}
		
		// In auto mode a held Fire button calls fireSniper every frame, so the press frame calls
		// it twice. The nextFireTime check still allows only one shot per fireRate.
		if(Input.GetButton("Fire") && Mode == FireMode.auto){
			fireSniper();
			if(bulletsLeft>0)
				isFiring = true;
		}
		
		
		if(aiming){
			aiming = false;
			inScope = false;
			
			curVect = hipPosition - transform.localPosition;
			foreach(Renderer r in GetComponentsInChildren(typeof(Renderer))){
				if(r.name!="muzzle_flash")
					r.renderer.enabled = true;
			}
			
		}
		// Steps the weapon toward hipPosition at curVect/aimSpeed per second, and snaps to it once
		// less than one frame's step remains. For example, a curVect of length 0.1 with aimSpeed
		// 0.25 moves 0.4 units per second.
		if(Mathf.Abs(Vector3.Distance(transform.localPosition , hipPosition)) >= curVect.magnitude/aimSpeed * Time.deltaTime){
			transform.localPosition = transform.localPosition + curVect/aimSpeed * Time.deltaTime;
		}else{
			transform.localPosition=hipPosition;
		}
		
		//Inaccuracy
		if(isFiring)
			triggerTime += inaccuracyIncreaseOverTime;
		if(triggerTime > maximumInaccuracy)
			triggerTime = maximumInaccuracy;
		
		if(triggerTime < baseInaccuracy)
			triggerTime = baseInaccuracy;
		
		// isFiring clears once the current fireRate interval has passed.
		if(nextFireTime <= Time.time)
			isFiring = false;
	}
	
	/// <summary>
	/// Waits one second, then shows Win and switches off all four music objects.
	/// </summary>
	public IEnumerator Winer(){
		yield return new WaitForSeconds(1);
		Win.active=true;
		bg_Music.active=false;
		bg_Music1.active=false;
		Stage_bg_Music.active=false;
		Stage_bg_Music1.active=false;
	}
	
	public void  fireSniper (){
		
		
		// No shot fires while reloading or with no rounds left. Only an exactly empty magazine
		// plays the empty sound through OutOfAmmo.
		if (reloading ||bulletsLeft<=0)
		{
			if (bulletsLeft == 0)
			{
				StartCoroutine(OutOfAmmo());			
			}
		}			
		else
		{
			// After an idle spell longer than fireRate, nextFireTime is pulled back to just before
			// now, so one shot fires instead of a burst of missed ones. For example, with fireRate
			// 0.1, Time.time 5.0 and an old value of 3.0, it becomes 5.0 minus deltaTime, one
			// bullet fires, and it then becomes 5.1.
			if(Time.time - fireRate > nextFireTime)
				nextFireTime = Time.time - Time.deltaTime;
			// Runs at most once, because nextFireTime is immediately set ahead of Time.time.
			while(nextFireTime < Time.time){
				StartCoroutine(fireOneBullet());
				nextFireTime = Time.time + fireRate;
				if(PlayerPrefs.GetInt("ON") == 0)	audio.PlayOneShot(soundFire);
			}
		}
	}
	
	
	
	/// <summary>
	/// Spends a round, shows the spark for 0.01 s and then raycasts. Nearby enemies are alerted,
	/// the hit's tag picks the effect, and the first alert can start a timed radio and music
	/// sequence.
	/// </summary>
	public IEnumerator  fireOneBullet (){
		
		
		bulletsLeft-=1;
		total_bullets.text=string.Empty + bulletsLeft;
		// For example, 50 rounds per magazine with 47 left gives 3 used.
		bulletUsed=bulletsPerMag-bulletsLeft;
		weaponAnim.animation.Play("SniperFireAnim");
		spark.active=true;
		
		yield return new WaitForSeconds(0.01f);
		
		if(spark.active)	spark.active=false;
		RaycastHit hit;
		Vector3 startPos = transform.parent.position;
		bool radioDue=false;
		
		
		
		if(Physics.Raycast(Camera.main.transform.position, Camera.main.transform.forward, out hit, range)){
			Vector3 hitPoint = hit.point;
			Quaternion hitRotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
			// Every enemy within bullet_distance of the impact point is sent callRotate, whether
			// it was hit or not. With sound on, the first such alert arms the radio sequence;
			// clearing instruction keeps it from arming again.
			for(int p=0;p< enemy.Length;p++)
			{	
				this.hitPoint = Vector3.Distance(hit.point, enemy[p].transform.position);
				if(this.hitPoint < bullet_distance)
				{							
					GameObject.Find("Enemy"+(p+1)).SendMessage("callRotate", SendMessageOptions.DontRequireReceiver);
					if(instruction==true && PlayerPrefs.GetInt("ON")==0)
					{
						instruction=false;
						radioDue=true;
					}	
				}
			}
			
			
			// Decals are parented to the object that was hit, so they move with it.
			if(hit.transform.tag == "Untagged"){
				GameObject decal = Instantiate(untagged, hitPoint, hitRotation) as GameObject;
				decal.transform.parent = hit.transform;					
			}
			
			if(hit.transform.tag == "Wall"){
				GameObject decal1 = Instantiate(Concrete, hitPoint, hitRotation) as GameObject;
				decal1.transform.parent = hit.transform;
				
			}			
			
			GameObject hitedObject=null;
			// Matches the hit's tag against Etag to find which enemy slot was hit. That enemy gets
			// hitCount, and a Blood effect appears at the hit point.
			for(int i=0;i< enemy.Length;i++)
			{
				if(hit.transform.tag == Etag[i])
				{
					
					hitedObject=enemy[i];		
					Debug.Log("hitedObject"+hitedObject);
					GameObject.Find("Enemy"+(i+1)).SendMessage("hitCount", SendMessageOptions.DontRequireReceiver);
					GameObject decal5 = Instantiate(Blood, hitPoint, hitRotation) as GameObject;	
					
				}							
			}
			// Enemies within frndrange of the hit enemy, including the hit enemy itself, are also
			// alerted. The loop exits at once when no enemy tag matched.
			for(int j = 0;j <enemy.Length;j++)
			{		
				if(hitedObject == null)
					break;
				
				frndDistance = Vector3.Distance(hitedObject.transform.position, enemy[j].transform.position);
				
				if(frndDistance < frndrange)
				{
					GameObject.Find("Enemy"+(j+1)).SendMessage("callRotate", SendMessageOptions.DontRequireReceiver);
					
				}
			}
			
		} 	
		// Stage music starts at once, bg_Music1 after 2 s, the first radio clip and second stage
		// music after 5 s, and the second radio clip after 15 s.
		if(radioDue)
		{
			bg_Music.active=false;
			Stage_bg_Music.active=true;
			yield return new WaitForSeconds(2);
			bg_Music1.active=true;
			yield return new WaitForSeconds(3);
			audio.PlayOneShot(wireless);
			Stage_bg_Music1.active=true;
			yield return new WaitForSeconds(10);
			audio.PlayOneShot(wireless1);
		}
	}
	
	
	
	/// <summary>
	/// The playing flag blocks overlapping runs, so holding Fire on an empty gun plays the empty
	/// sound at most once per 0.4 s.
	/// </summary>
	public IEnumerator  OutOfAmmo (){
		if(reloading || playing)	yield break;
		playing  = true;
		yield return new WaitForSeconds(0.2f);
		if (PlayerPrefs.GetInt("ON") == 0) audio.PlayOneShot(soundEmpty);
		yield return new WaitForSeconds(0.2f);
		playing  = false;
	}
	
	/// <summary>
	/// Refills the magazine to bulletsPerMag at once.
	/// </summary>
	public void  Reload (){
		if(reloading)  return;
		reloading = true;
		
		
		bulletsLeft = bulletsPerMag;
		reloading = false;
	}
	
	/// <summary>
	/// Freezes the timer and saves whole seconds as duration; for example, 83.7 s is stored as 83.
	/// </summary>
	public void stopTimer()
	{
		timeCounter = false;
		PlayerPrefs.SetInt("duration",(int)timer);
	}
}
