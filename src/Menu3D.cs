/*
 * 3D main menu: play, more and exit are scene objects picked by a ray from the main camera at the
 * mouse position, with a click on press and the action on release. The speaker stays a
 * touch-driven GUI texture, and the levelToLoad request is handled as in the other menus.
 */
using System;
using UnityEngine;

[Serializable]
public class Menu3D : MonoBehaviour
{
	public static   int revCount;

	public AudioClip buttonClick;

	public GameObject playMod;

	public GameObject infinite;

	public GameObject cam;

	public GameObject[] levels;

	public GUITexture spkr;

	public Texture2D[] spkrSelector;

	public GameObject pauseButton;

	public virtual void Start()
	{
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
		//touch
		RaycastHit hitData = default(RaycastHit);
		// The ray is built once per frame from the current mouse position and reused by both the
		// press and the release checks, each limited to 100 units.
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		Touch[] tArray = default(Touch[]);
		Transform playT = default(Transform);
		string tag = default(string);
		string tg = default(string);
		int i = 0;
		if (Input.GetMouseButtonDown(0))
		{
			playT = GameObject.FindWithTag("Play").transform;
			if (Physics.Raycast(ray, out hitData, 100))
			{
				tag = hitData.transform.tag;
				if (tag == "Play")
				{
					ButtonSound();
				}
				else if (tag == "More")
				{
					ButtonSound();
				}
				else if (tag == "Exit")
				{
					ButtonSound();
				}
			}
		}
		// The raycast only runs on the release frame, and the object under the release point
		// decides the action, not the one that was pressed.
		if (Input.GetMouseButtonUp(0) && Physics.Raycast(ray, out hitData, 100))
		{
			tg = hitData.transform.tag;
			if (tg == "Play")
			{
				playMod.active = true;
			}
			else if (tg == "More")
			{
				Application.OpenURL("market://search?q=examplestudio&c=apps");
			}
			else if (tg == "Exit")
			{
				Application.Quit();			
			}
		}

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
			tArray = Input.touches;
			i = 0;
			for (i = 0; i < tArray.Length; i++)
			{
				// The speaker clicks on touch-down but flips the setting on release, so a drag off
				// the icon clicks without toggling.
				if (tArray[i].phase == TouchPhase.Began)
				{
					if (spkr.HitTest(tArray[i].position))
					{
						ButtonSound();
					}
				}
				if (tArray[i].phase == TouchPhase.Ended)
				{
					if (spkr.HitTest(tArray[i].position))
					{
						if (PlayerPrefs.GetInt("sound") == 0)
						{
							AudioListener.volume = 0;
							spkr.texture = spkrSelector[0];
							PlayerPrefs.SetInt("sound", 1);
						}
						else if (PlayerPrefs.GetInt("sound") == 1)
						{
							PlayerPrefs.SetInt("sound", 0);
							spkr.texture = spkrSelector[1];
							AudioListener.volume = 1;
						}
					}
				}
			}
		}

	}

	public virtual void ResetLevel(int loadLevel)
	{
		// Clearing the request before activating levels[loadLevel - 1] keeps the level from being
		// switched on again on later frames or reloads.
		PlayerPrefs.SetInt("levelToLoad", -2);
		gameObject.active = false;
		cam.active = false;
		levels[loadLevel - 1].active = true;
	}

	public virtual void ButtonSound()
	{
		// The click plays only while the stored flag is 0, sound on.
		if (PlayerPrefs.GetInt("sound") == 0)
		{
			audio.PlayOneShot(buttonClick);
			Debug.Log("for Touch Play Audio Test");
		}
	}

	static Menu3D()
	{
		revCount = 0;
	}

}
