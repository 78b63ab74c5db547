/*
 * Shows the level-completion screen. On start it writes the elapsed time, hides in-game objects,
 * and raises the saved "unlocked" value to 9 if it was 8 or lower. Each frame, touching the home
 * or next texture swaps it to pressed art when the touch begins. When the touch ends, the
 * "Infinite" scene loads; the next button first stores 10 under "levelToLoad".
 */
using System;
using UnityEngine;

[Serializable]
public class MissionCompleted9 : MonoBehaviour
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
	
	public virtual void  Start ()
	{
		timer.text = "Time Elapsed     " + Sniper7.minutes + ":"  + Sniper7.seconds ;
		
		textures.active = false;
		guiPlayer.active = false;
		gun.active = false;
		blood.active = false;
		miniMap.active = false;
		
		
		// Only raises the unlock value, never lowering one already above 8.
		if(PlayerPrefs.GetInt("unlocked") <= 8)PlayerPrefs.SetInt("unlocked",9);
		
	}
	
	public virtual void  Update ()
	{
		int i = 0;
		// Every active touch is checked, so several fingers can act in one frame.
		while (i < Input.touchCount)
		{
			if (Input.GetTouch(i).phase == TouchPhase.Began)
			{
				if (home.HitTest(Input.GetTouch(i).position))
				{
					audio.PlayOneShot(buttonClick);
					// Index 1 of each selector array is the pressed look, index 0 the normal one.
					home.texture = homeSelectors[1];
				}
				else if (next.HitTest(Input.GetTouch(i).position))
				{
					audio.PlayOneShot(buttonClick);
					next.texture = nextSelectors[1];
					
				}
			}
			else if (Input.GetTouch(i).phase == TouchPhase.Ended)
			{
				if (home.HitTest(Input.GetTouch(i).position))
				{
					home.texture = homeSelectors[0];
					// Deactivating this object stops its Update before the scene loads.
					gameObject.active = false;
					
					Application.LoadLevel("Infinite");
				}
				else if (next.HitTest(Input.GetTouch(i).position))
				{
					next.texture = nextSelectors[0];
					PlayerPrefs.SetInt("levelToLoad",10);
						Application.LoadLevel("Infinite");
				}
			}
			i++;
		}
	}
	
}
