/// <summary>
/// Gem record filled from a server entry; Clone makes a memberwise copy, and since all three fields
/// are values the copy shares nothing.
/// </summary>
public class GemInfo
{
    public long gemSid;
    public int refId;
    public long equipedCardSid;

    public void SetData(core.GemInfo.data _data)
    {
        gemSid = _data.gemSid;
        refId = _data.refId;
        equipedCardSid = _data.equipedCardSid;
    }

    public GemInfo Clone()
    {
        return (GemInfo)MemberwiseClone();
    }
}
