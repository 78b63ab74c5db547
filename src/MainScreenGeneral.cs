/*
 * Main menu that keeps the saved sound setting across launches: it applies the stored flag at
 * start, reacts to the levelToLoad request each frame, toggles sound on a speaker touch, opens the
 * mode chooser from play, and quits from exit on Android.
 */
using System;
using UnityEngine;

[Serializable]
public class MainScreenGeneral : MonoBehaviour
{
	public static   int revCount;

	public AudioClip buttonClick;

	public GameObject playMod;

	public GameObject infinite;

	public GameObject cam;

	public GameObject[] levels;

	public GUITexture spkr;

	public GUITexture play;

	public GUITexture exit;

	public Texture2D[] spkrSelector;

	public GameObject pauseButton;

	public virtual void Start()
	{	//sound setting
		Debug.Log("sound="+PlayerPrefs.GetInt("sound"));
		// An unset key reads as 0, so a first launch starts with sound on.
		if (PlayerPrefs.GetInt("sound") == 0)
		{
			AudioListener.volume = 1;
			spkr.texture = spkrSelector[1];	
		}
		if (PlayerPrefs.GetInt("sound") == 1)
		{
			AudioListener.volume = 0;
			spkr.texture = spkrSelector[0];
		}
		//pauseButton active false
		pauseButton.active = false;
	}

	public virtual void Update()
	{
		//load level
		if (PlayerPrefs.GetInt("levelToLoad") >= 1)
		{
			ResetLevel(PlayerPrefs.GetInt("levelToLoad"));
		}
		else if (PlayerPrefs.GetInt("levelToLoad") == -1)
		{
			gameObject.active = false;
			cam.active = false;
			infinite.active = true;
		}
		if (Input.touchCount > 0)
		{
			Touch[] tArray = Input.touches;
			int Counter = 0;
			int count = tArray.Length;
			
			while (Counter < count)
			{
				if (tArray[Counter].phase == TouchPhase.Began)
				{
					if (spkr.HitTest(tArray[Counter].position))
					{
						ButtonSound();
						if (PlayerPrefs.GetInt("sound") == 0)
						{
							PlayerPrefs.SetInt("sound", 1);
							AudioListener.volume = 0;
							spkr.texture = spkrSelector[0];
						}
						else if (PlayerPrefs.GetInt("sound") == 1)
						{
							PlayerPrefs.SetInt("sound", 0);
							AudioListener.volume = 1;
							spkr.texture = spkrSelector[1];
						}
					}
					// These are separate ifs rather than else-ifs, so a touch over overlapping
					// buttons triggers each of them.
					if (play.HitTest(tArray[Counter].position))
					{
						ButtonSound();
					}
					if (exit.HitTest(tArray[Counter].position))
					{
						ButtonSound();
					}
				}
				
				if (tArray[Counter].phase == TouchPhase.Ended)
				{
					if (play.HitTest(tArray[Counter].position))
					{
						gameObject.active = false;
						playMod.active = true;
					}
					// Quitting is limited to Android; elsewhere exit only plays the click.
					if (exit.HitTest(tArray[Counter].position) && Application.platform == RuntimePlatform.Android)
					{
						Application.Quit();
					}
				}
				
				Counter++;
			}
		}

	}

	public virtual void ResetLevel(int loadLevel)
	{
		// Writing -2 first means each request is handled once; levelToLoad 1 activates levels[0].
		PlayerPrefs.SetInt("levelToLoad", -2);
		gameObject.active = false;
		cam.active = false;
		levels[loadLevel - 1].active = true;
	}

	static MainScreenGeneral()
	{
		revCount = 0;
	}

	public virtual void ButtonSound()
	{
		audio.PlayOneShot(buttonClick);
	}

}
