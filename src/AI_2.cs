/*
 * Unity component whose only member is an empty Main, so it adds no runtime behaviour.
 */
using System;

[Serializable]
public class AI_2 : UnityEngine.MonoBehaviour
{
	public AI_2() : base()
	{
	}
	public virtual void  Main()
	{
	}
}
