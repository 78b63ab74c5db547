/// <summary>
/// Empty behaviour; its only method, Main, has an empty body.
/// </summary>
public class AI : UnityEngine.MonoBehaviour
{
    public virtual void Main()
    {
    }

}
