/// <summary>
/// Subtracts each hit from hitPoints, e.g. 100 minus 60 gives 40, and a second hit of 60 reaches
/// -20. At that point it waits 0.2 s, sets the static win flag shared by all instances and sends
/// Replace upward.
/// </summary>
public class AIdamageHEAD : UnityEngine.MonoBehaviour
{
    public float hitPoints;
    static public bool win;
    public AIdamageHEAD()
    {
        this.hitPoints = 100f;
    }

    public virtual System.Collections.IEnumerator ApplyDamage(float damage)
    {
        if (!(this.hitPoints > 0))
        {
        }
        else
        {
            this.hitPoints -= damage;
            if (!(this.hitPoints > 0))
            {
                yield return new UnityEngine.WaitForSeconds(0.2f);
                AIdamageHEAD.win = true;
                this.SendMessageUpwards("Replace", true);
            }

        }

    }

    public virtual void Main()
    {
    }

}
