/*
 * Two firing modes, semi and auto, stored as integers 0 and 1.
 */
using System;
using UnityEngine;

	
	
	[System.Serializable]
	public enum FireMode : int {
	semi = 0,
	auto = 1,
}
