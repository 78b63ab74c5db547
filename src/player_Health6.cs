/*
 * Tracks the player's health for a stage: it draws a scaled health bar, takes 8 points per enemy
 * bullet hit, and lets a touch on the med kit icon restore full health while kits remain. Each
 * frame, Update reads SniperMan6's shared counters and starts over(). over() sets the shared
 * EnemyFire.is_game_over flag after a short delay once health reaches zero, or
 * SniperMan6.zeroBullet is set, while killing6 is below 4. Update then shows gameOver, disables
 * sniperGun and stores the bullet count in PlayerPrefs.
 */
using System.Collections;
using UnityEngine;

public class player_Health6 : MonoBehaviour
{
	public float maxHealth = 100;
	/// <summary>
	/// Static, so every script reads and writes one shared value, which is why Start resets it to
	/// 100.
	/// </summary>
	static public float curHealth = 100;
	public GUIStyle bgImage;
	public GUIStyle fgImage;
	/// <summary>
	/// Scale factors against a 1280x800 layout; a 1920x1200 screen gives 1.5 for both, so the GUI
	/// rects keep their proportions.
	/// </summary>
	float x;
    float y;
    private Vector2 resolution;
	public GameObject gameOver;
	public GameObject sniperGun;
	public GUITexture blood;
    public GUITexture med_kit;
    public int total_kit = 2;
    public GUIText kit_text;
    public int kit_left;
	/// <summary>
	/// Boxed int holding total_kit - kit_left, set on each kit use.
	/// </summary>
	static public object kit_used;
	private object bullets;
	public AudioClip BoxOpen;
	public AudioClip[] hitSound;
	public bool isKilled = false;

	
	public virtual void Start()
	{
		// Resetting the key means a stage with no kit used stores 0 rather than an earlier count.
		PlayerPrefs.SetInt("kitUsed", 0);
		med_kit.active= true;

        resolution = new Vector2(Screen.width, Screen.height);
          x = Screen.width / 1280f;
          y = Screen.height / 800f;
		curHealth = 100;

        kit_left = total_kit;
        kit_text.text = string.Empty + kit_left;
		PlayerPrefs.GetInt("ON");
		EnemyFire.is_game_over = false;
		isKilled = false;

	}
	public virtual void Update()
	{
		bullets = SniperMan6.bulletUsed;
		
		// Plays the Medic animation while health is 30 or less and a kit remains; using a kit
		// stops it.
		if (curHealth <= 30 && kit_left > 0)
			med_kit.animation.Play("Medic");
		
		// A fresh over() starts each frame; its else branch clears the flag at once, while its
		// true assignments land only after their wait.
		StartCoroutine(over());

		if (EnemyFire.is_game_over)
		{

			PlayerPrefs.SetInt("bulletUsed", (int)bullets);
			sniperGun.SendMessage("stopTimer", SendMessageOptions.DontRequireReceiver);
			gameOver.active = true;
			sniperGun.active = false;
			
		}

		if (curHealth >= 100)			//hp >= 100은 100으로만(100으로 고정)
			curHealth = 100;

        // Recomputes the scale factors whenever the screen size differs from the stored one.
        if (Screen.width != resolution.x ||
         Screen.height != resolution.y)
         {
            resolution = new Vector2(Screen.width, Screen.height);
           x = resolution.x / 1280;
           y = resolution.y / 800;
         }
         
		if(Input.touchCount > 0)
		{

			 for(int i =0, l = Input.touches.Length; i<l; i++)
        	{
        		if (Input.touches[i].phase == TouchPhase.Ended)	//kit 버튼에 터치를 했다 떼면
        		{
            	
           		    // A kit applies only on a released touch over the icon, before game over, with
           		    // a kit left and health below 100, so none is spent at full health.
           		    if((med_kit.guiTexture.HitTest(Input.touches[i].position))&& !EnemyFire.is_game_over
        			&& kit_left > 0 && curHealth < 100 )
            		{
            			curHealth = 100;
			    		kit_left = kit_left - 1;				//kit 하나 줄고
            			kit_text.text = string.Empty + kit_left;
	
						// With total_kit 2, the first use gives 1 and the second gives 2.
						kit_used = total_kit - kit_left;		// 총 갯수에서 남은 갯수 빼서 used 관리
						Debug.Log("kit_used"+ kit_used);
						if (kit_used.Equals(0))
							PlayerPrefs.SetInt("kitUsed", 0);
						else
							PlayerPrefs.SetInt("kitUsed", (int)kit_used);
						if (PlayerPrefs.GetInt("ON") == 0)
							audio.PlayOneShot(BoxOpen);
            			med_kit.animation.Stop();			//멈추고
            			// Restores the icon's scale after the animation is stopped.
            			med_kit.transform.localScale = new Vector3(0.098f, 0.15f, 1);
           			}
    			}
        	}
		}
		
		
	}
	public virtual void OnGUI()
	{
		if (EnemyFire.is_game_over)
			return;
		GUI.Box(new Rect(480 * x, 13 * y, 340 * x, 35 * y), "", bgImage);
		// Width is 340 / (maxHealth / curHealth), i.e. 340 * curHealth / maxHealth; at 50 of 100
		// that is 170 * x, and at 0 the ratio is infinite, so the width is 0.
		GUI.Box(new Rect(480 * x, 13 * y, 340 / (maxHealth / curHealth) * x, 35 * y), curHealth + "/" + maxHealth, fgImage);

	}
	public virtual void AddjustCurrentHealth(float adj)
	{
		// Only the upper bound is clamped; damage can push health below zero, and over() then sets
		// it back to 0.
		curHealth += adj;

		if (curHealth > maxHealth) 				//최대 체력을 넘어가지 않음
			curHealth = maxHealth;
	}

	public virtual IEnumerator OnCollisionEnter(Collision collision)		//여기서 bullet충돌 처리하는거
	{

        if (collision.gameObject.tag == "EnemyBullet")
		{

			// Each enemy bullet removes 8 points, so from 100 the 13th hit takes health to -4.
			AddjustCurrentHealth(-8);
            Destroy(collision.gameObject);

			blood.active = true;

			// The integer Random.Range excludes its upper bound, so the index stays within
			// hitSound.
			var play = hitSound[Random.Range(0, hitSound.Length)];
			if (PlayerPrefs.GetInt("ON") == 0)
				audio.PlayOneShot(play);
			
			
			
			// Keeps the blood overlay visible for 0.3 seconds; Unity runs this handler as a
			// coroutine because it returns IEnumerator.
			yield return new WaitForSeconds(0.3f);

			blood.active = false;
		}

	}
	public virtual IEnumerator over()
	{
		if (SniperMan6.killing6 < 4 && curHealth <= 0)
        {
			// Hides the kit icon during the one-second wait before the game-over flag is set.
			med_kit.active = false;
			curHealth = 0;
			yield return new WaitForSeconds(1);
			EnemyFire.is_game_over = true;
			Debug.Log(EnemyFire.is_game_over);
			
		}

		else if ((SniperMan6.killing6 < 4 && SniperMan6.zeroBullet))	//총알이 없으면
		{	yield return new WaitForSeconds(1.2f);
			EnemyFire.is_game_over = true;
		}

		else
		{	EnemyFire.is_game_over = false;}

		
	}
}
