/*
 * Toggles a sniper zoom: holding z, or tapping switchView, sets the main camera to 20 degrees with
 * the large crosshair, and releasing z or tapping again restores 70 degrees with the small
 * crosshair, swapping the button texture each time.
 */
using System;
using UnityEngine;

[Serializable]
public class ZoomSniper : MonoBehaviour
{
	public GameObject crosshairTexture;

	public GameObject crosshairTextureSmall;

	public Rect position;

	public GUITexture switchView;

	public Texture2D[] switchSelectors;

	public bool smallView = true;

	public virtual void Start()
	{
		// The rect is taken from the screen size once at start, so later resolution changes do not
		// update it.
		position = new Rect(0, 0, Screen.width, Screen.height);
	}

	public virtual void OnGUI()
	{
	}

	public virtual void Update()
	{
		// Keyboard zoom lasts only while z is held and leaves smallView untouched, so a later tap
		// acts on smallView rather than on the current zoom.
		if (Input.GetKeyDown("z")) 
		{
			switchView.texture = switchSelectors[0];
			Camera.main.fieldOfView = 20;
			crosshairTexture.active = true;
			crosshairTextureSmall.active = false;
		}
		if (Input.GetKeyUp("z")) 
		{
			switchView.texture = switchSelectors[1];
			Camera.main.fieldOfView = 70;
			crosshairTexture.active = false;
			crosshairTextureSmall.active = true;
		}
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
		}
		if (Input.touchCount > 0) 
		{
			foreach (Touch touch in Input.touches) 
			{
				if (touch.phase == TouchPhase.Began && switchView.HitTest(touch.position)) 
				{
					// smallView true means zoomed out; each touch that begins on the button flips
					// it, so two such touches in one frame cancel out.
					if (smallView) 
					{
						smallView = false;
						switchView.texture = switchSelectors[0];
						Camera.main.fieldOfView = 20;
						crosshairTexture.active = true;
						crosshairTextureSmall.active = false;
						Debug.Log("enter");
					}
					else
					{
						smallView = true;
						switchView.texture = switchSelectors[1];
						Camera.main.fieldOfView = 70;
						crosshairTexture.active = false;
						crosshairTextureSmall.active = true;
						Debug.Log("exit");
					}
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
