/*
 * Serializable MonoBehaviour whose only member, Main, has an empty body.
 */
using System;
using UnityEngine;

[Serializable]
public class MissionCompleted : MonoBehaviour
{
	public virtual void Main()
	{
	}
}
