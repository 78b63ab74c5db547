/*
 * Once a hit brings hitPoints to zero or below, later hits are ignored; after 0.2 seconds win is
 * set and Replace is sent upward.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class EnemyHeadDamageBackup : MonoBehaviour {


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
