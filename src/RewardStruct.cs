/// <summary>
/// One reward entry: a prize type, a reference id and a count, tied at construction to its uniform
/// item row, so that quality and merge rules come from the uniform table.
/// </summary>
public class RewardStruct
{
    public PrizeType ItemType;
    public int ItemID;
    public int UniformID;
    public int count;
    public int quality;

    public RewardStruct(PrizeType _type, int _id, int _count)
    {
        ItemType = _type;
        ItemID = _id;
        count = _count;
        // This scans every uniform row and gives 0 on no match. Quality then keeps its default 0
        // unless the table has a row 0.
        UniformID = RefUniformItem.GetUniformItemId(_type, _id);
        RefUniformItem uniform = RefUniformItem.GetRef(UniformID);
        if (uniform != null)
            quality = uniform.Quality;
    }

    public RewardStruct(EquipInfo _equip, int _count) : this(PrizeType.Equip, _equip.refEquip.EquipId, _count)
    {
    }

    public RewardStruct(GemInfo _gem, int _count) : this(PrizeType.Gem, _gem.refId, _count)
    {
    }

    /// <summary>
    /// True for chips whose count reaches what one merge takes.
    /// </summary>
    public bool IsCanMerge()
    {
        RefUniformItem uniform = RefUniformItem.GetRef(UniformID);
        // With MergeCount 10, a count of 10 can merge and 9 cannot; MergeCount 0 never merges.
        return uniform != null && uniform.MergeCount > 0 && count >= uniform.MergeCount;
    }

    /// <summary>
    /// Lower quality first, then lower id.
    /// </summary>
    public static int Sort_Recyle_Melt_Chip(RewardStruct _reward1, RewardStruct _reward2)
    {
        int ret = _reward1.quality.CompareTo(_reward2.quality);
        if (ret == 0)
            ret = _reward1.ItemID.CompareTo(_reward2.ItemID);
        return ret;
    }
}
