/*
 * Same health, kit and game-over logic as its siblings, reading NSniperMan3's kill and bullet
 * state. Each enemy bullet takes 6 health. Update and the per-frame over() coroutine hand the
 * result through the static EnemyFire.is_game_over flag: over() sets it after a delay, and Update
 * acts on it. Start must reset curHealth and the flag, since both are static.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Nplayer_Health3 : MonoBehaviour {
public float maxHealth = 100.0f;

public GUIStyle bgImage;
public GUIStyle fgImage;

/// <summary>
/// Shared by all instances through static storage, which is why Start restores it to 100.
/// </summary>
static public float curHealth= 100.0f;
private float x;
private float y;
private Vector2 resolution;


public GameObject gameOver;
public GameObject sniperGun;

public GUITexture blood;

// Start Medic Use
public GUITexture med_kit;

public int total_kit=2;

static public object kit_used;

public GUIText kit_text;
public int kit_left;
// End Medic Use

public AudioClip BoxOpen;

private object bullets;

// Sound Effect
public AudioClip[] hitSound;
public bool isKilled=false;
// Use this for initialization

public virtual void  Start (){
// Medic Cross
PlayerPrefs.SetInt("kitUsed",0);
med_kit.active =true;


resolution = new Vector2 (Screen.width, Screen.height);
// Ratios to a 1280x800 design size: at 640x400 both are 0.5, which halves every bar coordinate.
x = Screen.width/1280.0f;
y= Screen.height/ 800.0f;
curHealth = 100;

// Medic Cross
kit_left= total_kit;
kit_text.text =""+kit_left;
// End Medic Cross


// Mute Sound 11/30/13
PlayerPrefs.GetInt("ON");
// End Mute

EnemyFire.is_game_over= false;	
isKilled=false;
}
public virtual void  Update (){
	
	bullets= NSniperMan3.bulletUsed;
	
	// Start Animation Medic Cross
	if (curHealth<=30 && kit_left>0)
		med_kit.animation.Play("Medic");
	
	// Outside the preceding if, so a coroutine starts on every frame.
	StartCoroutine(over());
	
	
	// Repeats each frame while true, so health stays 0 and the latest bullet count is saved again.
	if (EnemyFire.is_game_over){
		
		curHealth =0;
		
		Debug.Log("EnemyFire"+ EnemyFire.is_game_over);
		
		
		PlayerPrefs.SetInt("bulletUsed",(int)bullets);
		sniperGun.SendMessage("stopTimer", SendMessageOptions.DontRequireReceiver);
		gameOver.active = true;
		sniperGun.active = false;
		
		
		
	}
	
	// End Game Over
	
	
	if (curHealth >= 100){
		curHealth = 100;
	}
	
	if ((Screen.width != resolution.x)|| Screen.height != resolution.y) {
		resolution = new Vector2 (Screen.width, Screen.height);
		x = resolution.x/1280.0f;
		y = resolution.y/ 800.0f;
	}
	
	
	// Start Medic
	if (Input.touchCount > 0){
		
		for (var i =0; i< Input.touches.Length ; i++) {
			if (Input.touches[i].phase == TouchPhase.Began){
				
				if (med_kit.HitTest(Input.touches[i].position)){ // Hit medic cross
					
				}
				
				
			}
			if (Input.touches[i].phase == TouchPhase.Ended){
				
				
				// Acts only on touches ending over the icon; the game must be running, a kit left
				// and health under 100.
				if (med_kit.HitTest(Input.touches[i].position) && !EnemyFire.is_game_over && kit_left>0 && curHealth < 100){
					
					curHealth = 100;
					kit_left-=1;
					kit_text.text =""+kit_left;
					
					
					// Starting from 2 kits, one use gives kit_used 1 and stores kitUsed 1.
					kit_used=total_kit- kit_left;
					// debug
					Debug.Log("kit_used"+ kit_used);
					
					if (Equals(kit_used, 0)){
						PlayerPrefs.SetInt("kitUsed",0);
					}
					else{
						PlayerPrefs.SetInt("kitUsed",(int)kit_used);
					}
					
					if (PlayerPrefs.GetInt("ON") == 0){ //0 master
						audio.PlayOneShot(BoxOpen);
					}
					
					
					med_kit.animation.Stop();	
					med_kit.transform.localScale =new Vector3(0.098f,0.150f,1);
				}
			}
		}
		
		
	}
	
	// End Medic
	
}

public virtual void  OnGUI (){
	
	
	if (EnemyFire.is_game_over == true){
		return;
	}
	
	GUI.Box(new Rect(480*x,13*y, 340*x, 35*y),"", bgImage);
	// For 30 health, 100/30 is about 3.33 and 340/3.33 gives a 102-unit width before scaling by x.
	GUI.Box(new Rect(480*x,13*y, (340/(this.maxHealth/curHealth))*x, 35*y),curHealth+"/"+this.maxHealth, fgImage);
}

public virtual void  AddjustCurrentHealth ( float adj  ){
	
	curHealth += adj;
	// Only the top is clamped, and values under zero fall to over()'s death branch.
	if (curHealth >= this.maxHealth)
		curHealth = this.maxHealth;
	
	
}
public virtual IEnumerator  OnCollisionEnter ( Collision collision  ){
	if (collision.gameObject.tag == "EnemyBullet") {
		
		// Each bullet costs 6 health, so a full bar survives 16 hits and the 17th brings it to -2.
		AddjustCurrentHealth(-6f);
		Destroy(collision.gameObject);
		Handheld.Vibrate();
		
		
		// blood flash
		
		blood.active = true;
		AudioClip play =hitSound[Random.Range(0,hitSound.Length)];
		if (PlayerPrefs.GetInt("ON") == 0){
			
			audio.PlayOneShot(play);
		}
		yield return new WaitForSeconds(0.3f);
		blood.active =false;
	}
	
}
public virtual IEnumerator  over (){
	
	
	// Death applies only while the kill count is under 7. The one-second wait before the flag lets
	// the last hit play out.
	if (NSniperMan3.killingN3<7 && curHealth<=0){
		// Medic
		med_kit.active =false;
		curHealth =0;
		yield return new WaitForSeconds(1);
		EnemyFire.is_game_over = true;
		Debug.Log(EnemyFire.is_game_over);
		
	} else if (NSniperMan3.killingN3<7 && NSniperMan3.zeroBullet){
		yield return new WaitForSeconds(1.2f);
		EnemyFire.is_game_over = true;
	} else{
		// Clears the flag immediately on any frame where neither condition holds.
		EnemyFire.is_game_over = false;
	}
	
	
}
	public virtual void Main () {}
}
