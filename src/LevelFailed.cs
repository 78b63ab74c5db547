/*
 * Shows the level-failed panel: it hides the gameplay objects, then pauses the game after 1.5 s.
 * Replay and home both restore the time scale and load the Infinite scene. They differ only in the
 * levelToLoad value they store, -1 for replay and -2 for home. Mouse presses act while the button
 * is held, and touches act when they end.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LevelFailed : MonoBehaviour
{
    public GUITexture replay;
    public GUITexture home;
    public Texture2D[] replaySelectors;
    public Texture2D[] homeSelectors;
    public AudioClip buttonClick;
    public GameObject textures;
    public GameObject guiPlayer;
    public GameObject gun;
    public object currentLevelNumber;
    [System.NonSerialized]
    public static bool failed = false;

    public virtual IEnumerator Start()
    {
        textures.SetActive(false);
        gun.SetActive(false);
        guiPlayer.SetActive(false);
        // WaitForSeconds counts scaled time, so the wait has to finish before the time scale is
        // set to 0; started after the pause, it would never finish.
        yield return new WaitForSeconds(1.5f);
        Time.timeScale = 0;
    }

    /// <summary>
    /// Update still runs while the time scale is 0, so the buttons keep working during the pause.
    /// </summary>
    public virtual void Update()
    {
        if (Input.GetMouseButton(0) && replay.HitTest(Input.mousePosition))
        {
            // The time scale carries into the next scene, so it is restored to 1 before loading.
            Time.timeScale = 1;
            audio.PlayOneShot(buttonClick);
            replay.texture = replaySelectors[1];

            PlayerPrefs.SetInt("levelToLoad", -1);
            Application.LoadLevel("Infinite");
        }
        if (Input.GetMouseButton(0) && home.HitTest(Input.mousePosition))
        {
            Time.timeScale = 1;
            audio.PlayOneShot(buttonClick);
            home.texture = homeSelectors[1];
            PlayerPrefs.SetInt("levelToLoad", -2);
            Application.LoadLevel("Infinite");
        }
        // On touch begin, either button clicks and shows its pressed texture; nothing loads until
        // the touch ends.
        if (Input.touchCount > 0)
        {
            foreach (Touch t in Input.touches)
            {
                if (t.phase == TouchPhase.Began)
                {
                    if (replay.HitTest(t.position))
                    {
                        audio.PlayOneShot(buttonClick);
                        replay.texture = replaySelectors[1];
                    }
                    else if (home.HitTest(t.position))
                    {
                        audio.PlayOneShot(buttonClick);
                        home.texture = homeSelectors[1];
                    }
                }
                if (t.phase == TouchPhase.Ended)
                {
                    // Touch end on replay clicks again and loads with -1, while home loads with -2
                    // and no click.
                    if (replay.HitTest(t.position))
                    {
                        Time.timeScale = 1;
                        replay.texture = replaySelectors[0];
                        audio.PlayOneShot(buttonClick);

                        PlayerPrefs.SetInt("levelToLoad", -1);

                        Application.LoadLevel("Infinite");
                    }
                    else if (home.HitTest(t.position))
                    {
                        Time.timeScale = 1;
                        home.texture = homeSelectors[0];

                        PlayerPrefs.SetInt("levelToLoad", -2);

                        Application.LoadLevel("Infinite");
                    }
                }

            }
        }
    }

    public virtual void Failed(int number)
    {
    }
}
