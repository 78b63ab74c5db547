/*
 * Runs the pause menu's GUITexture buttons: a touch shows the pressed texture when it begins and
 * triggers the action when it ends, and Escape also opens the menu. Pausing sets Time.timeScale to
 * 0 and the static isPaused flag. Resume, quit and replay all put timeScale back to 1 first.
 * Replay also clears the seven enemy done flags before reloading the current level.
 */
#pragma warning disable 1634, 1691

using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Pause : MonoBehaviour {
    public GUITexture pause;
    public GUITexture resume;
    public GUITexture quit;
    public GUITexture rePlay;
    public Texture2D[] pauseSelectors;
    public Texture2D[] resumeSelectors;
    public Texture2D[] quitSelectors;
    public Texture2D[] replaySelectors;
    public GameObject pasuseWindow;
    [NonSerialized]
    public static bool isPaused;
    public AudioClip button_click;
    
    public virtual /*Mono*/ void Start() {
    }
    
    public virtual /*Mono*/ void Update() {
        // Escape starts the menu coroutine even when already paused.
        if (Input.GetKeyDown(KeyCode.Escape)) StartCoroutine_Auto(PauseMenu());
        if (Input.touchCount > 0) {
            // Began only swaps in the pressed texture at index 1 and clicks, so each selector
            // array needs at least two entries.
            foreach (Touch touch in Input.touches) if (touch.phase == TouchPhase.Began) {
                if (pause.HitTest(touch.position)) {
                    if (PlayerPrefs.GetInt("ON") == 0) audio.PlayOneShot(button_click);
                    pause.texture = pauseSelectors[1];
                } else if (resume.HitTest(touch.position)) {
                    if (PlayerPrefs.GetInt("ON") == 0) audio.PlayOneShot(button_click);
                    resume.texture = resumeSelectors[1];
                } else if (quit.HitTest(touch.position)) {
                    if (PlayerPrefs.GetInt("ON") == 0) audio.PlayOneShot(button_click);
                    quit.texture = quitSelectors[1];
                } else if (rePlay.HitTest(touch.position)) {
                    if (PlayerPrefs.GetInt("ON") == 0) audio.PlayOneShot(button_click);
                    rePlay.texture = replaySelectors[1];
                }
            } else if (touch.phase == TouchPhase.Ended) {
                if (pause.HitTest(touch.position)) {
                    // The isPaused check keeps a second pause coroutine from starting.
                    if (!Pause.isPaused) StartCoroutine_Auto(PauseMenu());
                } else if (resume.HitTest(touch.position)) {
                    // Resume hides the window and moves it back to 0.5,1.5,-1.5.
                    Time.timeScale = 1;
                    Pause.isPaused = false;
                    pasuseWindow.active = false;
                    pasuseWindow.transform.position = new Vector3(0.5f, 1.5f, -1.5f);
                } else if (quit.HitTest(touch.position)) {
                    // timeScale is global and carries across level loads, so it is reset before
                    // leaving.
                    Time.timeScale = 1;
                    Pause.isPaused = false;
                    Application.LoadLevel("MainMenu");
                } else if (rePlay.HitTest(touch.position)) {
                    Time.timeScale = 1;
                    Pause.isPaused = false;
                    // These done flags are static and survive the reload, so they are cleared
                    // first.
                    Enemy1.done1 = false;
                    Enemy2.done2 = false;
                    Enemy3.done3 = false;
                    Enemy4.done4 = false;
                    Enemy5.done5 = false;
                    Enemy6.done6 = false;
                    Enemy7.done7 = false;
                    Application.LoadLevel(Application.loadedLevel);
                }
                // Any ended touch, on a button or not, returns all four buttons to their unpressed
                // texture at index 0.
                pause.texture = pauseSelectors[0];
                resume.texture = resumeSelectors[0];
                quit.texture = quitSelectors[0];
                rePlay.texture = replaySelectors[0];
            }
        }
    }
    
    /// <summary>
    /// Shows the window, then waits 0.6 seconds of scaled time before freezing; if resume hid the
    /// window in the meantime, the pause is abandoned.
    /// </summary>
    public virtual /*Mono*/ IEnumerator PauseMenu() {
        pasuseWindow.active = true;
        yield return new WaitForSeconds(0.6f);
        if (!pasuseWindow.active) yield break;
        Time.timeScale = 0;
        Pause.isPaused = true;
        Debug.Log("Time" + Pause.isPaused);
    }
    
    public virtual /*Mono*/ void Main() {
    }
}
