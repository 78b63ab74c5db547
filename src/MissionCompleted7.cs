/*
 * Shows the level-complete screen. Start writes the elapsed time from Sniper7.minutes and
 * Sniper7.seconds, hides the gameplay HUD objects and raises the saved "unlocked" value to at
 * least 7. Update handles two touch buttons: a touch beginning on one shows its pressed texture,
 * and a touch ending on it acts. Home loads Infinite; next stores levelToLoad 8 and loads
 * Infinite.
 */
using System;
using UnityEngine;

[Serializable]
public class MissionCompleted7 : MonoBehaviour
{
	public GUITexture home;

	public GUITexture next;

	public Texture2D[] homeSelectors;

	public Texture2D[] nextSelectors;

	public AudioClip buttonClick;

	public GameObject textures;

	public GameObject guiPlayer;

	public GameObject gun;

	public GameObject miniMap;

	public GameObject blood;

	public GUIText timer;

	public virtual void Start()
	{
		timer.text = "Time Elapsed     " + Sniper7.minutes + ":" + Sniper7.seconds;
		textures.active = false;
		guiPlayer.active = false;
		gun.active = false;
		blood.active = false;
		miniMap.active = false;
		// Only raises the value: a saved 9 stays 9, and a missing key reads 0 and becomes 7.
		if (PlayerPrefs.GetInt("unlocked") <= 6) PlayerPrefs.SetInt("unlocked", 7);
	}

	public virtual void Update()
	{
		if (Input.touchCount > 0)
		{
			foreach (var touch in Input.touches)
			{
				// Index 1 of each selector array is the pressed look and index 0 the normal look;
				// the action waits until the touch ends over the button.
				if (touch.phase == TouchPhase.Began)
				{
					if (home.HitTest(touch.position))
					{
						audio.PlayOneShot(buttonClick);
					    home.texture = homeSelectors[1];
					}
					else if (next.HitTest(touch.position))
					{
						audio.PlayOneShot(buttonClick);
					    next.texture = nextSelectors[1];
					}
				}
				else if (touch.phase == TouchPhase.Ended)
				{
					if (home.HitTest(touch.position))
					{
						home.texture = homeSelectors[0];
						gameObject.active = false;
						Application.LoadLevel("Infinite");
					}
					else if (next.HitTest(touch.position))
					{
						next.texture = nextSelectors[0];
                        PlayerPrefs.SetInt("levelToLoad", 8);
						Application.LoadLevel("Infinite");
					}
				}
			}
		}
	}
}
