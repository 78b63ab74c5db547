/*
 * Shows the mission-failed screen. On start it hides the HUD, gun and minimap, then freezes game
 * time after one second. Touching a button shows its pressed texture, and releasing over the same
 * button loads the Infinite scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class MissionFailed2 : MonoBehaviour
{
	public GUITexture replay;
	public GUITexture home;
	
	public Texture2D[] replaySelectors;//an array 3ashan n3ml change ll texture 
	public Texture2D[] homeSelectors;

	public AudioClip buttonClick;

	public GameObject textures;
	public GameObject guiPlayer;

	public GameObject gun;
	public GameObject[] resetObjects;//ay gameobject atreset

	public GameObject[]   levels;
	public object 	currentLevelNumber;

	public GameObject miniMap;
	
	[NonSerialized]
	public static  bool failed;

	public virtual IEnumerator  Start()
	{
		textures.active=false;
		gun.active = false;//mtl3sh el bundwr ely btdrfna bel rassa

		guiPlayer.active=false;
		miniMap.active = false;

		// WaitForSeconds counts scaled time, so the freeze has to come after the wait; with
		// timeScale already 0 the wait would never end.
		yield return new WaitForSeconds (1);
		Time.timeScale = 0;
	}

	public virtual void Update()
	{
		if(Input.touchCount > 0)
		{
		foreach (Touch touch in Input.touches) 
		{
			if(touch.phase == TouchPhase.Began){
				if(replay.HitTest(touch.position))
				{
					gameObject.audio.PlayOneShot(buttonClick);
					// Index 1 holds the pressed look and index 0 the normal one, so each selector
					// array needs at least two entries.
					replay.texture = replaySelectors[1];
				}else if(home.HitTest(touch.position))
				{
					gameObject.audio.PlayOneShot(buttonClick);
					home.texture = homeSelectors[1];
				}
			}

			if(touch.phase == TouchPhase.Ended)
			{
				if(replay.HitTest(touch.position))
				{
					replay.texture = replaySelectors[0];
					
					gameObject.audio.PlayOneShot(buttonClick);
					
					// Replay stores 7 and home stores -2 under the same key before the same scene
					// loads.
					PlayerPrefs.SetInt("levelToLoad",7);
					Time.timeScale = 1;
					Application.LoadLevel("Infinite");
				}else if(home.HitTest(touch.position))
				{
					home.texture = homeSelectors[0];

					PlayerPrefs.SetInt("levelToLoad",-2);
					Time.timeScale = 1;
					Application.LoadLevel("Infinite");
				}
			}
		}
		}

	}


	public virtual void Failed(int number)
	{
	}

}
