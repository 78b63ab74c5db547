/*
 * Lists character movement states from Idle to Jumping, with explicit integer values.
 */
using System;
using UnityEngine;

	
	
	[System.Serializable]
	public enum CharacterState : int {
	Idle = 0,
	Walking = 1,
	Trotting = 2,
	Running = 3,
	Jumping = 4,
}
