/// <summary>
/// Toggles the scope between a zoomed main-camera field of view of 20 degrees and a normal one of
/// 60 degrees, and swaps which crosshair object is active. The z key zooms only while it is held.
/// Each new touch on switchView flips the zoom state. Escape loads the Infinite level.
/// </summary>
[System.Serializable]
public class ZoomSniper5 : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject crosshairTexture;

    public UnityEngine.GameObject crosshairTextureSmall;

    public UnityEngine.Rect position;

    public UnityEngine.GUITexture switchView;

    public bool smallView;

    public ZoomSniper5()
    {
        this.smallView = true;
        return;
    }

    public virtual void Start()
    {
        this.position = new UnityEngine.Rect(0f, 0f, (float)UnityEngine.Screen.width, (float)UnityEngine.Screen.height);
        return;
    }

    public virtual void OnGUI()
    {
        return;
    }

    public virtual void Update()
    {
        UnityEngine.Touch[] touches;
        int index;
        // GetKeyDown and GetKeyUp each fire once per press and release, so the zoom lasts only
        // while z is held down.
        if (UnityEngine.Input.GetKeyDown("z"))
        {
            UnityEngine.Camera.main.fieldOfView = 20f;
            this.crosshairTexture.active = true;
            this.crosshairTextureSmall.active = false;
        }
        if (UnityEngine.Input.GetKeyUp("z"))
        {
            UnityEngine.Camera.main.fieldOfView = 60f;
            this.crosshairTexture.active = false;
            this.crosshairTextureSmall.active = true;
        }
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
        {
            UnityEngine.Application.LoadLevel("Infinite");
        }
        // With no touches the rest of the frame is skipped, but the keyboard checks above still
        // run every frame.
        if (UnityEngine.Input.touchCount <= 0)
        {
            return;
        }
        index = 0;
        touches = UnityEngine.Input.touches;
        int count = touches.Length;
        while (index < count)
        {
            // Only the Began phase counts, so a finger held on the button toggles once rather than
            // on every frame.
            if (touches[index].phase == UnityEngine.TouchPhase.Began)
            {
                if (this.switchView.HitTest(touches[index].position))
                {
                    // When smallView is true the scope is unzoomed; a first tap sets 20 degrees
                    // with the large crosshair, and a second tap restores 60.
                    if (this.smallView)
                    {
                        this.smallView = false;
                        UnityEngine.Camera.main.fieldOfView = 20f;
                        this.crosshairTexture.active = true;
                        this.crosshairTextureSmall.active = false;
                        UnityEngine.Debug.Log("enter");
                    }
                    else
                    {
                        this.smallView = true;
                        UnityEngine.Camera.main.fieldOfView = 60f;
                        this.crosshairTexture.active = false;
                        this.crosshairTextureSmall.active = true;
                        UnityEngine.Debug.Log("exit");
                    }
                }
            }
            index = index + 1;
        }
        return;
    }

    public virtual void Main()
    {
        return;
    }
}
