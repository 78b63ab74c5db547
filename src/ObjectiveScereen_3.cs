/*
 * Runs a start screen with one touch button: a touch beginning on startMission plays a click and
 * shows its pressed texture, and a touch ending on it restores the normal texture, hides this
 * screen and activates the Game object.
 */
using System;
using UnityEngine;

[Serializable]
public class ObjectiveScereen_3 : MonoBehaviour
{
	public GameObject Game;
	
	public GUITexture startMission;
	
	/// <summary>
	/// Index 0 is the normal texture and index 1 the pressed one, so it needs at least two entries.
	/// </summary>
	public Texture2D[] startSelector;
	
	public AudioClip buttonClick;
	
	public virtual void  Start (){}
	
	public virtual void  Update (){
		if (Input.touchCount > 0) {
			foreach (Touch touch in Input.touches) {
				if (touch.phase == TouchPhase.Began) {
					if (startMission.HitTest(touch.position)) {
						audio.PlayOneShot(buttonClick);
						startMission.texture = startSelector[1];
					}
				}
				if (touch.phase == TouchPhase.Ended) {
					if (startMission.HitTest(touch.position)) {
						startMission.texture = startSelector[0];
						gameObject.active = false;
						Game.active = true;
					}
				}
			}
		}
	}
}
