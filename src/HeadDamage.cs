/*
 * Subtracts damage from hit points and, when they first run out, waits 0.2 seconds, sets the
 * shared win flag and sends Replace to this object and its parents.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class HeadDamage : MonoBehaviour
{
    public float hitPoints = 100; // starting amount of hit points

    public static bool win;

    IEnumerator ApplyDamage(float damage)
    {
        // Hits after death are ignored, including during the wait.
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
