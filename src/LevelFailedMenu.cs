/*
 * Runs the level-failed screen. On start it hides the textures, gun and player GUI objects, then
 * after one second freezes play by setting the time scale to zero. Each frame it scans the
 * touches. A touch that begins on the replay or home button plays a click and shows the pressed
 * texture. A touch that ends on one of them restores the normal texture, stores a value under
 * levelToLoad and loads the Infinite scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LevelFailedMenu : MonoBehaviour
{
    public GUITexture replay;
    public GUITexture home;
    /// <summary>
    /// Index 0 holds the normal texture and index 1 the pressed one, so each array needs at least
    /// two entries.
    /// </summary>
    public Texture2D[] replaySelectors;
    public Texture2D[] homeSelectors;
    public AudioClip buttonClick;
    public GameObject textures;
    public GameObject guiPlayer;
    public GameObject GunObject;
    public GameObject[] resetObjects;
    public GameObject[] levels;
    public object currentLevelNumber;
    [NonSerialized]
    public static bool failed;

    public LevelFailedMenu()
    {
    }

    public virtual IEnumerator Start()
    {
        textures.active = false;
        GunObject.active = false;
        guiPlayer.active = false;
        // WaitForSeconds counts scaled time, so this wait has to finish before the time scale is
        // set to zero.
        yield return new WaitForSeconds(1f);
        Time.timeScale = 0f;
    }

    public virtual void Update()
    {
        if (Input.touchCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    if (replay.HitTest(touch.position))
                    {
                        audio.PlayOneShot(buttonClick);
                        replay.texture = replaySelectors[1];
                    }
                    else if (home.HitTest(touch.position))
                    {
                        audio.PlayOneShot(buttonClick);
                        home.texture = homeSelectors[1];
                    }
                }
                if (touch.phase == TouchPhase.Ended)
                {
                    if (replay.HitTest(touch.position))
                    {
                        replay.texture = replaySelectors[0];
                        audio.PlayOneShot(buttonClick);
                        PlayerPrefs.SetInt("levelToLoad", 5);
                        Time.timeScale = 1f;
                        Application.LoadLevel("Infinite");
                    }
                    else if (home.HitTest(touch.position))
                    {
                        home.texture = homeSelectors[0];
                        PlayerPrefs.SetInt("levelToLoad", -2);
                        Time.timeScale = 1f;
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
