/*
 * Server record shapes in the core namespace. Each record's fields sit in a nested data class
 * inside an outer class named for the record, and the ladder arena also has a nested playerInfo
 * class. CardInfo, EquipInfo, ItemInfo and GemInfo copy these fields one by one in their SetData
 * methods, and CardBreakInfo copies them in its constructor. List fields start as empty lists, and
 * the two player records in LadderArenaReview start as new objects, so none of them is null unless
 * it is overwritten.
 */
using System.Collections.Generic;

namespace core
{
    public class CardInfo
    {
        public class data
        {
            public long sId;
            public int refId;
            public int exp;
            public int lvl;
            public int quality;
            public int leaderSkillLvl;
            public int activeSkillLvl;
            /// <summary>
            /// CardInfo.SetData reads only the first three entries and gives level 0 to any slot
            /// the list does not reach; with [2, 1] the third slot gets 0.
            /// </summary>
            public List<int> passiveSkillLvls = new List<int>();
            /// <summary>
            /// CardInfo.SetData keeps this same list object, not a copy, so any later change to it
            /// also changes the card's rune slots and what RefreshRune sees.
            /// </summary>
            public List<int> runeIds = new List<int>();
        }
    }

    public class CardBreakInfo
    {
        public class data
        {
            /// <summary>
            /// The client CardBreakInfo copies bId, attrId and attrValue but not this field.
            /// </summary>
            public long cardSid;
            public int bId;
            public int attrId;
            public int attrValue;
        }
    }

    public class ItemInfo
    {
        public class data
        {
            public int itemId;
            public int count;
            /// <summary>
            /// ItemInfo.SetData copies this value into gainTime without changing it.
            /// </summary>
            public long gainTimeS;
        }
    }

    public class EquipInfo
    {
        public class data
        {
            public long sId;
            public int refId;
            /// <summary>
            /// EquipInfo.PredicateConsume treats any nonzero value here as a worn piece that must
            /// not be consumed.
            /// </summary>
            public long equipCardId;
            public int cellIndex;
            public int enhanceLevel;
            public int refineLevel;
            /// <summary>
            /// EquipInfo.SetData takes this list object as it is; an empty list makes HasWashed
            /// return false.
            /// </summary>
            public List<int> washAttrs = new List<int>();
        }
    }

    public class CardchipInfo
    {
        public class data
        {
            public int chipId;
            public int count;
        }
    }

    public class EquipchipInfo
    {
        public class data
        {
            public int chipId;
            public int count;
        }
    }

    public class RuneInfo
    {
        public class data
        {
            public int runeId;
            public int count;
        }
    }

    /// <summary>
    /// GuardianMgr keys its stored chips by chipId, and for an unknown id it builds one of these
    /// with only chipId set.
    /// </summary>
    public class GuardianChipInfo
    {
        public class data
        {
            public int chipId;
            public int count;
        }
    }

    /// <summary>
    /// Generic pair of an item id and a count, used in the rune synthesis reply and in the
    /// star-lighten request.
    /// </summary>
    public class UniformItem
    {
        public class data
        {
            public int itemID;
            public int count;
        }
    }

    public class GemInfo
    {
        public class data
        {
            public long gemSid;
            public int refId;
            public long equipedCardSid;
        }
    }

    public class LadderArenaInfo
    {
        /// <summary>
        /// Shared by both sides of a LadderArenaReview.
        /// </summary>
        public class playerInfo
        {
            public int serverid;
            public long cid;
            public string name;
            public int teamLevel;
            public string guildName;
            public int gradeProgress;
            public int score;
            public int seasonWin;
            public int legendRank;
            public int totalWin;
            public int borderId;
            public int vipLv;
            public int icon;
            public int winRate;
        }

        public class data
        {
            public int state;
            public int season;
            public int beginTime;
            public int endTime;
        }
    }

    public class LadderArenaReview
    {
        public class data
        {
            public long fightID;
            public int roundAmount;
            public LadderArenaInfo.playerInfo atkPlayerInfo = new LadderArenaInfo.playerInfo();
            public LadderArenaInfo.playerInfo defPlayerInfo = new LadderArenaInfo.playerInfo();
            public List<int> result = new List<int>();
            public int time;
        }
    }
}
