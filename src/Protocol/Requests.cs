/*
 * Static factories for outgoing c2g request packets. Each Make builds a NetworkPacket from a group
 * byte, a command byte and then its arguments, in the order given. The two bytes match the hex
 * digits in the class name, so make_C0301_CardList sends 0x03 then 0x01. No factory checks its
 * arguments; whatever the caller passes goes into the packet as it is.
 */
using System.Collections.Generic;
using CrystalNetClient;

namespace c2g
{
    public static class make_C0301_CardList
    {
        public static NetworkPacket Make()
        {
            return new NetworkPacket(0x03, 0x01);
        }
    }

    /// <summary>
    /// Card info sends the card's long sId after code 0x03 0x02.
    /// </summary>
    public static class make_C0302_CardInfo
    {
        public static NetworkPacket Make(long _sid)
        {
            return new NetworkPacket(0x03, 0x02, _sid);
        }
    }

    public static class make_C0303_DelCard
    {
        /// <summary>
        /// The id goes out here as an int, while the other card requests send a long sId.
        /// </summary>
        public static NetworkPacket Make(int _sid)
        {
            return new NetworkPacket(0x03, 0x03, _sid);
        }
    }

    public static class make_C0310_UpgradeCardActiveSkillLvl
    {
        public static NetworkPacket Make(long _sid)
        {
            return new NetworkPacket(0x03, 0x10, _sid);
        }
    }

    public static class make_C0311_CardRankUp
    {
        /// <summary>
        /// Sends the target card sId, then the list of card sIds, then the dust count, in that
        /// order.
        /// </summary>
        public static NetworkPacket Make(long _sid, List<long> _sidList, int _dustCount)
        {
            return new NetworkPacket(0x03, 0x11, _sid, _sidList, _dustCount);
        }
    }

    public static class make_C0312_CardStarLevelUp
    {
        /// <summary>
        /// Sends the card sId, then the list of sIds in _useID.
        /// </summary>
        public static NetworkPacket Make(long _sid, List<long> _useID)
        {
            return new NetworkPacket(0x03, 0x12, _sid, _useID);
        }
    }

    public static class make_C0313_UpgradeCardLeaderSkillLvl
    {
        public static NetworkPacket Make(long _sid)
        {
            return new NetworkPacket(0x03, 0x13, _sid);
        }
    }

    public static class make_C0314_UpgradeCardPassiveSkillLvl
    {
        /// <summary>
        /// Sends the card sId and then a passive slot index as an int.
        /// </summary>
        public static NetworkPacket Make(long _sid, int _passiveIdx)
        {
            return new NetworkPacket(0x03, 0x14, _sid, _passiveIdx);
        }
    }

    public static class make_C0316_CardAwaken
    {
        public static NetworkPacket Make(long _sid)
        {
            return new NetworkPacket(0x03, 0x16, _sid);
        }
    }

    public static class make_C0324_CardInherit
    {
        /// <summary>
        /// Sends the source card first, then the target card, then the card sId list and the
        /// equipment sId list.
        /// </summary>
        public static NetworkPacket Make(long _fromCardSid, long _toCardSid, List<long> _cardSidList, List<long> _equipSidList)
        {
            return new NetworkPacket(0x03, 0x24, _fromCardSid, _toCardSid, _cardSidList, _equipSidList);
        }
    }

    public static class make_C0337_CardBreak
    {
        public static NetworkPacket Make(long _cardSid, List<long> _sIdList, List<long> _equipSIdList)
        {
            // Sends the card sId, then card sIds, then equipment sIds.
            return new NetworkPacket(0x03, 0x37, _cardSid, _sIdList, _equipSIdList);
        }
    }

    public static class make_C0338_CardReBreak
    {
        /// <summary>
        /// The break id follows the card sId, and the two flags follow in the order lock, then
        /// high.
        /// </summary>
        public static NetworkPacket Make(long _sid, int _bid, bool _isLock, bool _isHigh)
        {
            return new NetworkPacket(0x03, 0x38, _sid, _bid, _isLock, _isHigh);
        }
    }

    public static class make_C0339_CardReBreakComplete
    {
        /// <summary>
        /// Sends the card sId and the break id, the same pair as in the re-break request.
        /// </summary>
        public static NetworkPacket Make(long _cardSid, int _bid)
        {
            return new NetworkPacket(0x03, 0x39, _cardSid, _bid);
        }
    }

    public static class make_C033a_CardReBreakEx
    {
        /// <summary>
        /// The lowercase a in the class name is the hex command byte 0x3a, which is 58.
        /// </summary>
        public static NetworkPacket Make(long _cardSid, int _bid, int _cardRebreakType, bool _isReset)
        {
            return new NetworkPacket(0x03, 0x3a, _cardSid, _bid, _cardRebreakType, _isReset);
        }
    }

