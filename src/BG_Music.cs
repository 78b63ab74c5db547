/*
 * Plays this object's audio at start when the stored ON value is 0 or missing, and stops it
 * otherwise.
 */
using UnityEngine;

[System.Serializable]
public class BG_Music : MonoBehaviour
{
    public virtual void Start()
    {
        if (PlayerPrefs.GetInt("ON") == 0)
            audio.Play();
        else
            audio.Stop();
    }

    public virtual void Update()
    {
    }
}
