/*
 * Mode chooser reached from the main menu: missions opens the level screen, survival switches off
 * the menu camera and turns on the survival and pause objects, and Escape goes back.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayMod : MonoBehaviour
{
	public GameObject levelScreen;

	public GameObject mainMenu;

	public GameObject infinite;

	public GameObject gamePaused;

	public GameObject cam;

	public Texture2D[] survivalSelectors;

	public Texture2D[] missionsSelectors;

	public GUITexture survival;

	public GUITexture missions;

	public AudioClip buttonClick;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		// Escape is also what Unity reports for the Android back button.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			gameObject.active = false;
			mainMenu.active = true;
		}
		if (Input.touchCount > 0)
		{
			Touch[] tArray = Input.touches;
			int Counter = 0;
			int count = tArray.Length;
			
			while (Counter < count)
			{
				if (tArray[Counter].phase == TouchPhase.Began){
					// Touch-down only swaps in pressed texture 1; the switch happens on release,
					// which restores texture 0 first so the button looks unpressed when this
					// screen is shown again.
					if (missions.HitTest(tArray[Counter].position))
					{
						audio.PlayOneShot(buttonClick);
						missions.texture = missionsSelectors[1];
					}
					else if (survival.HitTest(tArray[Counter].position))
					{
						audio.PlayOneShot(buttonClick);
						survival.texture = survivalSelectors[1];
					}
				}
				
				if (tArray[Counter].phase == TouchPhase.Ended)
				{
					if (missions.HitTest(tArray[Counter].position))
					{
						missions.texture = missionsSelectors[0];
						gameObject.active = false;
						levelScreen.active = true;
					}
					else if (survival.HitTest(tArray[Counter].position))
					{
						survival.texture = survivalSelectors[0];
						cam.active = false;
						gameObject.active = false;
						infinite.active = true;
						gamePaused.active = true;
					}
				}
				
				Counter++;
			}
		}

	}

	public virtual void ButtonSound()
	{
	}

}
