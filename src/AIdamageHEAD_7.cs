/*
 * Lowers head hit points per hit; the hit that takes them to zero or below pauses 0.2 seconds,
 * sets the shared static win flag and sends Replace up the hierarchy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class AIdamageHEAD_7 : MonoBehaviour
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
