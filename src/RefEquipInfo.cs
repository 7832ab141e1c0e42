using System.Collections.Generic;

public class RefEquipInfo
{
    public static Dictionary<int, RefEquipInfo> equips = new Dictionary<int, RefEquipInfo>();

    public int EquipId;
    public int SuitID;
    public CardQuality_Type Quality;
    public EquipType Index;
    /// <summary>
    /// Red pieces of different ids that count as one piece share this id.
    /// </summary>
    public int ConnectionID;
    public int Power;
    public int PowerGrow;

    public static RefEquipInfo GetRefEquip(int _id)
    {
        return RefLoader.Find(equips, _id);
    }
}
