/*
 * Runs the mission-failed screen: on start it hides the textures, gun and player GUI objects, then
 * handles two touch buttons, replay and home. A touch beginning on a button plays a click and
 * shows its pressed texture, and a touch ending on it restores the normal texture, writes
 * levelToLoad to PlayerPrefs (3 for replay, -2 for home) and loads the Infinite scene.
 */
using System;
using UnityEngine;

[Serializable]
public class missionlFailed_3 : MonoBehaviour
{
	public GUITexture replay;
	
	public GUITexture home;
	
	public Texture2D[] replaySelectors;
	
	public Texture2D[] homeSelectors;
	
	public AudioClip buttonClick;
	
	[NonSerialized]
	public static bool failed = false;
	
	public GameObject textures;
	
	public GameObject guiPlayer;
	
	public GameObject gun;
	
	public GameObject[] resetObjects = null;
	
	public GameObject[] levels = null;
	
	public System.Object currentLevelNumber;
	
	public virtual void  Start (){
		textures.active = false;
		gun.active = false;
		guiPlayer.active = false;
	}
	
	public virtual void  Update (){
		if (Input.touchCount > 0) {
			foreach (Touch touch in Input.touches) {
				// Without braces the else pairs with the replay test, so home is checked only when
				// the touch misses replay.
				if (touch.phase == TouchPhase.Began)
					if (replay.HitTest(touch.position)) {
						audio.PlayOneShot(buttonClick);
						replay.texture = replaySelectors[1];
					}
					else {
						if (home.HitTest(touch.position)) {
							audio.PlayOneShot(buttonClick);
							home.texture = homeSelectors[1];
						}
					}
				if (touch.phase == TouchPhase.Ended)
					if (replay.HitTest(touch.position)) {
						replay.texture = replaySelectors[0];
						audio.PlayOneShot(buttonClick);
						PlayerPrefs.SetInt("levelToLoad", 3);
						Application.LoadLevel("Infinite");
					}
					else {
						if (home.HitTest(touch.position)) {
							home.texture = homeSelectors[0];
							PlayerPrefs.SetInt("levelToLoad", -2);
							Application.LoadLevel("Infinite");
						}
					}
			}
		}
	}
	
	public virtual void  Failed ( int number  ){}
}
