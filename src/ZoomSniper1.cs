/*
 * Zoom toggle for the sniper view: z or a tap on switchView sets the main camera to 20 degrees
 * with the large crosshair, or back to 60 with the small one, and Escape loads the Infinite scene.
 */
using System;
using UnityEngine;

[Serializable]
public class ZoomSniper1 : MonoBehaviour
{
	public GameObject crosshairTexture;

	public GameObject crosshairTextureSmall;

	public Rect position;

	public GUITexture switchView;

	public bool smallView = true;

	public virtual void Start()
	{
		position = new Rect(0, 0, Screen.width, Screen.height);
	}

	public virtual void OnGUI()
	{
	}

	public virtual void Update()
	{
		// Holding z zooms only while the key is down and leaves smallView unchanged, so the next
		// tap follows smallView, not the current zoom.
		if (Input.GetKeyDown("z"))
		{
			Camera.main.fieldOfView = 20;
			crosshairTexture.active = true;
			crosshairTextureSmall.active = false;
		}
		if (Input.GetKeyUp("z"))
		{
			Camera.main.fieldOfView = 60;
			crosshairTexture.active = false;
			crosshairTextureSmall.active = true;
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("Infinite");
		}
		if (Input.touchCount > 0)
		{
			foreach (Touch touch in Input.touches)
			{
				// Each touch that begins on switchView flips smallView, so two such touches in the
				// same frame leave the zoom as it was.
				if (touch.phase == TouchPhase.Began && switchView.HitTest(touch.position))
				{
					if (smallView)
					{
						smallView = false;
						Camera.main.fieldOfView = 20;
						crosshairTexture.active = true;
						crosshairTextureSmall.active = false;
						Debug.Log("enter");
					}
					else
					{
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

	public virtual void Main()
	{
	}
}
