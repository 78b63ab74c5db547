/*
 * Enemy1, NEnemy1 and Inf_Enemy1 enable it when alerted and disable it on death, since their Rotate
 * never turns the body. While enabled, it turns its object to face the object tagged Player,
 * upright.
 */
using System;
using UnityEngine;

[Serializable]
public class HeadLookController : MonoBehaviour
{
    public virtual void LateUpdate()
    {
        var target = GameObject.FindWithTag("Player");
        if (target == null)
            return;
        var dir = target.transform.position - transform.position;
        dir.y = 0;
        if (dir.magnitude > 0)
            transform.rotation = Quaternion.LookRotation(dir);
    }
}
