using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

/// <summary>
/// Loads the reference tables, one JSON file per table, from the config folder beside the program.
/// </summary>
public static class RefLoader
{
    static string configPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config");

    public static void LoadAll()
    {
        RefCard.cards = Load<RefCard>("RefCard", r => r.ID);
        RefItem.items = Load<RefItem>("RefItem", r => r.ID);
        RefReward.rewards = Load<RefReward>("RefReward", r => r.ID);
        RefGeneral.values = Read<Dictionary<string, string>>("RefGeneral");
        RefUniformItem.items = Load<RefUniformItem>("RefUniformItem", r => r.ID);
        RefRune.runes = Load<RefRune>("RefRune", r => r.ID);
        RefEquipInfo.equips = Load<RefEquipInfo>("RefEquipInfo", r => r.EquipId);
        RefSignet.signets = Load<RefSignet>("RefSignet", r => r.ID);
        RefSuitAttribute.suitAttrs = Load<RefSuitAttribute>("RefSuitAttribute", r => r.ID);
    }

    /// <summary>
    /// The row with this id, or null when the table has none.
    /// </summary>
    public static T Find<T>(Dictionary<int, T> _rows, int _id) where T : class
    {
        T row = null;
        _rows.TryGetValue(_id, out row);
        return row;
    }

    static Dictionary<int, T> Load<T>(string _table, Func<T, int> _key)
    {
        Dictionary<int, T> rows = new Dictionary<int, T>();
        foreach (T row in Read<List<T>>(_table))
            rows.Add(_key(row), row);
        return rows;
    }

    static T Read<T>(string _table)
    {
        return JsonConvert.DeserializeObject<T>(File.ReadAllText(Path.Combine(configPath, _table + ".json")));
    }
}
