/*
 * Once at start, shows the integer saved under best_leve10 in PlayerPrefs on this object's
 * GUIText, or 0 if the key is missing.
 */
using System;
using UnityEngine;

[Serializable]
public class BestScore10 : MonoBehaviour
{
	public virtual void Start()
	{
		guiText.text = "Best Score : " + PlayerPrefs.GetInt("best_leve10");
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}
