/*
 * Pause overlay with home and resume buttons; touch input still arrives while timeScale is 0, so
 * it can undo the freeze set elsewhere.
 */
using System;
using UnityEngine;

[Serializable]
public class GamePaused : MonoBehaviour
{
	public Texture2D[] homeSelectors;

	public Texture2D[] resumeSelectors;

	public GUITexture home;

	public GUITexture resume;

	public AudioClip buttonClick;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (Input.touchCount > 0)
		{
			Touch[] tArray = Input.touches;
			int Counter = 0;
			int count = tArray.Length;
			
			while (Counter < count)
			{
				if (tArray[Counter].phase == TouchPhase.Began){
					if (home.HitTest(tArray[Counter].position))
					{
						ButtonSound();
						home.texture = homeSelectors[1];
					}
					else if (resume.HitTest(tArray[Counter].position))
					{
						ButtonSound();
						resume.texture = resumeSelectors[1];
					}
				}
				
				if (tArray[Counter].phase == TouchPhase.Ended)
				{
					if (home.HitTest(tArray[Counter].position))
					{
						// timeScale persists across scene loads, so it is restored before
						// reloading; -2 keeps the menu on screen.
						Time.timeScale = 1;
						home.texture = homeSelectors[0];
						PlayerPrefs.SetInt("levelToLoad", -2);
						Application.LoadLevel ("Infinite");
					}
					else if (resume.HitTest(tArray[Counter].position))
					{
						resume.texture = resumeSelectors[0];
						// Resume hides the overlay and restarts time; the pressed texture is reset
						// first so it looks unpressed next time.
						gameObject.active = false;
						Time.timeScale = 1;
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
