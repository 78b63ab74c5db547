/// <summary>
/// Empty behaviour whose only member, Main, does nothing when called.
/// </summary>
public class MissionCompleted : UnityEngine.MonoBehaviour
{
    public virtual void Main()
    {
    }

}
