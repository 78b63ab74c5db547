/*
 * Destroys every object carrying this component once the shared static flag is raised, and clears
 * that flag whenever an instance starts.
 */
using UnityEngine;

[System.Serializable]
public class Destruction : MonoBehaviour
{
    [System.NonSerialized]
    public static bool is_killed = false;

    public virtual void Start()
    {
        is_killed = false;
    }

    public virtual void Update()
    {
        if (is_killed)
        {
            Destroy(gameObject);
        }
    }
}
