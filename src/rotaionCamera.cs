/*
 * Unity component whose Start, Update and Main are empty, so it adds no runtime behaviour.
 */
using System;

[Serializable]
public class rotaionCamera : UnityEngine.MonoBehaviour
{
	public rotaionCamera() : base()
	{
	}
	public virtual void  Start()
	{
	}
	public virtual void  Update()
	{
	}
	public virtual void  Main()
	{
	}
}
