using System.Collections;
using UnityEngine;

[System.Serializable]
public class Sniper6 : MonoBehaviour {

////////////////////////////EFFECTS///////////////////////
  public AudioClip soundFire; // the sound when you fire
  public AudioClip soundReload; // sound when reloading
  public AudioClip soundEmpty; // sound when clip is empty
  public AudioClip soundDraw; // sound for drawing weapon a.k.a selecting it.
  public GameObject weaponAnim; // the game object with the animations on.
  public GameObject Concrete; // the bullet hole effect when hitting concrete.
  public GameObject Wood; // the bullet hole effect when hitting wood.
  public GameObject Metal; // the bullet hole effect when hitting metal.
  public GameObject Dirt; // the bullet hole effect when hitting dirt.
  public GameObject Blood; // the bullet hole effect when hitting flesh.
  public GameObject untagged; // the bullet hole effect when hitting an untagged object.
  public LayerMask layerMask;
//////////////////EFFECTS////////////////////////////
  
//////////////////////////////////ASSAULT RIFLE/////////SCRIPT/////////////////  
  public Renderer muzzleFlash; // the object with the muzzle flash on.
  public Light muzzleLight; // Light for muzzle flash. Might not be used or compatible with your system
  public float damage = 50; // How much damage per shot?
  public int bulletsPerMag = 100; // How many bullets in a magazine/clip for this weapon?
  public int magazines = 5; // How many magazines at start do we have. The total bullets you start out with is magazines*bulletsPerMag.
  public int reloadTime = 2 ; // How long does it take to reload?
  public float drawTime = 1; // How long does it take to draw this weapon?
  private int bulletsLeft = 500; // Bullets left in current magazine/clip.
  public float fireRate = 0.1f; // How many seconds between each allowed shot?
  public float range = 1000; // How far away from the camera can we hit.
  public float force = 500; // How much force do we put behind these bullets on hit impact?
  private float baseInaccuracy; // How much inaccuracy do we have? Keep it low for no inaccuracy.
  public float inaccuracyIncreaseOverTime = 0.01f; // How long does it take for the inaccuracy to increase for each shot?
  public float inaccuracyDecreaseOverTime = 0.5f; // How long does it take for the inaccuracy to decrease when not firing?
  private float maximumInaccuracy; // What is the maximum inaccuracy.
  private float triggerTime = 0.05f; // when is this weapon ready for next shot and start applying inaccuracy
  public float baseInaccuracyAIM = 0.005f; // CS:GO aiming inaccuracy. Important that your normal inaccuracy works well.
  public float baseInaccuracyHIP = 1.5f; // Hip fire can be kind of inaccurate as a base.
  public float maxInaccuracyHIP = 5.0f; // What is the worst possible inaccuracy for hip firing?
  public float maxInaccuracyAIM = 1.0f; // What is the worst aim state inaccuracy.
  public Vector3 hipPosition; // Local object position on weapon in hip fire mode.
  public Vector3 aimPosition; // Local object position on weapon in aim mode.
  private bool aiming = false; // are we aiming down sights?
  private Vector3 curVect; // Needed for smoothing. Could be done better?
  public float aimSpeed = 0.25f; // How fast will we be aiming? Try different values to see what feels best.
  public float scopeTime; // When to switch between muzzle and scope view. Or if you show the scope at all.
  private bool inScope = false; // are we scoped in at this time
  public Texture scopeTexture; // The texture for a hi-res scope.
  public float zoomSpeed = 0.5f; // FOV changing speed. Not linear so 0.5 is actually pretty fast. Depends on your FOV.
  public int FOV = 40; // to what FOV do we shrink to. Default is 60
  public Transform kickGO;/// Kickup Effect
  public float kickUpside = 0.5f;
  public float kickSideways =  0.5f;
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
  public GUITexture fire;
  public void Start () {
  weaponCamera = GameObject.FindWithTag("WeaponCamera"); // get object for weapon camera. The camera that renders the guns only.
  mainCamera = GameObject.FindWithTag("MainCamera");// get object for player main camera. Needed for AI detection.
  player = GameObject.FindWithTag("Player");// get the player object. needed in AI detection
  aiming = false;
lives.fontStyle  =  FontStyle.Bold;
health = 100;
score = 0 ;
accuracy = 0;
headShots = 0;
minutes = 0;
seconds = 0;
zombCount = 0;
  }

  public void Main () {
InvokeRepeating ("TimerStart",1,1);
  }


