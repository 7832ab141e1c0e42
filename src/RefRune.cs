/*
 * Rune reference rows keyed by ID. GetRef gives null for an unknown id, and IsChip tells chip
 * runes from the others by RuneType alone.
 */
using System.Collections.Generic;

public class RefRune
{
    public static Dictionary<int, RefRune> runes = new Dictionary<int, RefRune>();

    public int ID;
    public RuneMaterialType RuneType;
    public List<int> CostMaterialList = new List<int>();
    public List<int> CostCountList = new List<int>();
    public int CostGold;
    public int NeedLevel;

    public static RefRune GetRef(int _id)
    {
        return RefLoader.Find(runes, _id);
    }

    public bool IsChip()
    {
        return RuneType == RuneMaterialType.RuneChip;
    }
}
