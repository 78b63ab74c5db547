/*
 * Switches the main camera between a zoomed scope view and the normal view, and swaps which
 * crosshair object is shown. Holding z zooms only while the key is down, a touch on switchView
 * toggles between the views, and Escape reloads the Infinite scene.
 */
using System;
using UnityEngine;

[Serializable]
public class ZoomSniper7 : MonoBehaviour
{
	public GameObject crosshairTexture;
	public GameObject crosshairTextureSmall;
	public Rect position;

	public GUITexture switchView;
	public bool smallView = true;

	public virtual void Start()
	{
		position = new Rect(0,0, Screen.width, Screen.height);
	}

	public virtual void OnGUI()
	{

	}

	public virtual void Update()
	{
                // Field of view 20 is the zoomed view and 60 the normal one. The key path and the
                // touch path set the same pair of values.
                if(Input.GetKeyDown("z"))
                {
                         Camera.main.fieldOfView = 20f;
                         crosshairTexture.active=true;
                         crosshairTextureSmall.active=false;
                }


                if(Input.GetKeyUp("z"))
                {
                        Camera.main.fieldOfView = 60f;
                        crosshairTexture.active=false;
                        crosshairTextureSmall.active=true;
                }

                        if(Input.GetKeyDown(KeyCode.Escape)){
                                Application.LoadLevel("Infinite");
                        }

                if(Input.touchCount > 0)
                {
                        	   // Only a touch that begins inside switchView counts, so a finger
                        	   // held on the button toggles once and not every frame.
                        	   foreach (Touch touch in Input.touches) {
			   if(touch.phase == TouchPhase.Began && switchView.HitTest(touch.position))
                   {
                            // smallView changes only here, so it follows button toggles and not
                            // the z key. After a z press and release it still holds the last touch
                            // state.
                            if(smallView)
                            {
                                    smallView = false;
                                	Camera.main.fieldOfView = 20f;
                	                crosshairTexture.active = true;
		                            crosshairTextureSmall.active=false;
		                            Debug.Log("enter");
		                     }else
		                     {
		                            smallView = true;
		                          	Camera.main.fieldOfView = 60f;
		                	        crosshairTexture.active=false;
		                            crosshairTextureSmall.active=true;
		                            Debug.Log("exit");
		                     }
                    }
                    }
                }
        }
}
