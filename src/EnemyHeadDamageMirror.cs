/*
 * Applies the same head damage rule with its own separate static win flag. The hit that first
 * drops hit points to zero or below waits 0.2 seconds, sets win and sends Replace to the parents.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class EnemyHeadDamageMirror : MonoBehaviour
{
    public float hitPoints;
    [NonSerialized]
    public static bool win;

    public EnemyHeadDamageMirror()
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
