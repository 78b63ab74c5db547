/*
 * Drives an objective screen from per-frame input: Escape stores -2 under levelToLoad and loads
 * the Infinite scene, and a tap on the start button switches from this screen to the game.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectiveScereen_1 : MonoBehaviour
{
	public GameObject Game;

	public GUITexture startMission;

	public Texture2D[] startSelector;

	public AudioClip buttonClick;

	public GameObject revMob;

	public GameObject pauseButton;

	public GameObject admob;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			PlayerPrefs.SetInt("levelToLoad", -2);
			Application.LoadLevel("Infinite");						
		}
		if (Input.touchCount > 0) 
		{
			foreach (Touch touch in Input.touches) 
			{
				if (touch.phase == TouchPhase.Began && startMission.HitTest(touch.position)) 
				{
					audio.PlayOneShot(buttonClick);
					// startSelector must hold at least two textures: index 1 shows while the
					// button is pressed, and index 0 is restored on release.
					startMission.texture = startSelector[1];
				}
				if (touch.phase == TouchPhase.Ended && startMission.HitTest(touch.position)) 
				{
					startMission.texture = startSelector[0];
										                 // Only a release over the button hands control to
										                 // Game and the pause button; a press alone just
										                 // clicks and changes the texture.
										                 gameObject.active = false;
										                 Game.active = true;
										                 pauseButton.active = true;
                					}}}}

	public virtual void Main()
	{
	}
}
