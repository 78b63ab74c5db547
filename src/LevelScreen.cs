/*
 * Mission-selection screen: buttons past the saved unlocked count get the locked texture, pressing
 * an unlocked button stores its level number and reloads the Infinite scene, and Escape returns to
 * the menu.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelScreen : MonoBehaviour
{
	public GameObject[] gameLevels;

	public GameObject menu;

	public GUITexture[] buttonsArray;

	public Texture2D locked;

	public int unLockedLevels;

	public AudioClip buttonClick;

	public virtual void Start()
	{
		// A missing key reads as 0, which leaves only the first button playable; with 2 stored,
		// buttons 0 to 2 are open and 3 onward show locked.
		unLockedLevels = PlayerPrefs.GetInt("unlocked");
		for (int i = 0; i < (buttonsArray == null ? 0 : buttonsArray.Length); i++) {
			if (i > unLockedLevels){
				buttonsArray[i].texture = locked;
			}
		}	
	}

	public virtual void Update()
	{
		for (int i = 0; i < (buttonsArray == null ? 0 : buttonsArray.Length); i++) {
			// GetMouseButton is true on every frame the press lasts, so the click can repeat until
			// the scene changes.
			if (Input.GetMouseButton(0) && buttonsArray[i].HitTest(Input.mousePosition))
			{
				ButtonSound();
				if (i <= unLockedLevels)
				{
					// Button i stores level i + 1 because the menu's ResetLevel subtracts one to
					// index its levels array.
					PlayerPrefs.SetInt("levelToLoad", i + 1);
					Application.LoadLevel ("Infinite");
				}
			}	
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			gameObject.active = false;
			menu.active = true;
		}
		if (Input.touchCount > 0)
		{
			Touch[] tArray = Input.touches;
			int Counter = 0;
			int count = tArray.Length;
			
			while (Counter < count)
			{
				if (tArray[Counter].phase == TouchPhase.Began){
					int i1 = 0;
					for (i1 = 0; i1 < (buttonsArray == null ? 0 : buttonsArray.Length); i1++) {
						if (i1 <= unLockedLevels && buttonsArray[i1].HitTest(tArray[Counter].position))
						{
						}	
					}
				}
				
				if (tArray[Counter].phase == TouchPhase.Ended)
				{
					int i0 = 0;
					for (i0 = 0; i0 < (buttonsArray == null ? 0 : buttonsArray.Length); i0++) {
						if (i0 <= unLockedLevels && buttonsArray[i0].HitTest(tArray[Counter].position))
						{
						}	
					}
				}
				
				Counter++;
			}
		}
	}

	public virtual void ButtonSound()
	{
		audio.PlayOneShot(buttonClick);
	}

}
