/*
 * Counts down hit points; the hit that first takes them to zero or below waits 0.2 s, sets the
 * static win flag and sends Replace(true) upwards.
 */
using System;

[Serializable]
public class AIdamageHEAD_2 : UnityEngine.MonoBehaviour
{
	public float hitPoints;
	[NonSerializedAttribute]
	public static  System.Boolean win;
	public AIdamageHEAD_2() : base()
	{
		this.hitPoints = 100f;
	}
	static AIdamageHEAD_2()
	{
		AIdamageHEAD_2.win = false;
	}
	public virtual System.Collections.IEnumerator ApplyDamage(float damage)
	{
		// A head already at zero ignores damage, so one lethal hit triggers Replace.
		if (!(hitPoints > 0))
		{
			yield break;
		}
		this.hitPoints -= damage;
		if (!(hitPoints > 0))
		{
			yield return new UnityEngine.WaitForSeconds(0.2f);
			win = true;
			this.SendMessageUpwards("Replace", true);
		}
	}
	public virtual void  Main()
	{
	}
}
