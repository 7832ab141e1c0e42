/// <summary>
/// Copies the three break fields out of a server record and does not keep its cardSid.
/// </summary>
public class CardBreakInfo
{
    public int bId;
    public int attrId;
    public int attrValue;

    public CardBreakInfo(core.CardBreakInfo.data _data)
    {
        bId = _data.bId;
        attrId = _data.attrId;
        attrValue = _data.attrValue;
    }
}
