/*
 * Waits delay seconds at startup, then plays the stamp clip once, but only when the stored "ON"
 * preference is zero.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Sound : MonoBehaviour
{
	public AudioClip stampSound;
	public float delay = 1;
	
	public void Start()
	{
		if(PlayerPrefs.GetInt("ON") == 0)
		StartCoroutine(play());
	}
		
	
	public void Update()
	{
	}
	
	public IEnumerator play()
	{
		yield return new WaitForSeconds(delay);
		audio.PlayOneShot(stampSound);	
	}
}
