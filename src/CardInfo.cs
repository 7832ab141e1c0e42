using System;
using System.Collections.Generic;

public class CardInfo
{
    public const int passiveCount = 3;

    public long sId;
    public RefCard cardData;
    public int exp;
    public int level;
    public int quality;
    public int leaderSkillLv;
    public int activeSkillLv;
    /// <summary>
    /// Levels of the passive slots as the server sent them; 0 is a slot not learned yet.
    /// </summary>
    public int[] passiveSkillRealLv = new int[passiveCount];
    /// <summary>
    /// Ids of the learned passive skills, worked out by RefreshPassive.
    /// </summary>
    public List<int> passiveSkills = new List<int>();
    public Dictionary<int, CardBreakInfo> cardBreakInfos = new Dictionary<int, CardBreakInfo>();
    public int breakOrder;
    public int redStage;
    public int redLevel;
    /// <summary>
    /// Rune in each slot; 0 is an empty slot.
    /// </summary>
    public List<int> equipRuneId = new List<int>();
    /// <summary>
    /// Every rune slot is filled, so the card can rise in quality with its runes.
    /// </summary>
    public bool runeFull;
    /// <summary>
    /// Ref ids of the set pieces the card wears, by set id.
    /// </summary>
    public Dictionary<int, List<int>> suitEquips = new Dictionary<int, List<int>>();
    public List<RefSuitAttribute> suitAttrs = new List<RefSuitAttribute>();

    public void SetData(core.CardInfo.data _data, bool _flag)
    {
        sId = _data.sId;
        cardData = RefCard.GetRef(_data.refId);
        exp = _data.exp;
        level = _data.lvl;
        quality = _data.quality;
        leaderSkillLv = _data.leaderSkillLvl;
        activeSkillLv = _data.activeSkillLvl;
        for (int i = 0; i < passiveCount; i++)
        {
            SetSkillRealLevel(i, i < _data.passiveSkillLvls.Count ? _data.passiveSkillLvls[i] : 0);
        }
        RefreshPassive();
        equipRuneId = _data.runeIds;
        RefreshRune();
    }

    public void SetSkillRealLevel(int _index, int _level)
    {
        passiveSkillRealLv[_index] = _level;
    }

    public void RefreshPassive()
    {
        passiveSkills.Clear();
        for (int i = 0; i < passiveCount && i < cardData.PassiveSkill.Count; i++)
        {
            if (passiveSkillRealLv[i] > 0)
                passiveSkills.Add(cardData.PassiveSkill[i]);
        }
    }

    public void RefreshRune()
    {
        runeFull = equipRuneId.Count > 0 && !equipRuneId.Contains(0);
    }

    public void SetRedUpData(int _stage, int _level)
    {
        redStage = _stage;
        redLevel = _level;
    }

    /// <summary>
    /// True when some empty cell from 1 to 6 has an unworn piece of its type in the bag.
    /// </summary>
    public bool IsCanWearEquipment()
    {
        for (int i = 1; i < 7; i++)
        {
            if (ItemMgr.Instance.GetEquipInfo(sId, i) == null && ItemMgr.Instance.GetUnequipedEquipsByType(ItemMgr.CellIndexToEquipType(i)).Count > 0)
                return true;
        }
        return false;
    }

    public void AddCardSuitEquip(int _suitId, int _refId)
    {
        List<int> pieces = null;
        if (!suitEquips.TryGetValue(_suitId, out pieces))
        {
            pieces = new List<int>();
            suitEquips.Add(_suitId, pieces);
        }
        pieces.Add(_refId);
    }

    public void RemoveCardSuitEquip(int _suitId, int _refId)
    {
        List<int> pieces = null;
        if (suitEquips.TryGetValue(_suitId, out pieces))
            pieces.Remove(_refId);
    }

    public void ReplaceCardSuitEquip(int _suitId, int _oldRefId, int _newRefId)
    {
        List<int> pieces = null;
        if (suitEquips.TryGetValue(_suitId, out pieces) && pieces.Remove(_oldRefId))
            pieces.Add(_newRefId);
    }

    /// <summary>
    /// Works out the set bonuses the worn pieces reach and announces each one not reached before.
    /// </summary>
    public void RefreshSuitAttrs()
    {
        List<RefSuitAttribute> reached = new List<RefSuitAttribute>();
        foreach (RefSuitAttribute attr in RefSuitAttribute.suitAttrs.Values)
        {
            List<int> pieces = null;
            if (!suitEquips.TryGetValue(attr.SuitID, out pieces) || pieces.Count < attr.Count)
                continue;
            reached.Add(attr);
            if (!suitAttrs.Contains(attr) && ItemMgr.onActivitedNewSuitAttr != null)
                ItemMgr.onActivitedNewSuitAttr(attr, this, pieces.Count);
        }
        suitAttrs = reached;
    }

    /// <summary>
    /// Cheapest material first: lower quality, then lower level, then less exp.
    /// </summary>
    public static int CompareSpendCard(CardInfo _card1, CardInfo _card2)
    {
        int ret = _card1.quality.CompareTo(_card2.quality);
        if (ret == 0)
            ret = _card1.level.CompareTo(_card2.level);
        if (ret == 0)
            ret = _card1.exp.CompareTo(_card2.exp);
        return ret;
    }

    /// <summary>
    /// True for a card that must not be spent: the starting card or one in the normal team.
    /// </summary>
    public static bool PredicateCard(CardInfo _card)
    {
        CardTeam team = CardTeamMgr.Instance.normalTeam;
        Predicate<CardInfo> same = c => c != null && c.sId == _card.sId;
        return _card.sId == PlayerInforMgr.Instance.playerInfo.initCardSid || team.recordBattle.Exists(same) || team.recordReserve.Exists(same);
    }
}
