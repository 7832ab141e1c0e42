/// <summary>
/// Item record whose SetData looks up the reference item by id and copies the count and gain time.
/// </summary>
public class ItemInfo
{
    public RefItem refItem;
    public int count;
    public long gainTime;

    public void SetData(core.ItemInfo.data _data)
    {
        refItem = RefItem.GetRefItem(_data.itemId);
        count = _data.count;
        gainTime = _data.gainTimeS;
    }
}
