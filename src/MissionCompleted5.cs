/*
 * Shows the end-of-mission summary. Start freezes time, writes the kill counts and the elapsed
 * time from Sniper5, hides the in-game HUD objects and raises the unlocked level to at least 5.
 * Update treats each touch as a button press. Pressing highlights home or next, releasing over
 * home resumes time and reloads Infinite, and releasing over next also stores levelToLoad 6.
 */
using System;
using UnityEngine;

[Serializable]
public class MissionCompleted5 : MonoBehaviour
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

	public GUIText zombText;

	public GUIText spiderText;

	public GUIText timer;

	public virtual void Start()
	{
		Time.timeScale = 0f;
		zombText.text = "Zombies Killed             " + Sniper5.zombCount;
		spiderText.text = "Spiders killed             " + Sniper5.spiderCount;
		timer.text = "Time                       " + Sniper5.minutes + ":" + Sniper5.seconds;
		textures.active = false;
		guiPlayer.active = false;
		gun.active = false;
		blood.active = false;
		miniMap.active = false;
		// This only ever raises the value, so a save that is already past level 5 keeps its
		// progress.
		if (PlayerPrefs.GetInt("unlocked") <= 4)
		{
			PlayerPrefs.SetInt("unlocked", 5);
		}
	}

	public virtual void Update()
	{
		if (Input.touchCount > 0)
		{
			foreach (Touch touch in Input.touches)
			{
				// Began swaps in the pressed texture and Ended acts on the button, while every
				// other phase is skipped.
				if (touch.phase != TouchPhase.Began)
				{
					if (touch.phase != TouchPhase.Ended)
					{
						continue;
					}
					if (home.HitTest(touch.position))
					{
						home.texture = homeSelectors[0];
						gameObject.active = false;
						Time.timeScale = 1f;
						// With timeScale back at 1, this sets the physics step to 0.02 seconds.
						Time.fixedDeltaTime = 0.02f * Time.timeScale;
						Application.LoadLevel("Infinite");
					}
					else
					{
						if (!next.HitTest(touch.position))
						{
							continue;
						}
						next.texture = nextSelectors[0];
						PlayerPrefs.SetInt("levelToLoad", 6);
						Time.timeScale = 1f;
						Time.fixedDeltaTime = 0.02f * Time.timeScale;
						Application.LoadLevel("Infinite");
					}
				}
				else if (home.HitTest(touch.position))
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
		}
	}

	public virtual void Completed(int score, int accuracy)
	{
	}

	public virtual void Main()
	{
	}
}
