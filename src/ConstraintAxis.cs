/*
 * Names the three coordinate axes X, Y and Z as integers 0 to 2.
 */
using System;
using UnityEngine;

	
	
	[System.Serializable]
	public enum ConstraintAxis : int {
	X = 0,
	Y = 1,
	Z = 2,
}