  public void Update () {

/////////////////////////////////////////KEYBOARD BUTTON PC CONTROLS///////////////////////
  if(Input.GetButtonDown("Fire")) // Click once to fire.
	   {fireSniper(); //only call script FireWeapon here so we only fire once
        
	   }
//////////////////////////////////////////////////TOUCH SCREEN CONTROLS//////////////////////////         
if (Input.touchCount > 0) {
      foreach (Touch i in Input.touches)
      { 
      
      if (i.phase == TouchPhase.Began)       
      if (fire.HitTest(i.position))             
      { 	   
      	fireSniper();
       }
       }
       }
  ////////Firerate Sniper6 (for Automatics Fire);
		if (Input.GetButton("Fire"))// keeps firing while the button is held.
		{fireSniper();
			if (bulletsLeft > 0)
			isFiring = true;
		}
////////////////////////////////////////////////////////////////////////

 if (aiming)
 {
    aiming = false;
    inScope = false;
    curVect = hipPosition - transform.localPosition; // Needed for smoothing. Could be done better?
    Component[] rs = GetComponentsInChildren(typeof(Renderer));// enable the meshes again when leaving aim mode
    foreach (Renderer r in rs)
        {
            if (r.name != "muzzle_flash")
                r.renderer.enabled = true;
        }
 }
        if (Mathf.Abs(Vector3.Distance(transform.localPosition,hipPosition))< curVect.magnitude/(aimSpeed)*Time.deltaTime)
        	transform.localPosition = hipPosition;
        else transform.localPosition = transform.localPosition + curVect/(aimSpeed)*Time.deltaTime;
         
		if (isFiring) // Introduce inaccuracy.
			triggerTime += inaccuracyIncreaseOverTime;
		if (triggerTime >= maximumInaccuracy) // If we are above the max inaccuracy for the current state then move back to the max inaccuracy.
			triggerTime = maximumInaccuracy;		
		if (triggerTime <= baseInaccuracy) // If we are below the min inaccuracy for the current state then move back to the base inaccuracy. You need to compute this in other methods if you don't want a static base inaccuracy.
			triggerTime = baseInaccuracy;
		if (nextFireTime <= Time.time)	// The isFiring is there for a protection since nextFireTime isn't set to 0 after we stop firing.
			isFiring = false;

}

  public void LateUpdate () {
        }

public GUISkin mySkin;

public Texture2D crosshairFirstModeHorizontal;
public Texture2D crosshairFirstModeVertical;
private float adjustMaxCroshairSize = 6;

