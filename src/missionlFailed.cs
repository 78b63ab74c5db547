/// <summary>
/// Drives the mission-failed menu. On start it hides the textures, gun and player GUI objects, then
/// each frame it checks touches on the replay and home buttons. A touch beginning on a button plays
/// a click and shows its pressed texture. A touch ending on it restores the normal texture, stores
/// a levelToLoad value in PlayerPrefs and reloads the Infinite scene, which both buttons share.
/// </summary>
public class missionlFailed : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUITexture replay;
    public UnityEngine.GUITexture home;
    public UnityEngine.Texture2D[] replaySelectors;
    public UnityEngine.Texture2D[] homeSelectors;
    public UnityEngine.AudioClip buttonClick;
    public UnityEngine.GameObject textures;
    public UnityEngine.GameObject guiPlayer;
    public UnityEngine.GameObject gun;
    public UnityEngine.GameObject[] resetObjects;
    public UnityEngine.GameObject[] levels;
    public object currentLevelNumber;
    static public bool failed;
    public virtual void Start()
    {
        // These three objects must be assigned, because Start deactivates them before any touch
        // handling.
        this.textures.active = false;
        this.gun.active = false;
        this.guiPlayer.active = false;
    }

    public virtual void Update()
    {
        if (UnityEngine.Input.touchCount > 0)
        {
            foreach (UnityEngine.Touch touch in UnityEngine.Input.touches)
            {
                if (touch.phase == UnityEngine.TouchPhase.Began)
                {
                    // Replay is tested first, so where the two buttons overlap the touch counts
                    // only for replay. Both selector arrays need at least two textures.
                    if (this.replay.HitTest(touch.position))
                    {
                        this.audio.PlayOneShot(this.buttonClick);
                        this.replay.texture = this.replaySelectors[1];
                    }
                    else
                    {
                        if (this.home.HitTest(touch.position))
                        {
                            this.audio.PlayOneShot(this.buttonClick);
                            this.home.texture = this.homeSelectors[1];
                        }

                    }

                }

                if (touch.phase == UnityEngine.TouchPhase.Ended)
                {
                    if (this.replay.HitTest(touch.position))
                    {
                        this.replay.texture = this.replaySelectors[0];
                        this.audio.PlayOneShot(this.buttonClick);
                        // The stored value is all that tells the reloaded scene which button was
                        // chosen: 2 for replay, -2 for home.
                        UnityEngine.PlayerPrefs.SetInt("levelToLoad", 2);
                        UnityEngine.Application.LoadLevel("Infinite");
                    }
                    else
                    {
                        if (this.home.HitTest(touch.position))
                        {
                            this.home.texture = this.homeSelectors[0];
                            UnityEngine.PlayerPrefs.SetInt("levelToLoad", -2);
                            // Home plays its click only on press, not on release.
                            UnityEngine.Application.LoadLevel("Infinite");
                        }

                    }

                }

            }

        }

    }

    public virtual void Failed(int number)
    {
    }

    public virtual void Main()
    {
    }

}
