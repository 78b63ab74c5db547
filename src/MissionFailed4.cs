/*
 * Shows the mission-failed screen: it hides the textures, gun, player GUI and minimap objects,
 * freezes time after a second, and turns a touch released on replay or home into a stored
 * levelToLoad value followed by a reload of the Infinite scene, where the menu scripts act on that
 * value.
 */
using System;
using UnityEngine;

[Serializable]
public class MissionFailed4 : MonoBehaviour
{
	public static   bool failed;

	public GUITexture replay;

	public GUITexture home;

	public Texture2D[] replaySelectors;

	public Texture2D[] homeSelectors;

	public AudioClip buttonClick;

	public GameObject textures;

	public GameObject guiPlayer;

	public GameObject gun;

	public GameObject[] resetObjects;

	public GameObject[] levels;

	public object currentLevelNumber;

	public GameObject miniMap;

	public virtual System.Collections.IEnumerator Start()
	{
		textures.active = false;
		gun.active = false;
		guiPlayer.active = false;
		miniMap.active = false;
		// WaitForSeconds counts scaled time, so the wait has to finish before timeScale drops to
		// zero.
		yield return new WaitForSeconds(1f);
		Time.timeScale = 0;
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
					if (replay.HitTest(tArray[Counter].position))
					{
						audio.PlayOneShot(buttonClick);
						replay.texture = replaySelectors[1];
					}
					else if (home.HitTest(tArray[Counter].position))
					{
						audio.PlayOneShot(buttonClick);
						home.texture = homeSelectors[1];
					}
				}
				
				if (tArray[Counter].phase == TouchPhase.Ended)
				{
					if (replay.HitTest(tArray[Counter].position))
					{
						replay.texture = replaySelectors[0];
						audio.PlayOneShot(buttonClick);
						// 9 makes the menu's ResetLevel activate levels[8] after the reload.
						PlayerPrefs.SetInt("levelToLoad", 9);
						Time.timeScale = 1;
						Application.LoadLevel ("Infinite");
					}
					else if (home.HitTest(tArray[Counter].position))
					{
						home.texture = homeSelectors[0];
						// -2 matches neither branch of the menu's levelToLoad check, so the main
						// menu stays up after the reload.
						PlayerPrefs.SetInt("levelToLoad", -2);
						Time.timeScale = 1;
						Application.LoadLevel ("Infinite");
					}
				}
				Counter++;
			}
		}
	}

	public virtual void Failed(int number)
	{
	}

	static MissionFailed4()
	{
	}

}