    public static class make_C0401_GetCardTeam
    {
        /// <summary>
        /// CardTeamMgr passes TeamType cast to int, so the normal team sends 0.
        /// </summary>
        public static NetworkPacket Make(int _teamType)
        {
            return new NetworkPacket(0x04, 0x01, _teamType);
        }
    }

    public static class make_C0801_ItemList
    {
        /// <summary>
        /// Item list request takes no arguments.
        /// </summary>
        public static NetworkPacket Make()
        {
            return new NetworkPacket(0x08, 0x01);
        }
    }

    public static class make_C0804_SellItem
    {
        public static NetworkPacket Make(int _itemId, int _count)
        {
            // Sell and use share the layout of item id then count and differ only in command byte,
            // 0x04 or 0x05.
            return new NetworkPacket(0x08, 0x04, _itemId, _count);
        }
    }

    public static class make_C0805_UseItem
    {
        public static NetworkPacket Make(int _itemId, int _count)
        {
            return new NetworkPacket(0x08, 0x05, _itemId, _count);
        }
    }

    public static class make_C0806_SelectItem
    {
        public static NetworkPacket Make(int _itemId, List<int> _selectList, int _selectNum)
        {
            // Sends the item id, then the list of selections, then the selection count.
            return new NetworkPacket(0x08, 0x06, _itemId, _selectList, _selectNum);
        }
    }

    public static class make_C0811_EquipchipList
    {
        /// <summary>
        /// Equipment-chip, card-chip and equipment list requests take no arguments.
        /// </summary>
        public static NetworkPacket Make()
        {
            return new NetworkPacket(0x08, 0x11);
        }
    }

    public static class make_C0831_CardchipList
    {
        public static NetworkPacket Make()
        {
            return new NetworkPacket(0x08, 0x31);
        }
    }

    public static class make_C0834_SynthesisCard
    {
        public static NetworkPacket Make(int _chipID, int _count)
        {
            // Card and equipment synthesis both send an id followed by a count.
            return new NetworkPacket(0x08, 0x34, _chipID, _count);
        }
    }

    public static class make_C0845_EquipList
    {
        public static NetworkPacket Make()
        {
            return new NetworkPacket(0x08, 0x45);
        }
    }

    public static class make_C0846_SynthesisEquip
    {
        public static NetworkPacket Make(int _refid, int _count)
        {
            return new NetworkPacket(0x08, 0x46, _refid, _count);
        }
    }

    public static class make_C0847_PutonEquip
    {
        /// <summary>
        /// Sends the equipment sId first and the card sId second.
        /// </summary>
        public static NetworkPacket Make(long _sid, long _cardSid)
        {
            return new NetworkPacket(0x08, 0x47, _sid, _cardSid);
        }
    }

    public static class make_C0848_TakedownEquip
    {
        public static NetworkPacket Make(long _sid)
        {
            // Sends only the equipment sId.
            return new NetworkPacket(0x08, 0x48, _sid);
        }
    }

    public static class make_C0849_EnhanceEquip
    {
        /// <summary>
        /// The enhance count goes after the equipment sId as an int.
        /// </summary>
        public static NetworkPacket Make(long _sid, int _times)
        {
            return new NetworkPacket(0x08, 0x49, _sid, _times);
        }
    }

    public static class make_C0850_PutonEquipSpecial
    {
        /// <summary>
        /// Like the plain put-on request but with a cell index at the end;
        /// CardInfo.IsCanWearEquipment checks cells 1 to 6.
        /// </summary>
        public static NetworkPacket Make(long _sid, long _cardSid, int _cellIndex)
        {
            return new NetworkPacket(0x08, 0x50, _sid, _cardSid, _cellIndex);
        }
    }

    public static class make_C0851_TakedownEquipList
    {
        public static NetworkPacket Make(List<long> _sidList)
        {
            // The whole sId list goes out in a single packet rather than one packet per piece.
            return new NetworkPacket(0x08, 0x51, _sidList);
        }
    }

    public static class make_C0861_RuneList
    {
        public static NetworkPacket Make()
        {
            return new NetworkPacket(0x08, 0x61);
        }
    }

    public static class make_C0862_SynthesisRune
    {
        public static NetworkPacket Make(int _runeId, int _count)
        {
            // Sends the rune id and then the count.
            return new NetworkPacket(0x08, 0x62, _runeId, _count);
        }
    }

    public static class make_C0863_PutonRune
    {
        public static NetworkPacket Make(long _cardSid, int _runeId, int _index)
        {
            // Sends the card sId, then the rune id, then the slot index.
            return new NetworkPacket(0x08, 0x63, _cardSid, _runeId, _index);
        }
    }

