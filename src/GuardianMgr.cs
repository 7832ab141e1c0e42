/*
 * Stores guardian chips by id. GetGuardianChip returns the stored entry, or for an unknown id a
 * fresh entry with only chipId set, which is not added to the dictionary.
 */
using System.Collections.Generic;
using core;

public class GuardianMgr : PluginSingleton<GuardianMgr>
{
    public Dictionary<int, GuardianChipInfo.data> guardianChipList = new Dictionary<int, GuardianChipInfo.data>();

    public GuardianChipInfo.data GetGuardianChip(int _id)
    {
        GuardianChipInfo.data chip = null;
        if (!guardianChipList.TryGetValue(_id, out chip))
        {
            chip = new GuardianChipInfo.data();
            chip.chipId = _id;
        }
        return chip;
    }
}
