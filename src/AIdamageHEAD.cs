/// <summary>
/// Counts down head hit points as damage arrives. The hit that takes them to zero or below waits
/// 0.2 seconds, sets the static win flag and sends Replace(true) up the hierarchy.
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
