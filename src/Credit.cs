/*
 * On Android, a press of the back key returns to the main menu after a 0.2 s delay.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Credit : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // GetKeyDown fires once per press, so holding the key starts only one load.
            if (Input.GetKeyDown(KeyCode.Escape))
                StartCoroutine(level_to_load());
        }
    }

    public virtual IEnumerator level_to_load()
    {
        yield return new WaitForSeconds(0.2f);
        Application.LoadLevel("MainMenu");
    }
}
