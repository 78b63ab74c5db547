/*
 * Subtracts each ApplyDamage amount from the head's hit points. The hit that first brings them
 * from above zero to zero or below waits 0.2 seconds, sets the shared win flag and sends Replace
 * up the parent chain.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class EnemyHeadDamage : MonoBehaviour
{
    public float hitPoints;
    [NonSerialized]
    public static bool win;

    public EnemyHeadDamage()
    {
        hitPoints = 100f;
    }

    public virtual IEnumerator ApplyDamage(float damage)
    {
        if (hitPoints>0)
        {
            hitPoints -= damage;
            if (hitPoints<=0)
            {
                yield return new WaitForSeconds(0.2f);
                win = true;
                SendMessageUpwards("Replace", true);
            }
        }
    }
}
