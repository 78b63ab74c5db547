/*
 * Shows the level-complete panel and handles its replay, next and home buttons. Completed hides
 * the gameplay objects, shows this panel and stores the unlocked level. Replay and home both
 * reload the Level1 scene; they differ only in the restart value they store, 1 for replay and 0
 * for home. Next hides this panel and swaps the first entry of levels for the second without
 * loading a scene. Mouse presses act as soon as the button is held, while touches act when they
 * end.
 */
using UnityEngine;

[System.Serializable]
public class LevelCompleted : MonoBehaviour
{
    public GUITexture replay;
    public GUITexture home;
    public GUITexture next;
    public Texture2D[] replaySelectors;
    public Texture2D[] homeSelectors;
    public Texture2D[] nextSelectors;
    public AudioClip buttonClick;
    public GameObject textures;
    public GameObject guiPlayer;
    public GameObject gun;
    public GameObject homeScreen;
    /// <summary>
    /// Next needs at least two entries: index 0 is hidden and index 1 is shown.
    /// </summary>
    public GameObject[] levels;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // GetMouseButton is true on every held frame, so these branches act while the button is
        // down rather than on release.
        if (Input.GetMouseButton(0) && replay.HitTest(Input.mousePosition))
        {
            audio.PlayOneShot(buttonClick);
            replay.texture = replaySelectors[0];

            PlayerPrefs.SetInt("restart", 1);
            Application.LoadLevel("Level1");
        }
        if (Input.GetMouseButton(0) && next.HitTest(Input.mousePosition))
        {
            audio.PlayOneShot(buttonClick);
            next.texture = nextSelectors[1];
            // Deactivating this object stops its Update, so the panel stops handling input after
            // Next.
            gameObject.SetActive(false);
            levels[0].SetActive(false);
            levels[1].SetActive(true);
        }
        if (Input.GetMouseButton(0) && home.HitTest(Input.mousePosition))
        {
            audio.PlayOneShot(buttonClick);
            gameObject.SetActive(false);
            PlayerPrefs.SetInt("restart", 0);
            Application.LoadLevel("Level1");
        }
        // On touch begin, replay only shows its pressed texture, while home and next also click.
        if (Input.touchCount > 0)
        {
            foreach (Touch t in Input.touches)
            {
                if (t.phase == TouchPhase.Began)
                {
                    if (replay.HitTest(t.position))
                        replay.texture = replaySelectors[1];
                    else if (home.HitTest(t.position))
                    {
                        audio.PlayOneShot(buttonClick);
                        home.texture = homeSelectors[0];
                    }

                    else if (next.HitTest(t.position))
                    {
                        audio.PlayOneShot(buttonClick);
                        next.texture = nextSelectors[0];
                    }
                }
                // On touch end, replay and home repeat the mouse actions; ending a touch on next
                // does nothing here.
                if (t.phase == TouchPhase.Ended)
                {
                    if (replay.HitTest(t.position))
                    {
                        replay.texture = replaySelectors[0];
                        PlayerPrefs.SetInt("restart", 1);
                        Application.LoadLevel("Level1");
                    }
                    else if (home.HitTest(t.position))
                    {
                        gameObject.SetActive(false);
                        PlayerPrefs.SetInt("restart", 0);
                        Application.LoadLevel("Level1");
                    }
                    else if (next.HitTest(t.position))
                    {
                    }
                }

            }
        }
    }

    /// <summary>
    /// Overwrites unlocked with number, so a later call with a smaller number lowers it; for
    /// example, Completed(3) stores 3.
    /// </summary>
    public virtual void Completed(int number)
    {
        gameObject.SetActive(true);
        textures.SetActive(false);
        gun.SetActive(false);
        guiPlayer.SetActive(false);
        PlayerPrefs.SetInt("unlocked", number);
    }
}
