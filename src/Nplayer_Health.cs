/*
 * Keeps the player's health in a static value and draws it as a bar scaled to the screen. It also
 * handles med kits and hits from enemy bullets. Each frame starts the over coroutine, which after
 * a delay sets EnemyFire.is_game_over when health runs out, or when NSniperMan.zeroBullet is set
 * while NSniperMan.killingN1 is under 6. Once that flag is true, Update zeroes health, saves
 * bulletUsed, stops sniperGun's timer and shows gameOver.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class Nplayer_Health : MonoBehaviour {
	// Use this for initialization
	
	public static float curHealth=100;
	public float maxHealth = 100;
	public GUIStyle bgImage;
	public GUIStyle fgImage;
	float x;
	float y;
	Vector2 resolution;
	public GameObject gameOver;
	public GameObject sniperGun;
	
	
	
	public GUITexture blood;
	public GUITexture med_kit;
	public int  total_kit =2;
	public GUIText kit_text;
	public int kit_left;
	public static object kit_used;
	object bullets;
	public AudioClip BoxOpen;
	
	public AudioClip[] hitSound;
	
	public bool isKilled=false;
	
	void  Start (){
		PlayerPrefs.SetInt("kitUsed",0);
		resolution = new Vector2(Screen.width,Screen.height);
		// Scale factors against a 1280 by 800 layout; a 1920 by 1080 screen gives x 1.5 and y
		// 1.35.
		x = Screen.width/1280f;
		y = Screen.height/800f;
		curHealth=100;
		kit_left=total_kit;
		kit_text.text= string.Empty +kit_left;		
		PlayerPrefs.GetInt ("ON");
		EnemyFire.is_game_over=false;
		isKilled=false;
	}
	
	void  Update (){		
		
		bullets=NSniperMan.bulletUsed;
		med_kit.active=true;
		
		
		// The Medic animation prompts the player to use a kit when health is 30 or less and kits
		// remain.
		if(curHealth <= 30 && kit_left>0)	med_kit.animation.Play("Medic");
		// A new over coroutine starts on every frame. Those that wait can still change
		// is_game_over one second or more later.
		StartCoroutine(over());
		
		if(EnemyFire.is_game_over==true){	
			
			curHealth=0;
			
			Debug.Log("EnemyFire"+EnemyFire.is_game_over);	
			PlayerPrefs.SetInt("bulletUsed",(int)bullets);
			sniperGun.SendMessage("stopTimer", SendMessageOptions.DontRequireReceiver);
			gameOver.SetActive(true);
			sniperGun.SetActive(false);
			
		}
		if(curHealth >= 100)	curHealth = 100;	
		
		// Recomputes the scale factors whenever the resolution changes.
		if(Screen.width != resolution.x || Screen.height != resolution.y)   
		{    
			resolution = new Vector2(Screen.width,Screen.height);
			x = resolution.x/1280f;
			y = resolution.y/800f;
		}	
		
		
		if(Input.touchCount>0){
			for(int i = 0 ;i<Input.touches.Length;i++)	// storing touches counter in "i".
			{
				if(Input.touches[i].phase == TouchPhase.Began){
					if(med_kit.HitTest(Input.touches[i].position))	
					{
						
					}	
				}
				else if(Input.touches[i].phase == TouchPhase.Ended)
				{
					// A kit is used when a touch ends over it, but only before game over, with
					// kits left and health below 100. It refills health to full rather than adding
					// to it.
					if(med_kit.HitTest(Input.touches[i].position) && EnemyFire.is_game_over==false && kit_left>0)	
					{
						if(curHealth<100){
							curHealth=100;
							kit_left--;
							kit_text.text= string.Empty +kit_left;
							// For example, 2 kits in total with 1 left gives 1 used.
							kit_used=total_kit-kit_left;
							Debug.Log("kit_used"+ kit_used);
							if (Equals(kit_used, 0))
								PlayerPrefs.SetInt("kitUsed", 0); else
									PlayerPrefs.SetInt("kitUsed", (int)kit_used);
							
							if(PlayerPrefs.GetInt("ON")==0)
							{
								audio.PlayOneShot(BoxOpen);			
							}
							med_kit.animation.Stop();
							med_kit.transform.localScale=new Vector3(0.098f,0.150f,1);
						}
						
					}
				}
			} 
		}
		
		
	}
	
	void OnGUI()
	{
		if(EnemyFire.is_game_over==true)	return;
		
		
		
		GUI.Box(new Rect(480*x,13*y,340*x,35*y), "",bgImage );				
		// The bar's width is 340 times curHealth over maxHealth, then scaled by x; 60 of 100 gives
		// 204 before scaling.
		GUI.Box(new Rect(480*x,13*y,((340/(maxHealth/curHealth))*x),35*y),curHealth + "/" + maxHealth,fgImage);
	}
	
	/// <summary>
	/// Caps health at maxHealth but sets no lower bound. Health at or below zero is treated as
	/// death by over.
	/// </summary>
	public void AddjustCurrentHealth (float adj){
		curHealth += adj;	
		if (curHealth > maxHealth)
			curHealth = maxHealth;
	}	
	
	
	
	/// <summary>
	/// Each EnemyBullet collision costs 8 health, destroys the bullet, flashes the blood overlay
	/// for 0.3 s and plays a random hit sound when sound is on.
	/// </summary>
	IEnumerator OnCollisionEnter(Collision collision){
		if (collision.gameObject.tag == "EnemyBullet"){
			AddjustCurrentHealth(- 8);
			Destroy (collision.gameObject);
			blood.active=true;
			AudioClip play = hitSound[Random.Range(0,hitSound.Length)];
			if(PlayerPrefs.GetInt("ON") == 0)	audio.PlayOneShot(play);
			yield return new WaitForSeconds(0.3f);
			blood.active=false;
		}
	}
	
	
	public IEnumerator  over (){
		
		if(NSniperMan.killingN1<6 && curHealth <=0  )
		{
			med_kit.active=false;
			curHealth=0;
			
			yield return new WaitForSeconds(1);
			EnemyFire.is_game_over=true;		
			Debug.Log(EnemyFire.is_game_over);
		}	
		else if(NSniperMan.killingN1<6 && NSniperMan.zeroBullet==true )
		{		
			yield return new WaitForSeconds(1.2f); 
			EnemyFire.is_game_over=true;
			
		}
		else
			EnemyFire.is_game_over=false;
		
	}
}
