/*
 * Tracks player health in a static field, draws it as a bar scaled to the screen, lets a touch on
 * a med-kit texture refill it, and raises the game-over state. Enemy bullets that hit this object
 * take 10 health through AddjustCurrentHealth, flash a blood overlay and play a random hit clip.
 * Each frame Update starts the over coroutine, which sets EnemyFire.is_game_over when health
 * reaches zero or SniperMan3.zeroBullet is set while SniperMan3.killing3 is below 3. Update then
 * saves the bullet count, disables the gun and shows the game-over object. Start resets health,
 * the kit count and that flag.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class player_Health3 : MonoBehaviour
{
	[System.NonSerialized]
	public static float curHealth = 100;
	public float maxHealth = 100;
	public GUIStyle  bgImage;
	public GUIStyle  fgImage;
	private float x;
	private float y;
	private Vector2 resolution;
	public GameObject  gameOver;
	public GameObject  sniperGun;
	public GUITexture  blood;
	public GUITexture  med_kit;
	public int  total_kit = 2;
	public GUIText  kit_text;
	public int  kit_left;
	[System.NonSerialized]
	public static object  kit_used;
	private object bullets;
	public AudioClip  BoxOpen;
	public AudioClip[]  hitSound;
	public bool  isKilled = false;
	
	public  virtual void  Start ()
	{
		PlayerPrefs.SetInt("kitUsed", 0);
		med_kit.active = true;
		resolution = new Vector2(Screen.width, Screen.height);
		// Scale factors against a 1280x800 layout; a 1920-wide screen gives x = 1.5, so the bar's
		// left edge at 480 lands at 720 pixels.
		x = Screen.width / 1280.0f;
		y = Screen.height / 800.0f;
		curHealth = 100;
		kit_left = total_kit;
		kit_text.text = string.Empty + kit_left;
		
		PlayerPrefs.GetInt("ON");
		EnemyFire.is_game_over = false;
		isKilled = false;
	}
	
	public  virtual void  Update ()
	{
		bullets = SniperMan3.bulletUsed;
		if( curHealth <= 30 && kit_left > 0)
		{
			Debug.Log("ANIM");
			med_kit.animation.Play("Medic");
		}
		
		// A new coroutine starts every frame, so the game-over flag is set about 1 or 1.2 seconds
		// after its condition first holds, and it is cleared in any frame where neither condition
		// holds.
		StartCoroutine(over());
		if( EnemyFire.is_game_over )
		{
			PlayerPrefs.SetInt("bulletUsed", (int)bullets);
			sniperGun.SendMessage("stopTimer", SendMessageOptions.DontRequireReceiver);
			gameOver.active = true;
			sniperGun.active = false;
		}
		if( curHealth >= 100)
			curHealth = 100;
		if(Screen.width != resolution.x || Screen.height != resolution.y)
		{
			resolution = new Vector2(Screen.width, Screen.height);
			x = resolution.x / 1280.0f;
			y = resolution.y / 800.0f;
		}
		if(Input.touchCount > 0)
		{
			foreach ( Touch touch in Input.touches)
			{
				if( touch.phase == TouchPhase.Ended)
				{
					// A kit is used only when a finished touch lands on the med-kit texture, the
					// game is not over, kits remain and health is below 100; it sets health
					// straight to 100 rather than to maxHealth.
					if(med_kit.HitTest(touch.position) && EnemyFire.is_game_over == false && kit_left > 0 && curHealth < 100 )
					{	
						curHealth = 100;
						kit_left = kit_left-1;
						kit_text.text = string.Empty + kit_left;
						// Counts kits used as total minus left, for example 2 - 1 = 1 after the
						// first kit, and stores that count under "kitUsed".
						kit_used = (total_kit-kit_left);
						Debug.Log("kit_used"+kit_used);
						if( Equals(kit_used, 0))
							PlayerPrefs.SetInt("kitUsed", 0);
						else 
							PlayerPrefs.SetInt("kitUsed", (int)kit_used);
						
						if( PlayerPrefs.GetInt("ON") == 0 )
							audio.PlayOneShot(BoxOpen);
						med_kit.animation.Stop();
						med_kit.transform.localScale = new Vector3(0.098f, 0.15f, 1);
						
					}
				}
			}
		}
	}
	
	public  virtual void  OnGUI ()
	{
		if( EnemyFire.is_game_over == true )
			return;
		GUI.Box(new Rect(480 * x,13 * y,340 * x,35 * y), "" , bgImage);
		// The fill width is 340 times curHealth/maxHealth; at 70 health it is 340/(100/70) = 238,
		// times x. At 0 health, 100/0 is infinity, so the width is 0.
		GUI.Box(new Rect(480 * x,13 * y,(340/(maxHealth/curHealth)) * x,35 * y), "" + curHealth +"/"+ maxHealth, fgImage);
	}
	
	/// <summary>
	/// Only the upper bound is clamped; health can go negative, and over sets it back to 0.
	/// </summary>
	public  virtual void  AddjustCurrentHealth ( float  adj  )
	{
		curHealth += adj;
		if(curHealth > maxHealth)
			curHealth = maxHealth;
	}
	
	/// <summary>
	/// Unity runs this as a coroutine, so the blood overlay stays on for 0.3 seconds and the hit
	/// clip plays only after it hides.
	/// </summary>
	public virtual IEnumerator  OnCollisionEnter ( Collision  collision  )
	{
		if(collision.gameObject.tag == "EnemyBullet")
		{	
			AddjustCurrentHealth(-10);
			Destroy(collision.gameObject);
			blood.active = true;
			yield return new WaitForSeconds(0.3f);
			blood.active = false;
			var play = hitSound[Random.Range(0, hitSound.Length)];
			if( PlayerPrefs.GetInt("ON") == 0 )
				audio.PlayOneShot(play);
		}
	}
	
	public virtual IEnumerator  over ()
	{
		if( SniperMan3.killing3 < 3 && curHealth <= 0 )
		{
			med_kit.active = false;
			curHealth = 0;
			yield return  new WaitForSeconds(1);
			EnemyFire.is_game_over = true;
			Debug.Log(EnemyFire.is_game_over);
		} else if ( SniperMan3.killing3 < 3 && SniperMan3.zeroBullet )
		{
			yield return  new WaitForSeconds(1.2f);
			EnemyFire.is_game_over = true;
		} else
			EnemyFire.is_game_over = false;
	}
}
