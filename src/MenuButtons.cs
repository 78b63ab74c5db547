/*
 * Two menu button identifiers, Play and next, as integers 0 and 1.
 */
using System;
using UnityEngine;

	
	
	[System.Serializable]
	public enum MenuButtons : int {
	Play = 0,
	next = 1,
}
