using System.Collections.Generic;

/// <summary>
/// One row for every kind of thing a player can own; an item's uniform id is its item id.
/// </summary>
public class RefUniformItem
{
    public static Dictionary<int, RefUniformItem> items = new Dictionary<int, RefUniformItem>();

    public int ID;
    public PrizeType Type;
    public int RefId;
    public int Price;
    public int Quality;
    /// <summary>
    /// Chips needed to merge into one whole; 0 when the thing cannot be merged.
    /// </summary>
    public int MergeCount;

    public static RefUniformItem GetRef(int _id)
    {
        return RefLoader.Find(items, _id);
    }

    public static int GetUniformItemId(PrizeType _type, int _id)
    {
        foreach (RefUniformItem item in items.Values)
        {
            if (item.Type == _type && item.RefId == _id)
                return item.ID;
        }
        return 0;
    }
}
