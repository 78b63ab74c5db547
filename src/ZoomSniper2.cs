/// <summary>
/// Switches the main camera between a zoomed scope view (field of view 20, large crosshair) and a
/// normal view (field of view 60, small crosshair). Holding the z key zooms until the key is
/// released. A tap on the switchView button toggles the view, and smallView records which view the
/// tap path last chose. Escape leaves for the Infinite scene.
/// </summary>
public class ZoomSniper2 : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject crosshairTexture;
    public UnityEngine.GameObject crosshairTextureSmall;
    public UnityEngine.Rect position;
    public UnityEngine.GUITexture switchView;
    public bool smallView;
    public ZoomSniper2()
    {
        this.smallView = true;
    }

    public virtual void Start()
    {
        this.position = new UnityEngine.Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height);
    }

    public virtual void OnGUI()
    {
    }

    public virtual void Update()
    {
        // The key path sets the camera and crosshairs directly and leaves smallView unchanged, so
        // the next tap toggles from smallView's stored value.
        if (UnityEngine.Input.GetKeyDown("z"))
        {
            UnityEngine.Camera.main.fieldOfView = 20;
            this.crosshairTexture.@active = true;
            this.crosshairTextureSmall.@active = false;
        }

        if (UnityEngine.Input.GetKeyUp("z"))
        {
            UnityEngine.Camera.main.fieldOfView = 60;
            this.crosshairTexture.@active = false;
            this.crosshairTextureSmall.@active = true;
        }

        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
        {
            UnityEngine.Application.LoadLevel("Infinite");
        }

        if (UnityEngine.Input.touchCount > 0)
        {
            // Each touch that begins on the button toggles once, so two fingers landing on it in
            // the same frame toggle twice and end in the starting view.
            foreach (UnityEngine.Touch touch in UnityEngine.Input.touches)
            {
                if (touch.phase == UnityEngine.TouchPhase.Began)
                {
                    if (this.switchView.HitTest(touch.position))
                    {
                        if (this.smallView == true)
                        {
                            this.smallView = false;
                            // A lower field of view narrows the visible angle and so magnifies the
                            // scene, which gives the scope effect.
                            UnityEngine.Camera.main.fieldOfView = 20;
                            this.crosshairTexture.@active = true;
                            this.crosshairTextureSmall.@active = false;
                            UnityEngine.Debug.Log("enter");
                        }
                        else
                        {
                            this.smallView = true;
                            UnityEngine.Camera.main.fieldOfView = 60;
                            this.crosshairTexture.@active = false;
                            this.crosshairTextureSmall.@active = true;
                            UnityEngine.Debug.Log("exit");
                        }

                    }

                }

            }

        }

    }

    public virtual void Main()
    {
    }

}
