/*
 * Card reference rows, looked up by id in the shared cards table, which gives null for an unknown
 * id. GetNeedRuneId indexes by quality first, then by slot, and throws when either is out of
 * range.
 */
using System.Collections.Generic;

public class RefCard
{
    public static Dictionary<int, RefCard> cards = new Dictionary<int, RefCard>();

    public int ID;
    public List<int> StarLevel = new List<int>();
    public List<int> FateEquip = new List<int>();
    public List<int> PassiveSkill = new List<int>();
    /// <summary>
    /// Rune needed in each slot, one list per card quality.
    /// </summary>
    public List<List<int>> NeedRune = new List<List<int>>();

    public static RefCard GetRef(int _id)
    {
        return RefLoader.Find(cards, _id);
    }

    public List<int> GetCardFateEquipList()
    {
        return FateEquip;
    }

    public int GetNeedRuneId(int _quality, int _slot)
    {
        return NeedRune[_quality][_slot];
    }
}
