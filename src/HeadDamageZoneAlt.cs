/*
 * Each damage lowers hitPoints. The first hit to reach zero or below waits 0.2 seconds, sets the
 * shared win flag and sends Replace upward; later hits do nothing.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class HeadDamageZoneAlt : MonoBehaviour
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
