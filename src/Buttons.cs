/*
 * Drives the main menu: on start it resets the time scale, sets up or reads the sound preference
 * and shows the matching sound icon, then each frame it handles the Android back key and touches.
 * PlayerPrefs key ON holds the sound state, 0 for on and 1 for off, and key first marks whether
 * the menu has run before. A touch that begins shows a button's pressed look, and a touch that
 * ends triggers its action. Each selector array needs index 0 for the normal look and index 1 for
 * the pressed look.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Buttons : MonoBehaviour
{
    public GUITexture play;
    public GUITexture more;
    public GUITexture credit;
    public GUITexture audiob;
    public GUITexture back;
    public Texture2D[] playSelectors;
    public Texture2D[] moreSelectors;
    public Texture2D[] creditSelectors;
    public Texture2D[] audiobSelectors;
    public Texture2D[] backSelectors;
    /// <summary>
    /// Set by level_to_load after its delay; Update exits the app while Escape is still held and
    /// this is true.
    /// </summary>
    public bool quit;
    public AudioClip button_click;

    public virtual IEnumerator Start()
    {
        // Time scale carries across scene loads, so a value of 0 left over from an earlier scene
        // would freeze this menu.
        Time.timeScale = 1;
        SelectLevel.mission_no = false;
        // GetInt returns 0 for a missing key, so a first run lands here: it marks first as 1 and
        // starts the music with the on icon without writing ON, which still reads 0 afterwards.
        if (PlayerPrefs.GetInt("first") == 0)
        {
            PlayerPrefs.SetInt("first", 1);
            audio.Play();
            audiob.texture = audiobSelectors[0];
        }
        else if (PlayerPrefs.GetInt("first") == 1)
        {
            if (PlayerPrefs.GetInt("ON") == 0)
            {
                audio.Play();
                audiob.texture = audiobSelectors[0];
            }
            else if (PlayerPrefs.GetInt("ON") == 1)
            {
                audio.Stop();
                audiob.texture = audiobSelectors[1];
            }
        }
        Debug.Log(PlayerPrefs.GetInt("ON"));
        yield return new WaitForSeconds(1.0f);
    }

    public virtual void Update()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // GetKey is true on every held frame, so each frame starts another 0.4 s coroutine;
            // once the first one finishes, quit is true and the next held frame exits.
            if (Input.GetKey(KeyCode.Escape))
            {
                StartCoroutine(level_to_load());
                if (quit)
                    Application.Quit();
            }
        }
        if (Input.touchCount > 0)
        {
            foreach (Touch t in Input.touches)
            {
                // On touch begin, only the first button hit in this order reacts, clicking when
                // sound is on and switching to its pressed texture.
                if (t.phase == TouchPhase.Began)
                {
                    if (play.HitTest(t.position))
                    {
                        if (PlayerPrefs.GetInt("ON") == 0)
                            audio.PlayOneShot(button_click);
                        else if (PlayerPrefs.GetInt("ON") == 1)
                            audio.Stop();
                        play.texture = playSelectors[1];
                    }
                    else if (audiob.HitTest(t.position))
                    {
                        // The sound button clicks first, then flips ON between 0 and 1, starting
                        // or stopping the music and swapping the icon; it has no pressed texture.
                        audio.PlayOneShot(button_click);
                        if (PlayerPrefs.GetInt("ON") == 0)
                        {
                            PlayerPrefs.SetInt("ON", 1);
                            audio.Stop();
                            audiob.texture = audiobSelectors[1];

                        }
                        else
                            if (PlayerPrefs.GetInt("ON") == 1)
                            {
                                PlayerPrefs.SetInt("ON", 0);
                                audio.Play();
                                audiob.texture = audiobSelectors[0];
                            }
                    }
                    else if (more.HitTest(t.position))
                    {
                        if (PlayerPrefs.GetInt("ON") == 0)
                            audio.PlayOneShot(button_click);
                        more.texture = moreSelectors[1];
                    }
                    else if (credit.HitTest(t.position))
                    {
                        if (PlayerPrefs.GetInt("ON") == 0)
                            audio.PlayOneShot(button_click);
                        credit.texture = creditSelectors[1];
                    }
                    else if (back.HitTest(t.position))
                    {
                        if (PlayerPrefs.GetInt("ON") == 0)
                            audio.PlayOneShot(button_click);
                        back.texture = backSelectors[1];
                    }
                }
                // On touch end the button under the finger acts, then the play, more, credit and
                // back textures are reset; the sound icon keeps showing the stored state.
                if (t.phase == TouchPhase.Ended)
                {
                    if (play.HitTest(t.position))
                        Application.LoadLevel("SelectLevel");
                    else if (audiob.HitTest(t.position))
                    {
                    }
                    else if (more.HitTest(t.position))
                        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
                    else if (back.HitTest(t.position))
                        Application.Quit();
                    play.texture = playSelectors[0];

                    more.texture = moreSelectors[0];
                    credit.texture = creditSelectors[0];
                    back.texture = backSelectors[0];
                }

            }
        }
    }

    /// <summary>
    /// Only arms the quit flag after 0.4 s; it loads no level.
    /// </summary>
    public virtual IEnumerator level_to_load()
    {
        yield return new WaitForSeconds(0.4f);
        quit = true;
    }
}
