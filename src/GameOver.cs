/*
 * Shows the end-of-round screen. Start copies bulletUsed, kitUsed, killed and duration from
 * PlayerPrefs into GUIText labels, waits one second, then plays the Replay animation on the replay
 * button. Update highlights a button when a touch begins on it and acts when the touch ends.
 * Replay resets timeScale, the Enemy done flags and SniperInfinite.killingI, then reloads the
 * current level. Quit loads MainMenu.
 */
using System.Collections;
using UnityEngine;
public class GameOver : MonoBehaviour {
public GUITexture rePlay;
public GUITexture quit;
public Texture2D[] rePlaySelectors;
public Texture2D[] quitSelectors;
private object bulletUsed;
private object injured;
private object killed;
private int timer;
public GUIText bullets;
public GUIText injuries;
public GUIText killings;
public GUIText duration;
public AudioClip button_click;

IEnumerator Start () {
	bulletUsed = PlayerPrefs.GetInt("bulletUsed");
	bullets.text = "" + bulletUsed;
	injured = PlayerPrefs.GetInt("kitUsed");
	injuries.text = "" + injured;
	killed = PlayerPrefs.GetInt("killed");
	killings.text= "" +killed;
	
	Debug.Log("KILLED" + PlayerPrefs.GetInt("killed"));
	
	timer = PlayerPrefs.GetInt("duration");
	// duration is in seconds; for example 125 shows as "2 : 5", because seconds are not
	// zero-padded.
	int minutes = timer/60;
	int seconds = timer % 60;
	duration.text = "" + minutes + " : " + seconds;
yield return new WaitForSeconds(1);
	rePlay.animation.Play("Replay");
	
}

void Update () {
if (Input.touchCount > 0)
	{
		foreach (Touch touch in Input.touches)
		{
			if (touch.phase == TouchPhase.Began)
			{
				if (rePlay.HitTest(touch.position))
				{
					// The click sound plays only when the ON preference is 0, which GetInt also
					// returns when the key is unset.
					if (PlayerPrefs.GetInt("ON") == 0) audio.PlayOneShot(button_click);
					rePlay.texture = rePlaySelectors[1];
				}
				else if (quit.HitTest(touch.position))
				{
					if (PlayerPrefs.GetInt("ON") == 0) audio.PlayOneShot(button_click);
					quit.texture = quitSelectors[1];
				}
			}
			if (touch.phase == TouchPhase.Ended)
			{
				if (rePlay.HitTest(touch.position))
				{
					// timeScale is restored before loading because Time.timeScale carries over
					// across scene loads.
					Time.timeScale = 1;
					clearData();
					rePlay.animation.Stop();
					rePlay.transform.localScale = new Vector3(0.22f, 0.13f, 1);
					//reload level
					SniperInfinite.killingI = 0;
					Application.LoadLevel(Application.loadedLevel);
				}
				else if (quit.HitTest(touch.position))
				{
					Time.timeScale = 1;
					clearData();
					Application.LoadLevel("MainMenu");
				}
				// Any touch that ends resets both textures, including touches that end off the
				// buttons.
				rePlay.texture = rePlaySelectors[0];
				quit.texture = quitSelectors[0];
			}
		}
	}
}

void clearData(){
		Enemy1.done1 = false;
		Enemy2.done2 = false;
		Enemy3.done3 = false;
		Enemy4.done4 = false;
		Enemy5.done5 = false;
		Enemy6.done6 = false;
		Enemy7.done7 = false;
	}
}
