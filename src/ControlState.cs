/*
 * Lists touch-control states, from waiting for the first touch to waiting for no fingers, as
 * integers.
 */
using System;
using UnityEngine;

	
	
	[System.Serializable]
	public enum ControlState : int {
	WaitingForFirstTouch = 0,
	WaitingForSecondTouch = 1,
	MovingCharacter = 2,
	WaitingForMovement = 3,
	ZoomingCamera = 4,
	RotatingCamera = 5,
	WaitingForNoFingers = 6,
}
