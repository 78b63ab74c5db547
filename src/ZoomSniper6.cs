/*
 * Switches the main camera between a zoomed view with field of view 20 and a normal view of 60,
 * showing the matching crosshair object. Holding z zooms only while held, touches that begin on
 * switchView toggle the view and record it in smallView, and Escape loads the Infinite scene.
 */
using UnityEngine;

[System.Serializable]
public class ZoomSniper6 : MonoBehaviour
{
    public GameObject
        crosshairTexture;

    public GameObject
        crosshairTextureSmall;

    public Rect
        position;

    public GUITexture
        switchView;

    public bool
        smallView = true;

    void Start()
    {
        // Covers the whole screen, using its size at start.
        position = new Rect(0, 0, Screen.width, Screen.height);
    }

    void OnGUI()
    {
    }

    void Update()
    {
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
                // Only a touch's first frame counts, so a finger held on the button toggles once
                // rather than every frame.
                if (touch.phase == TouchPhase.Began && this.switchView.HitTest(touch.position))
                {
                    // smallView true means unzoomed; each qualifying touch flips it and applies
                    // the matching field of view and crosshair.
                    if (this.smallView)
                    {
                        this.smallView = false;
                        Camera.main.fieldOfView = 20;
                        this.crosshairTexture.active = true;
                        this.crosshairTextureSmall.active = false;
                        Debug.Log("enter");
                    }
                    else
                    {
                        this.smallView = true;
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
