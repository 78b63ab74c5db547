/*
 * Toggles a sniper zoom: holding z, or tapping the switchView button, narrows the main camera's
 * field of view and shows the large crosshair instead of the small one, while escape loads the
 * Infinite scene.
 */
using UnityEngine;

[System.Serializable]
public class ZoomSniper8 : MonoBehaviour
{
	public GameObject crosshairTexture;
	public GameObject crosshairTextureSmall;
	public bool smallView = true;
	public Rect position;
	public GUITexture switchView;
	
	public void Start ()
	{
		position = new Rect(0, 0, Screen.width, Screen.height);
	}

	public void OnGUI() {

	}

	public void Update ()
	{
		if (Input.GetKeyDown("z"))
		{
			// Zooming by key lasts only while z is held, and it does not change smallView.
			Camera.main.fieldOfView = 20.0f;
			crosshairTexture.active = true;
			crosshairTextureSmall.active = false;
		}
		if (Input.GetKeyUp("z"))
		{
			Camera.main.fieldOfView = 60.0f;
			crosshairTexture.active = false;
			crosshairTextureSmall.active = true;
		}
		
		
		if(Input.GetKeyDown("escape"))
			Application.LoadLevel("Infinite");	
			
		//=========touch inputs===============
			

   if(Input.touchCount>0)
	{   
    	foreach(Touch touch in Input.touches)
       	{	
			if (touch.phase == TouchPhase.Began)
			{
				if (switchView.HitTest(touch.position))
				{
					// smallView holds the touch toggle state, and each touch that begins on the
					// button flips it.
					if(smallView == true){
						smallView = false;
						Camera.main.fieldOfView = 20.0f;
						crosshairTexture.active = true;
						crosshairTextureSmall.active = false;	
						Debug.Log("enter");
						}
					else{
						smallView = true;
						Camera.main.fieldOfView = 60.0f;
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
