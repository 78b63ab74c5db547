/*
 * The hit that first drops hitPoints to zero or below sets the static win flag after 0.2 seconds
 * and sends Replace upward.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyHeadDamage2 : MonoBehaviour {


	public float hitPoints = 100.0f;
	[System.NonSerialized]
	public static bool win = false;
	
	public IEnumerator ApplyDamage (float damage) {
		if (hitPoints > 0){
		hitPoints -= damage;
		
			if (hitPoints <= 0){
				yield return new WaitForSeconds(0.2f);
				win = true;
				SendMessageUpwards("Replace", true);
			}
		}
	}
}
