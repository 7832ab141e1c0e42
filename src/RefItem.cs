/*
 * Item reference rows keyed by ID. GetRefItem gives null for an unknown id, so check the result
 * before calling GetName.
 */
using System.Collections.Generic;

public class RefItem
{
    public static Dictionary<int, RefItem> items = new Dictionary<int, RefItem>();

    public int ID;
    public string Name;
    public List<int> RewardList = new List<int>();

    public static RefItem GetRefItem(int _id)
    {
        return RefLoader.Find(items, _id);
    }

    public string GetName()
    {
        return Name;
    }
}
