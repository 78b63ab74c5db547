/*
 * Main menu in the Infinite scene: each frame it checks the stored levelToLoad request and either
 * switches to a level or the survival object or stays up, while touches drive the speaker toggle
 * and the play button that hands over to the mode chooser. The sound preference holds 0 for on and
 * 1 for muted.
 */
using System;
using UnityEngine;

[Serializable]
public class MainScreen : MonoBehaviour
{
	public AudioClip buttonClick;

	public GameObject playMod;

	public GameObject infinite;

	public GameObject cam;

	public GameObject[] levels;

	public GUITexture spkr;

	public GUITexture play;

	public GUITexture more;

	public GUITexture exit;

	public Texture2D[] spkrSelector;

	public GameObject pauseButton;

	public virtual void Start()
	{	
		//sound setting
		// A muted setting is kept; otherwise the flag is stored as 0, so sound starts on.
		if (PlayerPrefs.GetInt("sound") != 1) PlayerPrefs.SetInt("sound", 0);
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
		Debug.Log("sound="+PlayerPrefs.GetInt("sound"));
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
				if (tArray[Counter].phase == TouchPhase.Began){
					if (spkr.HitTest(tArray[Counter].position))
					{
						ButtonSound();
						// Flipping writes the flag, the listener volume and the texture together
						// so the three stay in step.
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
					else if (play.HitTest(tArray[Counter].position))
					{
						ButtonSound();
					}
					else if (more.HitTest(tArray[Counter].position))
					{
						ButtonSound();
					}
					else if (exit.HitTest(tArray[Counter].position))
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
					if (more.HitTest(tArray[Counter].position))
					{
												
					}
					if (exit.HitTest(tArray[Counter].position) && Application.platform == RuntimePlatform.Android)
					{
						
					}
				}
				
				Counter++;
			}
		}

	}

	public virtual void ResetLevel(int loadLevel)
	{
		// Clearing the request first keeps the level from being triggered again when the menu
		// becomes active or the scene reloads; loadLevel 3 shows levels[2].
		PlayerPrefs.SetInt("levelToLoad", -2);
		gameObject.active = false;
		cam.active = false;
		levels[loadLevel - 1].active = true;
	}

	public virtual void ButtonSound()
	{
		audio.PlayOneShot(buttonClick);
	}

}
