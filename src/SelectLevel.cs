/*
 * Runs a mission-select screen that shows one entry of levels at a time, tracked by the index i,
 * and lets touch buttons step between entries, return to MainMenu, or load the shown mission's
 * scene. Start reads the unlocked index from PlayerPrefs and, when the static mission_no flag is
 * set, runs arrange_level to jump straight to the index stored under "counterStrike". Update
 * presses a button's texture on touch begin and performs its action on touch end. The stepping
 * coroutines and lock_unlock share i and unlocked, and every sound plays only while the "ON" pref
 * reads 0.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SelectLevel : MonoBehaviour
{
	/// <summary>
	/// The load, next, back and home buttons are hit-tested in Update and swap between index 0
	/// (idle) and index 1 (pressed) of their selector arrays.
	/// </summary>
	public GUITexture load;
	public GUITexture next;
	public GUITexture back;
	public GUITexture home;
	public GUITexture loading;
	/// <summary>
	/// Shown by lock_unlock whenever i is past unlocked.
	/// </summary>
	public GUITexture lockedImg;
	/// <summary>
	/// Each selector array needs at least two textures, because Update indexes [0] and [1].
	/// </summary>
	public Texture2D[] loadSelectors;
	public Texture2D[] homeSelectors;
	public Texture2D[] backSelectors;
	public Texture2D[] nextSelectors;
	public AudioClip button_click;
	public AudioClip swaping;
	/// <summary>
	/// One object per mission, and i selects the one shown; arrange_level and the stepping
	/// coroutines rely on the order of this array.
	/// </summary>
	public GameObject[] levels;
	
	/// <summary>
	/// Zero-based position in levels; the scene loaded is "counterStrike" plus i+1, so i = 0 loads
	/// "counterStrike1".
	/// </summary>
	public int i;
	/// <summary>
	/// Highest i that may be loaded; a missing "unlocked" key reads as 0, which allows only the
	/// first mission.
	/// </summary>
	public int unlocked;
	/// <summary>
	/// Static, so its value stays shared across instances and scene loads; when true, Start
	/// restores the saved position through arrange_level.
	/// </summary>
	[System.NonSerialized]
	public static bool mission_no;
	
	public virtual void Start () {
		// WaitForSeconds runs on scaled time, so with timeScale at 0 the coroutines below would
		// never get past their delays.
		Time.timeScale=1;
		Debug.Log(mission_no);
		unlocked = PlayerPrefs.GetInt("unlocked");
		if(mission_no)
		{
			StartCoroutine(arrange_level());
		}
		// Any value other than 0 or 1 leaves the audio source as it is.
		if (PlayerPrefs.GetInt("ON") == 0) 
		{
			audio.Play();
			audio.PlayOneShot(swaping);
		}
		else if (PlayerPrefs.GetInt("ON") == 1) 
		{
			audio.Stop();
		}
		load.animation.Play("load");
		Debug.Log("PREF" + PlayerPrefs.GetInt("counterStrike"));
	}
	
	
	public virtual void Update () {
		// On Android, Escape goes to MainMenu after the same 0.2s delay as the home button.
		if(Application.platform == RuntimePlatform.Android) 
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				StartCoroutine(level_to_load());
			}
		}
		if (Input.touchCount>0)
		{
			// Each touch is handled on its own, so several touches in one frame can trigger
			// several actions.
			foreach (var touch in Input.touches)
			{
				// Began only shows the pressed texture and plays the click; the action waits for
				// Ended and is hit-tested where the finger lifts, so dragging off every button
				// does nothing.
				if(touch.phase == TouchPhase.Began)
				{
					if(load.HitTest(touch.position)) {
						if (PlayerPrefs.GetInt("ON") == 0) 
						{
							audio.PlayOneShot(button_click);
						}	
						load.texture = loadSelectors[1];
					}
					else if(home.HitTest(touch.position)) {
						if (PlayerPrefs.GetInt("ON") == 0) 
						{
							audio.PlayOneShot(button_click);
						}	
						home.texture = homeSelectors[1];
					}
					else if(back.HitTest(touch.position)) {
						if (PlayerPrefs.GetInt("ON") == 0) 
						{
							audio.PlayOneShot(button_click);
						}	
						back.texture = backSelectors[1];
						
					}
					else if(next.HitTest(touch.position)) {
						if (PlayerPrefs.GetInt("ON") == 0) 
						{
							audio.PlayOneShot(button_click);
						}		
						next.texture = nextSelectors[1];
					}
				}
				else if(touch.phase == TouchPhase.Ended)
				{
					if(load.HitTest(touch.position)) {
						// Loading is allowed only up to the unlocked index; with unlocked = 2,
						// entries 0, 1 and 2 load and entry 3 is ignored.
						if(i <= unlocked)
						{
							load.animation.Stop();
							Application.LoadLevel("counterStrike"+(i+1)  );
							// Shows the loading image and stops the load pulse, setting load back
							// to a fixed resting scale (the same one lock_unlock uses).
							loading.active = true;
							load.animation.Stop();
							load.transform.localScale= new Vector3(.19f,.13f,1);
						}

					}
					else if(home.HitTest(touch.position)) 
					{
						StartCoroutine(level_to_load());
					}
					else if(back.HitTest(touch.position)) 
					{
						StartCoroutine(prev_Mission());
					}
					else if(next.HitTest(touch.position)) 
					{
						StartCoroutine(next_Misssion());
					}
					
					// Any touch that ends, on a button or not, resets all four buttons to their
					// idle textures.
					load.texture = loadSelectors[0];
					home.texture = homeSelectors[0];
					back.texture = backSelectors[0];
					next.texture = nextSelectors[0];
				}
			}
		}
	}
	
	/// <summary>
	/// Waits 0.2s, then replaces this scene with MainMenu.
	/// </summary>
	public virtual IEnumerator level_to_load () {
		yield return new WaitForSeconds (0.2f);
		Application.LoadLevel("MainMenu");
	}
	
	public virtual IEnumerator next_Misssion () {
		// Keeps i + 1 inside the array; with 5 levels, i can rise no higher than 4.
		if (i <= (levels.Length -2) ) 
		{
			i = i + 1;
			// The old entry and the lock image are hidden at once, and the new entry appears 0.5s
			// later; lock_unlock then decides whether the new entry is locked.
			levels[i - 1].active = false;
			lockedImg.active = false;
			yield return new WaitForSeconds (0.5f);
			levels[i].active = true;
			if (PlayerPrefs.GetInt("ON") == 0) 
			{
				audio.PlayOneShot(swaping);
			}
			lock_unlock();
		}
	}
	
	public virtual IEnumerator prev_Mission () {
		// Stops at index 0, so i never goes negative.
		if (i >= 1) 
		{
			i = i - 1;
			levels[i + 1].active = false;
			lockedImg.active = false;
			yield return new WaitForSeconds (0.5f);
			levels[i].active = true;
			if (PlayerPrefs.GetInt("ON") == 0) 
			{
				audio.PlayOneShot(swaping);
			}
			lock_unlock();
		}
	}
	
	public virtual IEnumerator arrange_level () {
		// A saved value n from 2 to 15 sets i to n, hides entries 0 to n-1, and shows entry n
		// after 0.5s; values outside 0 to 15 do nothing. The array must hold at least n+1 entries,
		// and lockedImg is not changed here.
		var pref = PlayerPrefs.GetInt("counterStrike");
		// Value 0 shows levels[i] straight away with no delay, using whatever i already holds.
		if (pref == 0) {
			levels[i].active = true;
			if (PlayerPrefs.GetInt("ON") == 0) {
				audio.PlayOneShot(swaping);
			}
		}
		else if (pref == 1) {
			// Value 1 adds one to i instead of setting it, so it reaches entry 1 only when i
			// starts at 0.
			i = i + 1;
			levels[i - 1].active = false;
			yield return new WaitForSeconds (0.5f);
			levels[i].active = true;
			if (PlayerPrefs.GetInt("ON") == 0) {
				audio.PlayOneShot(swaping);
			}
		}
		else if (pref == 2) {
			// For example, value 2 hides entries 1 and 0, then shows entry 2 after the delay.
			i = 2;
			levels[i - 1].active = false;
			levels[i - 2].active = false;
			yield return new WaitForSeconds (0.5f);
			levels[i].active = true;
			if (PlayerPrefs.GetInt("ON") == 0) {
				audio.PlayOneShot(swaping);
			}
		}
		else if (pref == 3) {
			i = 3;
			levels[i - 1].active = false;
			levels[i - 2].active = false;
			levels[i - 3].active = false;
			yield return new WaitForSeconds (0.5f);
			levels[i].active = true;
			if (PlayerPrefs.GetInt("ON") == 0) {
				audio.PlayOneShot(swaping);
			}
		}
		else if (pref == 4) {
			i = 4;
			levels[i - 1].active = false;
			levels[i - 2].active = false;
			levels[i - 3].active = false;
			levels[i - 4].active = false;
			yield return new WaitForSeconds (0.5f);
			levels[i].active = true;
			if (PlayerPrefs.GetInt("ON") == 0) {
				audio.PlayOneShot(swaping);
			}
		}
		else if (pref == 5) {
			i = 5;
			levels[i - 1].active = false;
			levels[i - 2].active = false;
			levels[i - 3].active = false;
			levels[i - 4].active = false;
			levels[i - 5].active = false;
			yield return new WaitForSeconds (0.5f);
			levels[i].active = true;
			if (PlayerPrefs.GetInt("ON") == 0) {
				audio.PlayOneShot(swaping);
			}
		}
		else if (pref == 6) {
			i = 6;
			levels[i - 1].active = false;
			levels[i - 2].active = false;
			levels[i - 3].active = false;
			levels[i - 4].active = false;
			levels[i - 5].active = false;
			levels[i - 6].active = false;
			yield return new WaitForSeconds (0.5f);
			levels[i].active = true;
			if (PlayerPrefs.GetInt("ON") == 0) {
				audio.PlayOneShot(swaping);
			}
		}
		else if (pref == 7) {
			i = 7;
			levels[i - 1].active = false;
			levels[i - 2].active = false;
			levels[i - 3].active = false;
			levels[i - 4].active = false;
			levels[i - 5].active = false;
			levels[i - 6].active = false;
			levels[i - 7].active = false;
			yield return new WaitForSeconds (0.5f);
			levels[i].active = true;
			if (PlayerPrefs.GetInt("ON") == 0) {
				audio.PlayOneShot(swaping);
			}
		}
		else if (pref == 8) {
			i = 8;
			levels[i - 1].active = false;
			levels[i - 2].active = false;
			levels[i - 3].active = false;
			levels[i - 4].active = false;
			levels[i - 5].active = false;
			levels[i - 6].active = false;
			levels[i - 7].active = false;
			levels[i - 8].active = false;
			yield return new WaitForSeconds (0.5f);
			levels[i].active = true;
			if (PlayerPrefs.GetInt("ON") == 0) {
				audio.PlayOneShot(swaping);
			}
		}
		else if (pref == 9) {
			i = 9;
			levels[i - 1].active = false;
			levels[i - 2].active = false;
			levels[i - 3].active = false;
			levels[i - 4].active = false;
			levels[i - 5].active = false;
			levels[i - 6].active = false;
			levels[i - 7].active = false;
			levels[i - 8].active = false;
			levels[i - 9].active = false;
			yield return new WaitForSeconds (0.5f);
			levels[i].active = true;
			if (PlayerPrefs.GetInt("ON") == 0) {
				audio.PlayOneShot(swaping);
			}
		}
		else if (pref == 10) {
			i = 10;
			levels[i - 1].active = false;
			levels[i - 2].active = false;
			levels[i - 3].active = false;
			levels[i - 4].active = false;
			levels[i - 5].active = false;
			levels[i - 6].active = false;
			levels[i - 7].active = false;
			levels[i - 8].active = false;
			levels[i - 9].active = false;
			levels[i - 10].active = false;
			yield return new WaitForSeconds (0.5f);
			levels[i].active = true;
			if (PlayerPrefs.GetInt("ON") == 0) {
				audio.PlayOneShot(swaping);
			}
		}
		else if (pref == 11) {
			i = 11;
			levels[i - 1].active = false;
			levels[i - 2].active = false;
			levels[i - 3].active = false;
			levels[i - 4].active = false;
			levels[i - 5].active = false;
			levels[i - 6].active = false;
			levels[i - 7].active = false;
			levels[i - 8].active = false;
			levels[i - 9].active = false;
			levels[i - 10].active = false;
			levels[i - 11].active = false;
			yield return new WaitForSeconds (0.5f);
			levels[i].active = true;
			if (PlayerPrefs.GetInt("ON") == 0) {
				audio.PlayOneShot(swaping);
			}
		}
		else if (pref == 12) {
			i = 12;
			levels[i - 1].active = false;
			levels[i - 2].active = false;
			levels[i - 3].active = false;
			levels[i - 4].active = false;
			levels[i - 5].active = false;
			levels[i - 6].active = false;
			levels[i - 7].active = false;
			levels[i - 8].active = false;
			levels[i - 9].active = false;
			levels[i - 10].active = false;
			levels[i - 11].active = false;
			levels[i - 12].active = false;
			yield return new WaitForSeconds (0.5f);
			levels[i].active = true;
			if (PlayerPrefs.GetInt("ON") == 0) {
				audio.PlayOneShot(swaping);
			}
		}
		else if (pref == 13) {
			i = 13;
			levels[i - 1].active = false;
			levels[i - 2].active = false;
			levels[i - 3].active = false;
			levels[i - 4].active = false;
			levels[i - 5].active = false;
			levels[i - 6].active = false;
			levels[i - 7].active = false;
			levels[i - 8].active = false;
			levels[i - 9].active = false;
			levels[i - 10].active = false;
			levels[i - 11].active = false;
			levels[i - 12].active = false;
			levels[i - 13].active = false;
			yield return new WaitForSeconds (0.5f);
			levels[i].active = true;
			if (PlayerPrefs.GetInt("ON") == 0) {
				audio.PlayOneShot(swaping);
			}
		}
		else if (pref == 14) {
			i = 14;
			levels[i - 1].active = false;
			levels[i - 2].active = false;
			levels[i - 3].active = false;
			levels[i - 4].active = false;
			levels[i - 5].active = false;
			levels[i - 6].active = false;
			levels[i - 7].active = false;
			levels[i - 8].active = false;
			levels[i - 9].active = false;
			levels[i - 10].active = false;
			levels[i - 11].active = false;
			levels[i - 12].active = false;
			levels[i - 13].active = false;
			levels[i - 14].active = false;
			yield return new WaitForSeconds (0.5f);
			levels[i].active = true;
			if (PlayerPrefs.GetInt("ON") == 0) {
				audio.PlayOneShot(swaping);
			}
		}
		else if (pref == 15) {
			i = 15;
			levels[i - 1].active = false;
			levels[i - 2].active = false;
			levels[i - 3].active = false;
			levels[i - 4].active = false;
			levels[i - 5].active = false;
			levels[i - 6].active = false;
			levels[i - 7].active = false;
			levels[i - 8].active = false;
			levels[i - 9].active = false;
			levels[i - 10].active = false;
			levels[i - 11].active = false;
			levels[i - 12].active = false;
			levels[i - 13].active = false;
			levels[i - 14].active = false;
			levels[i - 15].active = false;
			yield return new WaitForSeconds (0.5f);
			levels[i].active = true;
			if (PlayerPrefs.GetInt("ON") == 0) {
				audio.PlayOneShot(swaping);
			}
		}
	}
	
	public virtual void lock_unlock () {
		// With unlocked = 3, i = 4 shows the sliding lock and stops the load pulse, while i = 3
		// hides the lock and restarts the pulse.
		if (i > unlocked) {
			lockedImg.active = true;
			lockedImg.animation.Play("lockSlide");
			load.animation.Stop();
			load.transform.localScale= new Vector3(.19f,.13f,1);
		}
		else {
			lockedImg.active = false;
			load.animation.Play("load");
		}
	}
	
	public virtual void Main () {
	}
}
