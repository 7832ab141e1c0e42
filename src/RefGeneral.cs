/*
 * Reads integer settings by key. A missing key gives the default, and a present non-numeric value
 * makes int.Parse throw.
 */
using System.Collections.Generic;

public class RefGeneral
{
    public static Dictionary<string, string> values = new Dictionary<string, string>();

    public static int GetIntValue(string _key, int _default)
    {
        string value = null;
        if (!values.TryGetValue(_key, out value))
            return _default;
        return int.Parse(value);
    }
}
