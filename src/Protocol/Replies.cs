/*
 * Reply payload shapes for the c2g protocol, with one outer class per reply and its fields in a
 * nested data class. A result comes in one of three forms: a plain success bool, a
 * GeneralErrorResult, or a narrower enum such as StarLengResult or EnhanceEquipResult. In each of
 * these enums the success member is the first, so its value is 0. Card, item, equipment and gem
 * records reuse the core shapes, so they fit straight into the client SetData methods. List fields
 * start empty, while single record fields such as card, cardBreakInfo, newEquip and info start
 * null.
 */
using System.Collections.Generic;
using ProtoEnum = core.ProtoEnum;

namespace c2g
{
    /// <summary>
    /// Card list reply: a success flag and the full list of card records.
    /// </summary>
    public class S_CardList
    {
        public class data
        {
            public bool success;
            /// <summary>
            /// Each entry fits CardInfo.SetData.
            /// </summary>
            public List<core.CardInfo.data> cards = new List<core.CardInfo.data>();
        }
    }

    public class S_CardInfo
    {
        public class data
        {
            /// <summary>
            /// Null unless the reply sets it, and CardInfo.SetData reads its fields directly, so it
            /// needs a record here.
            /// </summary>
            public core.CardInfo.data card;
        }
    }

    /// <summary>
    /// Names the removed card by its long sId.
    /// </summary>
    public class S_DelCard
    {
        public class data
        {
            public bool success;
            public long sId;
        }
    }

    public class S_AddCard
    {
        public class data
        {
            public core.CardInfo.data card;
        }
    }

    /// <summary>
    /// Exp and level changes come in separate replies, and each one names the card by sId and
    /// carries one value.
    /// </summary>
    public class S_CardExpChange
    {
        public class data
        {
            public long sId;
            public int exp;
        }
    }

    public class S_CardLevelChange
    {
        public class data
        {
            public long sId;
            public int lvl;
        }
    }

    /// <summary>
    /// The three skill-upgrade replies share one shape: a result code, the card sId and the
    /// upgraded level or levels.
    /// </summary>
    public class S_UpgradeCardActiveSkillLvl
    {
        public class data
        {
            public ProtoEnum.GeneralErrorResult res;
            public long sId;
            public int activeSkillLvl;
        }
    }

    public class S_UpgradeCardLeaderSkillLvl
    {
        public class data
        {
            public ProtoEnum.GeneralErrorResult res;
            public long sId;
            public int leaderSkillLvl;
        }
    }

    public class S_UpgradeCardPassiveSkillLvl
    {
        public class data
        {
            public ProtoEnum.GeneralErrorResult res;
            public long sId;
            /// <summary>
            /// Gives one level per passive slot, in the same layout CardInfo.SetData reads into
            /// passiveSkillRealLv.
            /// </summary>
            public List<int> passiveSkillLvls = new List<int>();
        }
    }

    /// <summary>
    /// Break reply: a result code, a core break record whose cardSid names the card, and an order
    /// value.
    /// </summary>
    public class S_CardBreak
    {
        public class data
        {
            public ProtoEnum.GeneralErrorResult res;
            /// <summary>
            /// Fits the client CardBreakInfo constructor, which drops cardSid.
            /// </summary>
            public core.CardBreakInfo.data cardBreakInfo;
            /// <summary>
            /// CardInfo holds a breakOrder field of the same int type.
            /// </summary>
            public int order;
        }
    }

    /// <summary>
    /// Carries only a result code and no break record, unlike the break and re-break-complete
    /// replies.
    /// </summary>
    public class S_CardReBreak
    {
        public class data
        {
            public ProtoEnum.GeneralErrorResult res;
        }
    }

    /// <summary>
    /// Brings back a full break record along with the result.
    /// </summary>
    public class S_CardReBreakComplete
    {
        public class data
        {
            public ProtoEnum.GeneralErrorResult res;
            public core.CardBreakInfo.data cardBreakInfo;
        }
    }

    /// <summary>
    /// Result code only, like S_CardReBreak.
    /// </summary>
    public class S_CardReBreakEx
    {
        public class data
        {
            public ProtoEnum.GeneralErrorResult res;
        }
    }

    /// <summary>
    /// Gives the free inherit count alongside the result.
    /// </summary>
    public class S_CardInheritFreeTimes
    {
        public class data
        {
            public ProtoEnum.GeneralErrorResult res;
            public int freeTimes;
        }
    }

