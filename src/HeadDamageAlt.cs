/*
 * Lowers hit points by each damage message; on the hit that empties them it waits 0.2 seconds,
 * then sets the static win flag and sends Replace up the hierarchy.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class HeadDamageAlt : MonoBehaviour
{
    public float hitPoints = 100; // starting amount of hit points

    public static bool win;

    IEnumerator ApplyDamage(float damage)
    {
        // Later hits, even during the wait, change nothing.
        if (!(hitPoints > 0))
        {
            yield break;
        }

        this.hitPoints -= damage;
        if (!(hitPoints > 0))
        {
            yield return new WaitForSeconds(0.2F);
            win = true;
            base.SendMessageUpwards("Replace", true);
        }
    }
}
