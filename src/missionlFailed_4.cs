/*
 * Runs the mission-failed screen. On start it hides the textures, gun and guiPlayer objects. It
 * then watches touches on the replay and home buttons: a touch beginning over a button plays a
 * click and shows its pressed texture at index 1. A touch ending over a button restores index 0,
 * stores levelToLoad in PlayerPrefs and loads the Infinite scene.
 */
using System;
using UnityEngine;
	
	[System.Serializable]
	public class @missionlFailed_4 : MonoBehaviour
{
	public GUITexture  replay;
	public GUITexture  home;
	public Texture2D[]  replaySelectors;
	public Texture2D[]  homeSelectors;
	public AudioClip  buttonClick;
	public GameObject  textures;
	public GameObject  guiPlayer;
	public GameObject  gun;
	public GameObject[]  resetObjects;
	public GameObject[]  levels;
	public object currentLevelNumber;
	public static bool failed = false;
	public virtual  void  Start (){
		this.textures.active = false;
		this.gun.active = false;
		this.guiPlayer.active = false;
	}
	
	public virtual  void  Update (){
		if(Input.touchCount > 0){
			
			foreach(Touch t in Input.touches)
			{
				// replay is tested before home, so where the two buttons overlap only replay
				// reacts.
				if(t.phase == TouchPhase.Began)
					if(replay.HitTest(t.position)){
						audio.PlayOneShot(this.buttonClick);
						this.replay.texture = this.replaySelectors[1];
						
					}else if(home.HitTest(t.position)){
						this.audio.PlayOneShot(this.buttonClick);
						this.home.texture = this.homeSelectors[1];
						
					}
					
				if(t.phase == TouchPhase.Ended){
					if(replay.HitTest(t.position)){
						this.replay.texture = this.replaySelectors[0];
						audio.PlayOneShot(this.buttonClick);
						// Replay stores 4 as the level to load before the scene loads.
						PlayerPrefs.SetInt("levelToLoad", 4);
						Application.LoadLevel("Infinite");
					}else if(home.HitTest(t.position)){
						this.home.texture = this.homeSelectors[0];
						// Home stores -2 instead of a level number, and no click sound plays on
						// release.
						PlayerPrefs.SetInt("levelToLoad", -2);
						Application.LoadLevel("Infinite");
					}
					
				}
				
				
			}
			
		}
	}
	
	public virtual  void  Failed ( int number  ){
	}
}
