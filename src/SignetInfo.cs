/// <summary>
/// Holds a signet's reference id and whether it is active.
/// </summary>
public class SignetInfo
{
    public int refId;
    public bool isActive;

    public SignetInfo(RefSignet _ref, bool _active)
    {
        refId = _ref.ID;
        isActive = _active;
    }
}
