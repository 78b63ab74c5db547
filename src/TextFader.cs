/*
 * Fades the attached GUI text out by lowering its material alpha over time.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class TextFader : MonoBehaviour
{
	public Color color;

	public virtual void Start()
	{
		color = Color.white;
		StartCoroutine(Fade());
	}

	public virtual void Update()
	{
	}

	public virtual System.Collections.IEnumerator Fade()
	{
		while (guiText.material.color.a > 0){
			Color faded = guiText.material.color;
			// Each step removes 0.1 × 0.05 × deltaTime, about 0.005 alpha per second; a zero
			// timeScale halts it.
			faded.a = guiText.material.color.a - 0.1f * Time.deltaTime * 0.05f;
			guiText.material.color = faded;
			yield return null;
		}
	}

}
