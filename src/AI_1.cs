/*
 * Serializable MonoBehaviour whose only member, Main, has an empty body.
 */
using System;
using UnityEngine;

[Serializable]
public class AI_1 : MonoBehaviour
{
	public virtual void Main()
	{
	}
}
