/*
 * Shows the mission-failed screen: it hides the gameplay HUD, pauses the game a second later, and
 * lets a touch choose replay or home, both of which store a different levelToLoad value and reload
 * the Infinite scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MissionFailed3 : MonoBehaviour {
	public GUITexture replay;
	public GUITexture home;
	public Texture2D[] replaySelectors;
	public Texture2D[] homeSelectors;
	public AudioClip buttonClick;
	public GameObject textures;
	public GameObject guiPlayer;
	public GameObject gun;
	public GameObject[] resetObjects;
	public GameObject[]	levels;
	public object currentLevelNumber;
	public GameObject miniMap;
	[System.NonSerialized]
	public static bool failed = false;

	public IEnumerator Start () {
		textures.active = false;
		gun.active = false;
		guiPlayer.active = false;
		miniMap.active = false;
		// WaitForSeconds runs on scaled time, so the pause starts after one second of game time.
		yield return new WaitForSeconds (1.0f);
		Time.timeScale = 0;
	}
	
	public void Update ()
	{
			if(Input.touchCount > 0)
	{
    	foreach(Touch touch in Input.touches)
       	{		
			if (touch.phase == TouchPhase.Began)
			{
				
				if (replay.HitTest(touch.position))
				{
					audio.PlayOneShot(buttonClick);
					// Index 1 is the pressed texture and index 0 is restored on release, so each
					// selector array needs at least two entries.
					replay.texture = replaySelectors[1];
				}
				
				else if (home.HitTest(touch.position))
				{
					audio.PlayOneShot(buttonClick);
					home.texture = homeSelectors[1];
				}
			}
			
			
			 
			if (touch.phase == TouchPhase.Ended)
			{
				
				if (replay.HitTest(touch.position))
				{
                 	replay.texture = replaySelectors[0];
					audio.PlayOneShot(buttonClick);
					PlayerPrefs.SetInt("levelToLoad", (8));
					Time.timeScale =1;
					Application.LoadLevel("Infinite");
				}
				
				else if (home.HitTest(touch.position))
				{
                 	home.texture = homeSelectors[0];
					PlayerPrefs.SetInt("levelToLoad", (-2));
					Time.timeScale =1;
					Application.LoadLevel("Infinite");
				}
			}
		}
	}

	}
	public void Failed (int number)
	{
	}

}
