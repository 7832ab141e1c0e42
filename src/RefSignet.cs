/*
 * Signet reference rows keyed by ID, filled by RefLoader.LoadAll.
 */
using System.Collections.Generic;

public class RefSignet
{
    public static Dictionary<int, RefSignet> signets = new Dictionary<int, RefSignet>();

    public int ID;
    public bool IsDisplay;
}
