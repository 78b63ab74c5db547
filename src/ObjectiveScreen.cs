/*
 * Holds the mission briefing until the start button is used, then hides itself and activates the
 * Game object. A held mouse button over the button starts the mission at once. A touch shows the
 * pressed texture on Began and starts the mission on Ended.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectiveScreen : MonoBehaviour
{
	public GameObject Game;

	public GUITexture startMission;

	public Texture2D[] startSelector;

	public AudioClip buttonClick;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (Input.GetMouseButton(0) && startMission.HitTest(Input.mousePosition))
		{
			gameObject.active = false;
			Game.active = true;
		}
		if (Input.touchCount > 0)
		{
			foreach (Touch touch in Input.touches)
			{
				if (touch.phase == TouchPhase.Began && startMission.HitTest(touch.position))
				{
					audio.PlayOneShot(buttonClick);
					startMission.texture = startSelector[1];
				}
				if (touch.phase == TouchPhase.Ended && startMission.HitTest(touch.position))
				{
					startMission.texture = startSelector[0];
					gameObject.active = false;
					Game.active = true;
				}
			}
		}
	}

	public virtual void Main()
	{
	}
}