    public static class make_C0864_CardQualityUpWithRune
    {
        public static NetworkPacket Make(long _cardSid)
        {
            // Sends only the card sId; CardInfo sets runeFull when every rune slot is filled.
            return new NetworkPacket(0x08, 0x64, _cardSid);
        }
    }

    public static class make_C1110_WashEquip
    {
        /// <summary>
        /// EquipWashType has Normal as 0 and Advanced as 1, and it goes in the int slot after the
        /// equipment sId.
        /// </summary>
        public static NetworkPacket Make(long _eqSid, int _washType, int _times)
        {
            return new NetworkPacket(0x11, 0x10, _eqSid, _washType, _times);
        }
    }

    public static class make_C1111_WashEquipAccept
    {
        public static NetworkPacket Make(long _eqSid)
        {
            // Accept, refine and red requests each send just the equipment sId, with commands 0x11
            // to 0x13.
            return new NetworkPacket(0x11, 0x11, _eqSid);
        }
    }

    public static class make_C1112_RefineEquip
    {
        public static NetworkPacket Make(long _eqSid)
        {
            return new NetworkPacket(0x11, 0x12, _eqSid);
        }
    }

    public static class make_C1113_RedEquip
    {
        public static NetworkPacket Make(long _eqSid)
        {
            return new NetworkPacket(0x11, 0x13, _eqSid);
        }
    }

    public static class make_C11b0_PetChipList
    {
        /// <summary>
        /// Command byte 0xb0 is 176, and the request takes no arguments.
        /// </summary>
        public static NetworkPacket Make()
        {
            return new NetworkPacket(0x11, 0xb0);
        }
    }

    public static class make_C1601_GetSignetInfo
    {
        public static NetworkPacket Make()
        {
            // The signet-info and gem-info requests take no arguments.
            return new NetworkPacket(0x16, 0x01);
        }
    }

    public static class make_C1602_GetGemInfo
    {
        public static NetworkPacket Make()
        {
            return new NetworkPacket(0x16, 0x02);
        }
    }

    public static class make_C1603_SettingGemToSignet
    {
        public static NetworkPacket Make(List<long> _gemSids, int _signetRefid, long _cardSid)
        {
            // Sends the gem sId list first, then the signet ref id, then the card sId.
            return new NetworkPacket(0x16, 0x03, _gemSids, _signetRefid, _cardSid);
        }
    }

    public static class make_C1605_ActiveSignet
    {
        public static NetworkPacket Make(int _signetRefid)
        {
            return new NetworkPacket(0x16, 0x05, _signetRefid);
        }
    }

    public static class make_C1606_UpgradeGem
    {
        public static NetworkPacket Make(List<long> _stuffSidList, long _goadJewelSid)
        {
            // Sends the material sId list, then goadJewelSid, which S_UpgradeGem also returns.
            return new NetworkPacket(0x16, 0x06, _stuffSidList, _goadJewelSid);
        }
    }

    public static class make_C1607_EquipSignet
    {
        public static NetworkPacket Make(int _refId, long _cardSid)
        {
            // Sends the signet ref id, then the card sId.
            return new NetworkPacket(0x16, 0x07, _refId, _cardSid);
        }
    }

    public static class make_C180a_StarLangLighten
    {
        public static NetworkPacket Make(long _sid, List<long> _costCardSids, List<core.UniformItem.data> _itemList, List<long> _costEquipSids)
        {
            // Sends the card sId, the card costs as sIds, the item costs as UniformItem id and
            // count pairs, and the equipment costs as sIds.
            return new NetworkPacket(0x18, 0x0a, _sid, _costCardSids, _itemList, _costEquipSids);
        }
    }

    public static class make_C180b_StarLangUpgrade
    {
        /// <summary>
        /// Code 0x18 0x0b is group 24 with command 11; type and times follow the card sId.
        /// </summary>
        public static NetworkPacket Make(long _sid, int _type, int _times)
        {
            return new NetworkPacket(0x18, 0x0b, _sid, _type, _times);
        }
    }

    public static class make_C2201_RedUpgrade_UpGrade
    {
        public static NetworkPacket Make(long _cardSid)
        {
            // Red-upgrade commands 0x01, 0x03 and 0x04 each send only the card sId.
            return new NetworkPacket(0x22, 0x01, _cardSid);
        }
    }

    public static class make_C2203_RedUpgrade_FastUpGrade
    {
        public static NetworkPacket Make(long _cardSid)
        {
            return new NetworkPacket(0x22, 0x03, _cardSid);
        }
    }

    public static class make_C2204_RedUpgrade_BeginUpGrade
    {
        public static NetworkPacket Make(long _cardSid)
        {
            return new NetworkPacket(0x22, 0x04, _cardSid);
        }
    }
}
