/*
 * Shows the same stats from PlayerPrefs as the other game-over screen, without the delayed button
 * animation. Replay clears only the Enemy1 to Enemy3 done flags and loads counterStrike1 by name.
 * Quit clears the same flags and loads MainMenu. Neither button changes Time.timeScale or the
 * killing counter.
 */
using UnityEngine;
public class GameOver2 : MonoBehaviour {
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
void Start () {

	
	bulletUsed = PlayerPrefs.GetInt("bulletUsed");
	bullets.text = "" + bulletUsed;
	
	injured = PlayerPrefs.GetInt("kitUsed");
	injuries.text = "" + injured;
	
	killed = PlayerPrefs.GetInt("killed");
	killings.text= "" +killed;
	
	Debug.Log(PlayerPrefs.GetInt("killed"));
	
	timer = PlayerPrefs.GetInt("duration");
	// Example: a duration of 59 gives "0 : 59", and 60 gives "1 : 0".
	int minutes = timer/60;
	int seconds = timer % 60;
	duration.text = "" + minutes + " : " + seconds;
	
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
					// The sound is gated on ON == 0, which is also the value when the key is
					// unset.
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
					Enemy1.done1 = false;
					Enemy2.done2 = false;
					Enemy3.done3 = false;
					
					Application.LoadLevel("counterStrike1");
				}
				else if (quit.HitTest(touch.position))
				{Enemy1.done1 = false;
					Enemy2.done2 = false;
					Enemy3.done3 = false;
					Application.LoadLevel("MainMenu");
				}
				// Both textures return to their normal look after any touch ends.
				rePlay.texture = rePlaySelectors[0];
				quit.texture = quitSelectors[0];
			}
		}
	}
}
}
