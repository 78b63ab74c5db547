/// <summary>
/// Turns the start button into a two-step press on touch screens. A touch that begins on the button
/// plays a click and shows the pressed texture. A touch that ends on it restores the normal
/// texture, hides this briefing object and shows the Game object, which hands control to the game.
/// </summary>
public class ObjectiveScereen : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject Game;
    public UnityEngine.GUITexture startMission;
    public UnityEngine.Texture2D[] startSelector;
    public UnityEngine.AudioClip buttonClick;
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (UnityEngine.Input.touchCount > 0)
        {
            foreach (UnityEngine.Touch touch in UnityEngine.Input.touches)
            {
                if (touch.phase == UnityEngine.TouchPhase.Began)
                {
                    if (this.startMission.HitTest(touch.position))
                    {
                        this.audio.PlayOneShot(this.buttonClick);
                        this.startMission.texture = this.startSelector[1];
                    }

                }

                if (touch.phase == UnityEngine.TouchPhase.Ended)
                {
                    if (this.startMission.HitTest(touch.position))
                    {
                        this.startMission.texture = this.startSelector[0];
                        // Deactivating this object stops its Update, so the handover happens only
                        // once. startSelector needs at least two textures.
                        this.gameObject.active = false;
                        this.Game.active = true;
                    }

                }

            }

        }

    }

    public virtual void Main()
    {
    }

}
