/*
 * Runs a mission-failed screen. Start hides the gameplay HUD, gun and minimap, then freezes time
 * after one second. Update polls touches: a touch that begins over a button shows its pressed
 * texture. A touch that ends over a button stores a level code, restores time and loads the
 * Infinite scene.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class missionlFailed_10 : MonoBehaviour
{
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
	[NonSerialized]
	public static bool failed = false;
	
	public virtual IEnumerator Start()
	{
		textures.active = false;
		gun.active = false;
		guiPlayer.active = false;
		miniMap.active = false;
		// WaitForSeconds runs on scaled time, so this wait must finish before timeScale drops to
		// 0, or it would never end.
		yield return new WaitForSeconds(1.0f);
		Time.timeScale = 0;
	}

	public virtual void Update()
	{
		if (Input.touchCount > 0)
		{
			for (int i = 0, j = Input.touches.Length; i < j; i++)
			{
				if (Input.touches[i].phase == TouchPhase.Began)
				if (replay.HitTest(Input.touches[i].position))
				{
					GetComponent<AudioSource>().PlayOneShot(buttonClick);
					replay.texture = replaySelectors[1];
				}
				else if (home.HitTest(Input.touches[i].position))
				{
					GetComponent<AudioSource>().PlayOneShot(buttonClick);
					home.texture = homeSelectors[1];
				}
				
				if (Input.touches[i].phase == TouchPhase.Ended)
				if (replay.HitTest(Input.touches[i].position))
				{
					replay.texture = replaySelectors[0];
					GetComponent<AudioSource>().PlayOneShot(buttonClick);
					// Replay stores 10 and home stores -2, so both buttons load the same scene
					// with different codes.
					PlayerPrefs.SetInt("levelToLoad", 10);
					// Time scale is restored before loading because Start froze it and the value
					// carries over into the next scene.
					Time.timeScale = 1;
					Application.LoadLevel("Infinite");
				}
				else if (home.HitTest(Input.touches[i].position))
				{
					home.texture = homeSelectors[0];
					PlayerPrefs.SetInt("levelToLoad", -2);
					Time.timeScale = 1;
					Application.LoadLevel("Infinite");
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
	
	public missionlFailed_10()
	{
	}
}
