/*
 * Runs the mission-failed screen: it hides the HUD textures, gun, player GUI and minimap, then
 * freezes the game clock a second later. Touches on the replay and home buttons show a pressed
 * texture when they begin and act when they end, storing 6 for replay or -2 for home under
 * levelToLoad and loading the Infinite scene.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class MissionFailed : MonoBehaviour
{
    public static bool failed;

    public GUITexture
        replay;

    public GUITexture
        home;

    public Texture2D[] replaySelectors;

    public Texture2D[] homeSelectors;

    public AudioClip buttonClick;

    public GameObject textures;

    public GameObject guiPlayer;

    public GameObject gun;

    public GameObject[] resetObjects;

    public GameObject[] levels;

    public object currentLevelNumber;

    public GameObject miniMap;

    IEnumerator Start()
    {
        textures.active = false;
        gun.active = false;
        guiPlayer.active = false;
        miniMap.active = false;
        // The wait runs on scaled time, so it finishes before the pause below is applied.
        yield return new WaitForSeconds(1.0F);
        Time.timeScale = 0;
    }

    void Update()
    {
        if (Input.touchCount > 0)
        {
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Began)
                {
                    if (this.replay.HitTest(touch.position))
                    {
                        base.audio.PlayOneShot(this.buttonClick);
                        // Index 1 is the pressed look and index 0 the normal one, so each selector
                        // array needs at least two textures.
                        this.replay.texture = this.replaySelectors[1];
                    }
                    else if (this.home.HitTest(touch.position))
                    {
                        base.audio.PlayOneShot(this.buttonClick);
                        this.home.texture = this.homeSelectors[1];
                    }
                }

                if (touch.phase == TouchPhase.Ended)
                {
                    if (this.replay.HitTest(touch.position))
                    {
                        this.replay.texture = this.replaySelectors[0];
                        base.audio.PlayOneShot(this.buttonClick);
                        PlayerPrefs.SetInt("levelToLoad", 6);
                        Time.timeScale = 1;
                        Application.LoadLevel("Infinite");
                    }
                    else if (this.home.HitTest(touch.position))
                    {
                        this.home.texture = this.homeSelectors[0];
                        PlayerPrefs.SetInt("levelToLoad", -2);
                        Time.timeScale = 1;
                        Application.LoadLevel("Infinite");
                    }
                }
            }
        }
    }

    void Failed(int number)
    {
    }
}
