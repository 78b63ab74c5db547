/*
 * Mouse rotation axis choices: both axes, X only or Y only.
 */
using System;
using UnityEngine;

	
	
	[System.Serializable]
	public enum RotationAxes : int {
	MouseXAndY = 0,
	MouseX = 1,
	MouseY = 2,
}
