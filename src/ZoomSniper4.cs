/*
 * Switches between a normal view and a zoomed scope view by changing the main camera's field of
 * view and swapping which crosshair object is active. Holding z zooms to 20 degrees, and releasing
 * it returns to 60. Tapping switchView flips the smallView flag and applies the same two settings.
 * Escape loads the Infinite scene.
 */
using System;
using UnityEngine;
	
	[System.Serializable]
	public class ZoomSniper4 : MonoBehaviour
{
	public GameObject  crosshairTexture;
	public GameObject  crosshairTextureSmall;
	public Rect  position;
	public GUITexture  switchView;
	public bool  smallView = true;
	public virtual  void  Start (){
		this.position = new Rect(0, 0, Screen.width, Screen.height);
	}
	
	public virtual  void  OnGUI (){
	}
	
	public virtual  void  Update (){
		// zoom in on z key press.
		if (Input.GetKeyDown ("z")) {
			// Lowering the field of view from 60 to 20 magnifies the view about threefold.
			Camera.main.fieldOfView = 20;
			this.crosshairTexture.active = true;
			this.crosshairTextureSmall.active = false;
		}
		if (Input.GetKeyUp ("z")) {
			Camera.main.fieldOfView = 60;
			this.crosshairTexture.active = false;
			this.crosshairTextureSmall.active = true;
		}
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevel("Infinite");
		if(Input.touchCount > 0){
			foreach(Touch t in Input.touches)
			{
				if(t.phase == TouchPhase.Began)
					  if(switchView.HitTest(t.position)){
						// smallView changes only on taps, not on the z key, so a tap always
						// toggles relative to the last tap, not to the current zoom.
						if(smallView){
							smallView = false;
						Camera.main.fieldOfView = 20;
						this.crosshairTexture.active = true;
						this.crosshairTextureSmall.active = false;
						Debug.Log("enter");
						}
						else
						{
							smallView = true;
						Camera.main.fieldOfView = 60;
						this.crosshairTexture.active = false;
						this.crosshairTextureSmall.active = true;
						Debug.Log("exit");
						}
					  }
				
			}
		}
	}
}
