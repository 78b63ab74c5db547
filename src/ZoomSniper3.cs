/*
 * Switches a sniper scope between a zoomed view (field of view 20, large crosshair) and a normal
 * view (field of view 60, small crosshair). Holding the z key zooms only while held, and a touch
 * beginning on switchView flips between the two views, tracked by smallView. Escape loads the
 * Infinite scene.
 */
using System;
using UnityEngine;

[Serializable]
public class ZoomSniper3 : MonoBehaviour
{
	public GameObject crosshairTexture;
	
	public GameObject crosshairTextureSmall;
	
	public Rect position;
	
	public GUITexture switchView;
	
	public bool smallView = true;
	
	public virtual void  Start (){
		position = new Rect(0, 0, Screen.width, Screen.height);
	}
	
	public virtual void  OnGUI (){}
	
	public virtual void  Update (){
		// The key path leaves smallView untouched, so that flag follows only the touch toggle.
		if (Input.GetKeyDown("z")) {
			Camera.main.fieldOfView = 20;
			crosshairTexture.active = true;
			crosshairTextureSmall.active = false;
		}
		if (Input.GetKeyUp("z")) {
			Camera.main.fieldOfView = 60;
			crosshairTexture.active = false;
			crosshairTextureSmall.active = true;
		}
		if (Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevel("Infinite");
		if (Input.touchCount > 0) {
			foreach (Touch touch in Input.touches) {
				if (touch.phase == TouchPhase.Began) {
					if (switchView.HitTest(touch.position)) {
						// smallView true means the normal view is showing, so this branch zooms
						// in.
						if (smallView) {
							smallView = false;
							Camera.main.fieldOfView = 20;
							crosshairTexture.active = true;
							crosshairTextureSmall.active = false;
							Debug.Log("enter");
						}
						else {
							smallView = true;
							Camera.main.fieldOfView = 60;
							crosshairTexture.active = false;
							crosshairTextureSmall.active = true;
							Debug.Log("exit");
						}
					}
				}
			}
		}
	}
}
