/*
 * Switches the main camera between a zoomed view (field of view 20, large crosshair) and a normal
 * view (60, small crosshair). Holding Z zooms and releasing it unzooms. Each touch that begins on
 * switchView flips between the two views, with smallView recording which one that touch toggle is
 * showing. Escape loads the "Infinite" scene.
 */
using System;
using UnityEngine;

[Serializable]
public class ZoomSniper9 : MonoBehaviour
{
	public GameObject crosshairTexture;
	public GameObject crosshairTextureSmall;
	public Rect position;
	public GUITexture switchView;
	public bool smallView;

	public ZoomSniper9()
	{
		this.smallView = true;
	}

	public virtual void Start()
	{
		// The rectangle matches the screen size at Start and does not follow later resizes.
		this.position = new Rect(0f, 0f, Screen.width, Screen.height);
	}

	public virtual void OnGUI()
	{
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown("z"))
		{
			Camera.main.fieldOfView = 20f;
			this.crosshairTexture.active = true;
			this.crosshairTextureSmall.active = false;
		}
		if (Input.GetKeyUp("z"))
		{
			Camera.main.fieldOfView = 60f;
			this.crosshairTexture.active = false;
			this.crosshairTextureSmall.active = true;
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("Infinite");
		}
		if (Input.touchCount > 0)
		{
			Touch[] touches = Input.touches;
			for (int i = 0; i < touches.Length; i++)
			{
				// Only a touch's Began phase counts, so a touch held over switchView toggles the
				// view once rather than every frame.
				if (touches[i].phase == TouchPhase.Began && this.switchView.HitTest(touches[i].position))
				{
					if (this.smallView)
					{
						this.smallView = false;
						Camera.main.fieldOfView = 20f;
						this.crosshairTexture.active = true;
						this.crosshairTextureSmall.active = false;
						Debug.Log("enter");
					}
					else
					{
						this.smallView = true;
						Camera.main.fieldOfView = 60f;
						this.crosshairTexture.active = false;
						this.crosshairTextureSmall.active = true;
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