 //////////////////////////////////////////////////SNIPER6 RIFLE CODE////////////////////////////////////////////////				
public void fireSniper()
{
	if (reloading || bulletsLeft <= 0) { // Are we reloading or out of bullets? Nothing left to fire then.
		if (bulletsLeft == 0)
			StartCoroutine(OutOfAmmo());
		return;
	}				
	
	// Make sure we start at some value and prevent us from goind back in time.
	if (nextFireTime <= Time.time - fireRate)
		nextFireTime = Time.time - Time.deltaTime;
	// Let's make all the bullets we can based on last frame. Even if nextFireTime didn't get set until this frame.
	while (nextFireTime < Time.time)
	{
		StartCoroutine(fireOneBullet ());
		nextFireTime += fireRate;
	}
}

public IEnumerator fireOneBullet ()
{  	
 if(nextFireTime > Time.time || draw)
  {  if(bulletsLeft <= 0) //  No bullets left fire empty.
	 StartCoroutine(OutOfAmmo());
	 yield break;
  }

   	bulletsLeft--;// Each time we actually fire a bullet we reduce the ammo by one.
	bulletsFired++;
	audio.PlayOneShot(soundFire); // play the fire effect
		Vector3 direction = mainCamera.transform.TransformDirection(new Vector3(Random.Range(-0.05f,0.05f) * triggerTime / 3, Random.Range(-0.05f,0.05f) * triggerTime / 3, 1)); // remove the *triggerTime/3 if you want the inaccuracy to be the same regardless of state.
   
    RaycastHit hit;
  
 Vector3 position = transform.parent.position; // Getting our position.
if (Physics.Raycast (Camera.main.transform.position, Camera.main.transform.forward, out hit, range))
    {
        Vector3 contact = hit.point; // Point of contact with this bullet
        // Rotate the object so it aligns with the normal of the surface at the contact point.
        Quaternion rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);
        if (hit.rigidbody) // Must have a rigidbody or the next line will not work.
        	hit.rigidbody.AddForceAtPosition(force * direction, hit.point); // Add the force to the object that was hit.
        if(hit.transform.tag == "Untagged") { // If the ray hits an object which has the tag "Untagged", we spawn the untagged bullet hole at that location and parent it to that object so it moves together with it.
            GameObject bulletHole = Instantiate(untagged, contact, rotation) as GameObject;	// Instantiate the bullet hole and store it in variable bulletHole
			hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver); // Damage the object by the amount specified by the "damage" variable. It sends a message all the way to the top of the objects parent so it you hit some subobject of an enemy it will still register the hit.
			bulletHole.transform.parent = hit.transform; // parent the object to the object that we hit.
			missedBullets++;
        }
        else 
        if(hit.transform.tag == "Concrete") { // If the ray hits an object which has the tag "Concrete", we spawn the concrete bullet hole at that location and parent it to that object so it moves together with it.
            GameObject concreteHole = Instantiate(Concrete, contact, rotation) as GameObject; // Instantiate the bullet hole and store it in variable concreteHole
			hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver); // Damage the object by the amount specified by the "damage" variable. It sends a message all the way to the top of the objects parent so it you hit some subobject of an enemy it will still register the hit.
			concreteHole.transform.parent = hit.transform;
			missedBullets++; }
		if(hit.transform.tag == "Wood") { // If the ray hits an object which has the tag "Wood", we spawn the wood bullet hole at that location and parent it to that object so it moves together with it.
            GameObject woodHole = Instantiate(Wood, contact, rotation) as GameObject; // Instantiate the bullet hole and store it in variable woodHole
			hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver); // Damage the object by the amount specified by the "damage" variable. It sends a message all the way to the top of the objects parent so it you hit some subobject of an enemy it will still register the hit.
			woodHole.transform.parent = hit.transform;
			missedBullets++; }
		if(hit.transform.tag == "Metal") { // If the ray hits an object which has the tag "Metal", we spawn the metal bullet hole at that location and parent it to that object so it moves together with it.
            GameObject metalHole = Instantiate(Metal, contact, rotation) as GameObject; // Instantiate the bullet hole and store it in variable metalHole
			hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver); // Damage the object by the amount specified by the "damage" variable. It sends a message all the way to the top of the objects parent so it you hit some subobject of an enemy it will still register the hit.
			metalHole.transform.parent = hit.transform;
			missedBullets++; }
		if(hit.transform.tag == "Dirt") { // If the ray hits an object which has the tag "Dirt", we spawn the dirt bullet hole at that location and parent it to that object so it moves together with it.
            GameObject dirtHole = Instantiate(Dirt, contact, rotation) as GameObject; // Instantiate the bullet hole and store it in variable dirtHole
			hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver); // Damage the object by the amount specified by the "damage" variable. It sends a message all the way to the top of the objects parent so it you hit some subobject of an enemy it will still register the hit.
			dirtHole.transform.parent = hit.transform;
			missedBullets++; }
	if(hit.transform.tag == "canBeUsed") { // This is for barrels or other objects that we can shoot which is not supposed to take damage but cause other events to fire. Just a send message to the object so it can react to the damage amount.
			hit.collider.SendMessageUpwards("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);} // Damage the object by the amount specified by the "damage" variable. It sends a message all the way to the top of the objects parent so it you hit some subobject of an enemy it will still register the hit.
	
	 if (hit.transform.tag == "Enemy") 
		{
							if(hit.collider.gameObject.tag == "Shpere"){hit.collider.SendMessageUpwards("ApplyDamage", 200f, SendMessageOptions.DontRequireReceiver);} // head shot
else hit.collider.SendMessageUpwards("ApplyDamage", 100f, SendMessageOptions.DontRequireReceiver);

		 yield return new WaitForSeconds(0.02f);
		 GameObject bloodHole = Instantiate(Blood, contact, rotation) as GameObject; // Instantiate the bullet hole and store it in variable bloodHole
				if (Physics.Raycast (position, direction, out hit, range, layerMask.value)) // Shoot the bullet out.
			if (hit.rigidbody) // Must have a rigidbody or the next line will not work.
				hit.rigidbody.AddForceAtPosition(force * direction, hit.point); // Add the force to the object that was hit.	
		float sx = Camera.main.WorldToViewportPoint(contact).x; Vector3 scoPosition = sco.transform.position; scoPosition.x = sx; sco.transform.position = scoPosition;
			
		}

	}
	else missedBullets++;
	 m_LastFrameShot = Time.frameCount;
	 weaponAnim.animation.Rewind("SniperFireAnim");// animation used pressing mouse button
	 weaponAnim.animation.Play("SniperFireAnim");
    KickBack();
    spark.active=true; // activating sparks
    yield return new WaitForSeconds(0.01f);
    if (spark.active)
    spark.active=false;    // Deactivating Sparks    
		accuracy = (bulletsFired-missedBullets)*100/bulletsFired; // accuracy text
}
	//////////////////////////SNIPER6 CODE/////////////////////////////////////////////////////////

