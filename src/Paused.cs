/*
 * Pause button: while it is held, it plays a click, freezes time and shows the pause screen,
 * repeating on every frame of the press.
 */
using System;
using UnityEngine;

[Serializable]
public class Paused : MonoBehaviour
{
	public GUITexture paused;

	public GameObject pausedScreen;

	public AudioClip buttonClick;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (Input.GetMouseButton(0) && paused.HitTest(Input.mousePosition))
		{
			audio.PlayOneShot(buttonClick);
			Time.timeScale = 0;
			pausedScreen.active = true;
		}
	}

}
