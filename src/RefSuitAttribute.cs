using System.Collections.Generic;

/// <summary>
/// A set's bonus, reached once a card wears Count pieces of the set.
/// </summary>
public class RefSuitAttribute
{
    public static Dictionary<int, RefSuitAttribute> suitAttrs = new Dictionary<int, RefSuitAttribute>();

    public int ID;
    public int SuitID;
    public int Count;
}
