/*
 * Subtracts each damage from hitPoints. The hit that reaches zero waits 0.2 seconds, sets the
 * static win flag and sends Replace upward; later hits are ignored.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class HeadDamageZone : MonoBehaviour
{
	public float hitPoints = 100f;
	[NonSerialized]
	public static  bool win;

	public virtual IEnumerator ApplyDamage(float damage)
	{
		if (hitPoints <= 0)
     		yield break;
  		hitPoints -= damage;
  		if (hitPoints <= 0)
  		{
 			yield return new WaitForSeconds (0.2f);
	 		win = true;
			gameObject.SendMessageUpwards("Replace", true);
  		}
	}
}