    /// <summary>
    /// Star replies use StarLengResult, whose SL_SUCCESS member is 0, and name the field result.
    /// </summary>
    public class S_StarLangLighten
    {
        public class data
        {
            public ProtoEnum.StarLengResult result;
        }
    }

    public class S_StarLangUpgrade
    {
        public class data
        {
            public ProtoEnum.StarLengResult result;
        }
    }

    /// <summary>
    /// Stage and level here match the two parameters of CardInfo.SetRedUpData; cardSid names the
    /// card.
    /// </summary>
    public class S_RedUpgrade_UpdateLevel
    {
        public class data
        {
            public long cardSid;
            public int cardStage;
            public int cardLevel;
        }
    }

    /// <summary>
    /// Each entry fits ItemInfo.SetData.
    /// </summary>
    public class S_ItemList
    {
        public class data
        {
            public List<core.ItemInfo.data> list = new List<core.ItemInfo.data>();
        }
    }

    /// <summary>
    /// Holds the same three fields as core.ItemInfo.data, given flat instead of as a nested record.
    /// </summary>
    public class S_AddItem
    {
        public class data
        {
            public int itemId;
            public int count;
            public long gainTimeS;
        }
    }

    /// <summary>
    /// Unlike the add reply, it carries no gain time, only the id and count.
    /// </summary>
    public class S_DelItem
    {
        public class data
        {
            public int itemId;
            public int count;
        }
    }

    /// <summary>
    /// Echoes the sold item id and count with the result.
    /// </summary>
    public class S_SellItem
    {
        public class data
        {
            public ProtoEnum.GeneralErrorResult res;
            public int itemId;
            public int count;
        }
    }

    /// <summary>
    /// The equipment-chip and card-chip replies come in list, add and delete forms, each built on
    /// an id and count pair.
    /// </summary>
    public class S_EquipchipList
    {
        public class data
        {
            public List<core.EquipchipInfo.data> list = new List<core.EquipchipInfo.data>();
        }
    }

    public class S_AddEquipchip
    {
        public class data
        {
            public int chipId;
            public int count;
        }
    }

    public class S_DelEquipchip
    {
        public class data
        {
            public int chipId;
            public int count;
        }
    }

    public class S_CardchipList
    {
        public class data
        {
            public List<core.CardchipInfo.data> list = new List<core.CardchipInfo.data>();
        }
    }

    public class S_AddCardchip
    {
        public class data
        {
            public int chipId;
            public int count;
        }
    }

    public class S_DelCardchip
    {
        public class data
        {
            public int chipId;
            public int count;
        }
    }

    /// <summary>
    /// Card synthesis reply carries only a result code.
    /// </summary>
    public class S_SynthesisCard
    {
        public class data
        {
            public ProtoEnum.GeneralErrorResult res;
        }
    }

    /// <summary>
    /// This list field is named lst, not list as in the item and chip list replies.
    /// </summary>
    public class S_EquipList
    {
        public class data
        {
            /// <summary>
            /// Each entry fits EquipInfo.SetData.
            /// </summary>
            public List<core.EquipInfo.data> lst = new List<core.EquipInfo.data>();
        }
    }

    public class S_SynthesisEquip
    {
        public class data
        {
            public ProtoEnum.GeneralErrorResult res;
        }
    }

    /// <summary>
    /// Put-on and take-down replies give a success bool rather than a result enum.
    /// </summary>
    public class S_PutonEquip
    {
        public class data
        {
            public bool success;
        }
    }

    public class S_TakedownEquip
    {
        public class data
        {
            public bool success;
        }
    }

    /// <summary>
    /// Uses EnhanceEquipResult, where ENHANCE_EQUIP_SUCCESS is 0, instead of the general result
    /// code.
    /// </summary>
    public class S_EnhanceEquip
    {
        public class data
        {
            public ProtoEnum.EnhanceEquipResult res;
        }
    }

    public class S_AddEquip
    {
        public class data
        {
            /// <summary>
            /// Null unless the reply sets it; it fits EquipInfo.SetData.
            /// </summary>
            public core.EquipInfo.data newEquip;
        }
    }

    /// <summary>
    /// Names the removed piece only by its sId.
    /// </summary>
    public class S_DelEquip
    {
        public class data
        {
            public long sId;
        }
    }

