/*
 * Shows the stored best score once at start, with 0 when none was saved.
 */
using System;
using UnityEngine;

[Serializable]
public class BestScore : MonoBehaviour
{
	public virtual void Start()
	{
		guiText.text = "Best Score : " + PlayerPrefs.GetInt("best");
	}

	public virtual void Update()
	{
	}

}
