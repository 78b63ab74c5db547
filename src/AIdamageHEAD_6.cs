/*
 * Subtracts damage from head hit points and ignores hits once they reach zero, so only the
 * emptying hit waits 0.2 seconds, sets the static win flag and sends Replace upward.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class AIdamageHEAD_6 : MonoBehaviour
{
	public float hitPoints = 100f;
	
	[NonSerialized]
	public static bool win = false;
	
	public virtual IEnumerator  ApplyDamage ( float damage  ){
		if (!(hitPoints > 0))
			yield break;
		hitPoints -= damage;
		if (!(hitPoints > 0)) {
			yield return new WaitForSeconds(0.2f);
			win = true;
			SendMessageUpwards("Replace", true);
		}
	}
}