////////////////////// OUT OF AMMO Coroutine//////////////////////////
	public IEnumerator OutOfAmmo () { // out of ammo fires empty sounds and waits a few seconds
		if (playing) yield break;
		playing = true;
		yield return new WaitForSeconds (0.2f);
		PlayAudioClip(soundEmpty, transform.position, 0.7f);
		playing = false;
	}
	
	////////////////////// PlayClipAtpoint command//////////////////////////
    	public AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume) { // play sound effect function
		GameObject go = new GameObject("One shot audio"); // Create an emtpy game object
		go.transform.position = position; // Set the position of the object
		AudioSource source = go.AddComponent(typeof(AudioSource)) as AudioSource; // Add an AudioSource component to the object
		source.clip = clip; // Set the audio clip of the AudioSource
		source.volume = volume; // Set the volume of the AudioSource
		source.pitch = Random.Range(0.95f,1.05f);
		source.Play(); // Play
		Destroy(go, clip.length); // Destroy the object after we are done
		return source; // Return the AudioSource reference
	}
	
	////////////////////// RELOADING//////////////////////////
		public IEnumerator Reload () {
		if (reloading)
			yield break;
		reloading = true;

		if (magazines > 0 && bulletsLeft < bulletsPerMag) {
		weaponAnim.animation["Reload"].speed = 1;//always put this line or only the first sound will play correct after that the speed duration is wrong
		weaponAnim.animation.Play("Reload", PlayMode.StopAll); // weapon animation
		weaponAnim.animation.CrossFade("Reload"); // weapon animation
			
			audio.PlayOneShot(soundReload); // Play reload sound
			yield return new WaitForSeconds(reloadTime); // Wait reload time
			magazines--;
			bulletsLeft = bulletsPerMag;
		}

		reloading = false;
	}
 	
////////////////Weapon draw Animation///////////////////////////////
    public void DrawWeapon () {
    }
	
    public void KickBack () {
    }
  
	public void Deselect () {
	}
	
public IEnumerator lifeLose()
{
health  =  health-20;
lives.text  =  "Health : " + health + "%";
if (health <= 0)
{
StartCoroutine (MissionFaild ());
blood.active  =  true;
}
else {
   blood.active  =  true;
	yield return new WaitForSeconds(0.5f);
	blood.active  =  false;
}
}

public IEnumerator MissionFaild ()
{
yield return new WaitForSeconds(1.5f);
missionFaild.active  =  true;
sniperScript.active  =  false;
CancelInvoke("TimerStart");
minutes = 0;
seconds = 0;
}


public IEnumerator MissionCompleted()
{
timeOut = true;
yield return new WaitForSeconds(1.5f);
missionCompleted.active  =  true;
CancelInvoke("AddZombies");
CancelInvoke("AddSpiders");
sniperScript.active = false;
}

public void AddScore(int sc)
{
if (sc == 200)
{
zombCount++;
}
else 	
{
StartCoroutine (MissionFaild());
}

zombiesKilled.text  =  "Zombies : "+zombCount;
spidersKilled.text  =  "Spiders : "+spiderCount;
}
public void TimerStart ()
{
if (timeOut == false)
{
seconds++;
if(seconds == 60)
{
	minutes++;
	seconds = 0;
}
if(seconds <=9)
timerText.text  =  "0"+minutes+":0" +seconds;
else
timerText.text  =  "0"+minutes+":" +seconds;
if(zombCount>=10)
StartCoroutine(this.MissionCompleted());	
}

if(minutes == 2)
{
timeOut=true;
if(zombCount>=10)
StartCoroutine(this.MissionCompleted());
else StartCoroutine(MissionFaild());
}
}
//===================================Variables===// 	
	public int countZombies = 0;
	public GameObject zombie;
	public GameObject spider;
	
public GUIText zombiesKilled;
public GUIText spidersKilled;
[System.NonSerialized]
public static int zombCount;
public int spiderCount = 0;
public GUIText waveText;
public GUIText bonusBullets;

//===================================================///

    [System.NonSerialized]
    public static int score;
    public GUIText scoreGUI;
    public GameObject blood;
    public AudioClip die;
    public int bulletsFired = 0;
   public int missedBullets = 0;
   [System.NonSerialized]
   public static int headShots;
   [System.NonSerialized]
   public static int accuracy;
  public GameObject missionFaild;
  public GameObject missionCompleted;
  public GameObject[] GUIObjects;
  public GameObject sniperScript;
  public GUIText sco;
  public GUIText lives;
  
  public GUIText timerText;
  [System.NonSerialized]
  public static int minutes;
  [System.NonSerialized]
  public static int seconds;
  public bool timeOut;

public GameObject spark;
//======================================
[System.NonSerialized]
public static int health = 100;
}
