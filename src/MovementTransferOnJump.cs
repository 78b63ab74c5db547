/*
 * Four jump movement-transfer options, from None to PermaLocked, as integers 0 to 3.
 */
using System;
using UnityEngine;

	
	
	[System.Serializable]
	public enum MovementTransferOnJump : int {
	None = 0,
	InitTransfer = 1,
	PermaTransfer = 2,
	PermaLocked = 3,
}
