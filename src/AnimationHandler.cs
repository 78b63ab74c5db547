/*
 * Waits for the configurable delay after the object starts, then plays the animation clip named
 * pic once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AnimationHandler : MonoBehaviour
{
    public float delay = 1;

    /// <summary>
    /// Start launches the play coroutine once, so the delay counts from when this component starts.
    /// </summary>
    public virtual void Start()
    {
        StartCoroutine(play());
    }

    public virtual void Update()
    {
    }

    public virtual IEnumerator play()
    {
        yield return new WaitForSeconds(delay);
        
        animation.Play("pic");
    }
}
