/*
 * Hides the gameplay visuals when the screen starts, then checks every touch each frame. A touch
 * that begins on a button swaps in its pressed picture and plays the click. A touch that ends on a
 * button restores the normal picture, stores a PlayerPrefs value and loads the Infinite scene.
 */
using System;
using UnityEngine;

[Serializable]
public class MissionFailedMenu : MonoBehaviour
{
	public GUITexture replay;

	public GUITexture home;

	public Texture2D[] replaySelectors;

	public Texture2D[] homeSelectors;

	public AudioClip buttonClick;

	public GameObject textures;

	public GameObject guiPlayer;

	public GameObject GunObject;

	public GameObject[] resetObjects;

	public GameObject[] levels;

	public object currentLevelNumber;

	[NonSerialized]
	public static bool failed;

	public MissionFailedMenu()
    {
	}

	public virtual void Start()
	{
		textures.active = false;
		GunObject.active = false;
		guiPlayer.active = false;
	}

	public virtual void Update()
	{
		if (Input.touchCount > 0)
		{
			foreach (Touch touch in Input.touches)
			{
				
				if (touch.phase == TouchPhase.Began)
				{
					// Replay is tested first, so a point inside both buttons counts only for
					// replay. Index 1 of each selector array is the pressed picture, so each array
					// needs at least two entries.
					if (replay.HitTest(touch.position))
					{
						audio.PlayOneShot(buttonClick);
						replay.texture = replaySelectors[1];
					}
					else
					{
						if (home.HitTest(touch.position))
						{
							audio.PlayOneShot(buttonClick);
							home.texture = homeSelectors[1];
						}
					}
				}
				if (touch.phase == TouchPhase.Ended)
				{
					if (replay.HitTest(touch.position))
					{
						replay.texture = replaySelectors[0];
						audio.PlayOneShot(buttonClick);
						// PlayerPrefs keeps this value across the scene load; home stores -2
						// instead, so the same scene starts at a different stage.
						PlayerPrefs.SetInt("levelToLoad", 1);
			Application.LoadLevel("Infinite");
					}
					else
					{
						if (home.HitTest(touch.position))
						{
							home.texture = homeSelectors[0];
							PlayerPrefs.SetInt("levelToLoad",-2);
					Application.LoadLevel("Infinite");
						}
					}
				}
			}
		}
	}

	public virtual void Failed(int number)
	{
	}

	public virtual void Main()
	{
	
	}
}