    public class S_UpdateEquipInfo
    {
        public class data
        {
            /// <summary>
            /// A full equipment record, so a piece can be refreshed in one step with
            /// EquipInfo.SetData.
            /// </summary>
            public core.EquipInfo.data info;
        }
    }

    /// <summary>
    /// The special put-on reply is shaped like S_PutonEquip.
    /// </summary>
    public class S_PutonEquipSpecial
    {
        public class data
        {
            public bool success;
        }
    }

    /// <summary>
    /// Lists in one reply the sIds of all pieces taken down.
    /// </summary>
    public class S_TakedownEquipList
    {
        public class data
        {
            public List<long> sId = new List<long>();
        }
    }

    /// <summary>
    /// Rune list reply, again with the list field named lst.
    /// </summary>
    public class S_RuneList
    {
        public class data
        {
            public List<core.RuneInfo.data> lst = new List<core.RuneInfo.data>();
        }
    }

    public class S_SynthesisRune
    {
        public class data
        {
            public ProtoEnum.GeneralErrorResult res;
            /// <summary>
            /// The current material counts come back as id and count pairs next to the result.
            /// </summary>
            public List<core.UniformItem.data> currMaterial = new List<core.UniformItem.data>();
        }
    }

    /// <summary>
    /// Rune add and delete replies carry a rune id and a count.
    /// </summary>
    public class S_AddRune
    {
        public class data
        {
            public int runeId;
            public int count;
        }
    }

    public class S_DelRune
    {
        public class data
        {
            public int runeId;
            public int count;
        }
    }

    public class S_DelRuneList
    {
        public class data
        {
            /// <summary>
            /// Ids and counts arrive in two separate lists, runeIds and countList, rather than as a
            /// list of pairs.
            /// </summary>
            public List<int> runeIds = new List<int>();
            public List<int> countList = new List<int>();
        }
    }

    /// <summary>
    /// Gives a card's whole rune list by sId; CardInfo treats 0 in such a list as an empty slot
    /// when it works out runeFull.
    /// </summary>
    public class S_UpdateCardRuneList
    {
        public class data
        {
            public long sId;
            public List<int> runeIds = new List<int>();
        }
    }

    /// <summary>
    /// Lists signet ref ids only.
    /// </summary>
    public class S_GetSignetInfo
    {
        public class data
        {
            public List<int> signetRefid = new List<int>();
        }
    }

    public class S_GetGemInfo
    {
        public class data
        {
            /// <summary>
            /// Each entry fits GemInfo.SetData.
            /// </summary>
            public List<core.GemInfo.data> gems = new List<core.GemInfo.data>();
        }
    }

    /// <summary>
    /// The signet and gem replies name their result field result, not res.
    /// </summary>
    public class S_SettingGemToSignet
    {
        public class data
        {
            public ProtoEnum.GeneralErrorResult result;
        }
    }

    /// <summary>
    /// Returns the signet ref id along with the result.
    /// </summary>
    public class S_ActiveSignet
    {
        public class data
        {
            public ProtoEnum.GeneralErrorResult result;
            public int signetRefid;
        }
    }

    public class S_UpgradeGem
    {
        public class data
        {
            public ProtoEnum.GeneralErrorResult result;
            /// <summary>
            /// Matches the goadJewelSid argument of the gem-upgrade request.
            /// </summary>
            public long goadJewelSid;
        }
    }

    public class S_EquipSignet
    {
        public class data
        {
            public ProtoEnum.GeneralErrorResult result;
        }
    }

    public class S_AddGemInfo
    {
        public class data
        {
            /// <summary>
            /// Named gem although it holds a list of gem records.
            /// </summary>
            public List<core.GemInfo.data> gem = new List<core.GemInfo.data>();
        }
    }

    /// <summary>
    /// The wash, refine and red equipment replies each carry only a result named result.
    /// </summary>
    public class S_WashEquip
    {
        public class data
        {
            public ProtoEnum.GeneralErrorResult result;
        }
    }

    public class S_RefineEquip
    {
        public class data
        {
            public ProtoEnum.GeneralErrorResult result;
        }
    }

    public class S_RedEquip
    {
        public class data
        {
            public ProtoEnum.GeneralErrorResult result;
        }
    }
}
