/*
 * Deactivates its GameObject two seconds after it first updates; every Update starts another
 * timer, and the earliest one to finish deactivates it.
 */
using System;

[Serializable]
public class WaveText : UnityEngine.MonoBehaviour
{
	public WaveText() : base()
	{
	}
	public virtual void  Start()
	{
	}
	public virtual void  Update()
	{
 StartCoroutine_Auto(DisableIt()); 
	}
	public virtual System.Collections.IEnumerator DisableIt()
	{
		yield return new UnityEngine.WaitForSeconds(2);
		this.gameObject.active = false;
	}
	public virtual void  Main()
	{
	}
}
