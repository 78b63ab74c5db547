/*
 * Tracks player health in the static curHealth, which other scripts can read, draws it as a scaled
 * bar, and handles medkit touches, hit damage and the game-over switch. Update starts the over
 * coroutine every frame, and over sets EnemyFire.is_game_over from health, SniperMan9.killing9 and
 * SniperMan9.zeroBullet. Once that flag is true, Update saves the bullet count, stops the gun and
 * shows gameOver. GUI sizes are laid out for 1280x800 and scaled by x and y, which Update
 * recomputes whenever the screen size changes.
 */
using System;
using UnityEngine;
using System.Collections;
[System.Serializable]
public class player_Health9 : MonoBehaviour
{
	public float maxHealth = 100;
	public GUIStyle bgImage;
	public GUIStyle fgImage;
	private float x;
	private float y;
	private Vector2 resolution;
	[System.NonSerialized] public static float curHealth = 100f;
	public GameObject gameOver;
	public GameObject sniperGun;
	public GUITexture blood;
	public GUITexture med_kit;
	public int total_kit = 2;
	public GUIText kit_text;
	public int kit_left;
	[System.NonSerialized] public static object kit_used;
	object bullets;
	public AudioClip BoxOpen;
	public AudioClip[] hitSound;
	public bool isKilled = false;
	public virtual void Start()
	{
		PlayerPrefs.SetInt( "kitUsed", 0 );
		med_kit.active = true;
		resolution = new Vector2( Screen.width, Screen.height );
		// These are scale factors against the 1280x800 layout; on a 1920x1200 screen both come out
		// as 1.5.
		this.x = Screen.width / 1280f;
		this.y = Screen.height / 800f;
		curHealth = 100;
		kit_left = total_kit;
		kit_text.text = String.Empty + kit_left;
		PlayerPrefs.GetInt( "ON" );
		EnemyFire.is_game_over = false;
		isKilled = false;
	}

	public virtual void Update()
	{
		bullets = SniperMan9.bulletUsed;
		if ( ( curHealth <= 30 ) && ( kit_left > 0 ) )
			med_kit.animation.Play( "Medic" );
		StartCoroutine( over() );
		if ( EnemyFire.is_game_over )
		{
			PlayerPrefs.SetInt( "bulletUsed", ( (int)( bullets ) ) );
			sniperGun.SendMessage( "stopTimer", SendMessageOptions.DontRequireReceiver );
			gameOver.active = true;
			sniperGun.active = false;
		}

		if ( curHealth >= 100 )
			curHealth = 100;
		if ( ( ( Screen.width != resolution.x ) || ( Screen.height != resolution.y ) ) )
		{
			resolution = new Vector2( Screen.width, Screen.height );
			this.x = ( resolution.x / 1280f );
			this.y = ( resolution.y / 800f );
		}

		if ( ( Input.touchCount > 0 ) )
		{
			Touch[] touches = Input.touches;
			for ( int i = 0, len = touches.Length; i < len; i++ )
			{
				if ( touches[ i ].phase == TouchPhase.Began )
				{
					if ( med_kit.HitTest( touches[ i ].position ) )
					{
					}

					;
				}
				else
				{
					// A kit is spent only by a touch that ends over the icon while the game runs,
					// kits remain and health is below full. It sets health back to 100 rather than
					// adding to it.
					if ( ( touches[ i ].phase == TouchPhase.Ended ) && med_kit.HitTest( touches[ i ].position ) && ( EnemyFire.is_game_over == false ) && ( kit_left > 0 ) && ( curHealth < 100 ) )
					{
						curHealth = 100;
						kit_left--;
						kit_text.text = String.Empty + kit_left;
						// kit_used is boxed as an object, so Equals compares it with a boxed 0 and
						// the cast unboxes it. With total_kit 2, the first use gives 1.
						kit_used = ( total_kit - kit_left );
						Debug.Log( "kit_used" + kit_used );
						if ( Equals( kit_used, 0 ) )
							PlayerPrefs.SetInt( "kitUsed", 0 );
						else
							PlayerPrefs.SetInt( "kitUsed", ( (int)( kit_used ) ) );
						// Sounds play only when the ON preference is 0.
						if ( PlayerPrefs.GetInt( "ON" ) == 0 )
							audio.PlayOneShot( BoxOpen );
						med_kit.animation.Stop();
						med_kit.transform.localScale = new Vector3( 0.098f, 0.15f, 1 );
					}
					;
				}
			}
		}
		;
	}

	public virtual void OnGUI()
	{
		if ( EnemyFire.is_game_over == true )
			return;
		GUI.Box( new Rect( 480 * x, 13 * y, 340 * x, 35 * y ), string.Empty, bgImage );
		// The foreground width is 340 times the health fraction; curHealth 50 of 100 gives 340 / 2
		// = 170 before multiplying by x.
		GUI.Box( new Rect( 480 * x, 13 * y, ( 340 / ( maxHealth / curHealth ) ) * x, 35 * y ), curHealth + "/" + maxHealth, fgImage );
	}

	public virtual void AddjustCurrentHealth( float adj )
	{
		curHealth += adj;
		if ( curHealth >= maxHealth )
			curHealth = maxHealth;
	}

	public virtual IEnumerator OnCollisionEnter( Collision collision )
	{
		if ( ( collision.gameObject.tag == "EnemyBullet" ) )
		{
			// Each enemy bullet removes 8 health. AddjustCurrentHealth caps only the top; over
			// clamps health to 0, and only while killing9 is below 6.
			AddjustCurrentHealth( -8 );
			Destroy( collision.gameObject );
			blood.active = true;
			AudioClip play = hitSound[UnityEngine.Random.Range( 0, hitSound.Length )];
			if ( PlayerPrefs.GetInt( "ON" ) == 0 )
				audio.PlayOneShot( play );
			// The blood overlay stays visible for 0.3 seconds before it is hidden.
			yield return new WaitForSeconds(0.3f);
			blood.active = false;
		}

		;
	}

	public virtual IEnumerator over()
	{
		// Losing needs fewer than 6 kills. With health at or below 0 the flag turns true after 1
		// second, and with no bullets left it turns true after 1.2 seconds; otherwise it is reset
		// to false.
		if ( ( ( SniperMan9.killing9 < 6 ) && ( curHealth <= 0 ) ) )
		{
			med_kit.active = false;
			curHealth = 0;
			yield return new WaitForSeconds(1f);
			EnemyFire.is_game_over = true;
			Debug.Log( EnemyFire.is_game_over );
		}
		else
		{
			if ( ( ( SniperMan9.killing9 < 6 ) && ( SniperMan9.zeroBullet ) ) )
			{
				yield return new WaitForSeconds(1.2f);
				EnemyFire.is_game_over = true;
			}
			else
				EnemyFire.is_game_over = false;
		}
	}

	public virtual void Main()
	{
	}
}
