/*
 * Runs the mission briefing button: pressing it hides this briefing object and activates the Game
 * object. A mouse press switches at once. A touch shows the pressed texture and plays a click when
 * it begins over the button, then switches when the touch ends over the button.
 */
using System;
using UnityEngine;
	
	[System.Serializable]
	public class ObjectiveScereen_4 : MonoBehaviour
{
	public GameObject  Game;
	public GUITexture  startMission;
	public Texture2D[]  startSelector;
	public AudioClip  buttonClick;
	public virtual  void  Start (){}
	public virtual  void  Update (){
		if(Input.GetMouseButton(0) && this.startMission.HitTest(Input.mousePosition)){
			this.gameObject.active = false;
			this.Game.active = true;
		}
		if(Input.touchCount > 0){
			
			foreach(Touch t in Input.touches)
			{
				if(t.phase == TouchPhase.Began){
					if(this.startMission.HitTest(t.position)){
						audio.PlayOneShot(this.buttonClick);
						// startSelector needs at least two entries: index 1 is the pressed look,
						// and index 0 is the normal look restored when the touch ends.
						this.startMission.texture = this.startSelector[1];
						
					}
					
				}
				if(t.phase == TouchPhase.Ended){
					if(this.startMission.HitTest(t.position)){
						this.startMission.texture = this.startSelector[0];
						this.gameObject.active = false;
						this.Game.active = true;
					}
					
				}
				
				
			}
			
		}
	}
}
