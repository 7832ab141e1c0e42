using System.Collections.Generic;

public class EquipInfo
{
    public long sId;
    public RefEquipInfo refEquip;
    public long equipCardId;
    public int cellIndex;
    public int enhanceLevel;
    public int refineLevel;
    public List<int> washAttrs = new List<int>();

    public void SetData(core.EquipInfo.data _data)
    {
        sId = _data.sId;
        refEquip = RefEquipInfo.GetRefEquip(_data.refId);
        equipCardId = _data.equipCardId;
        cellIndex = _data.cellIndex;
        enhanceLevel = _data.enhanceLevel;
        refineLevel = _data.refineLevel;
        washAttrs = _data.washAttrs;
    }

    public bool HasWashed()
    {
        return washAttrs.Count > 0;
    }

    public int GetPower()
    {
        return refEquip.Power + refEquip.PowerGrow * enhanceLevel;
    }

    /// <summary>
    /// True for a refined piece.
    /// </summary>
    public bool GetRefineCnt()
    {
        return refineLevel > 0;
    }

    /// <summary>
    /// True for a piece that may not be consumed: one worn by a card.
    /// </summary>
    public static bool PredicateConsume(EquipInfo _equip)
    {
        return _equip.equipCardId != 0;
    }
}
