/*
 * Checks CardListMgr end to end. Each test feeds server replies by group and id, then reads the
 * manager's cards, the packets it sent, window messages counted by type, and console text. Card
 * traffic uses group 3, star-lang uses 24 and red upgrades use 34. A failed result code must print
 * its name and leave stored state unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using c2g;
using CrystalNetClient;
using core.ProtoEnum;
using Xunit;

public class CardTests : GameTest
{
    /// <summary>
    /// These are the result codes placed in the replies' res fields.
    /// </summary>
    const GeneralErrorResult Ok = GeneralErrorResult.GENERAL_SUCCESS;
    const GeneralErrorResult Failed = GeneralErrorResult.GENERAL_FAILED;

    CardListMgr cards = CardListMgr.Instance;

    /// <summary>
    /// Returns the console text written since the last call and clears it, so each assertion sees
    /// only what the replies in between printed. A bare call discards earlier output.
    /// </summary>
    string Shown()
    {
        string text = console.ToString();
        console.GetStringBuilder().Clear();
        return text;
    }

    /// <summary>
    /// Id 55 builds a first-break reply that carries an order. Any other id builds a
    /// reforge-complete reply (57), which has no order. Both target card sid 1.
    /// </summary>
    static void Break(int _id, GeneralErrorResult _res, int _bId, int _attr, int _order)
    {
        core.CardBreakInfo.data info = new core.CardBreakInfo.data { cardSid = 1, bId = _bId, attrId = _attr };
        if (_id == 55)
            Reply(3, 55, new S_CardBreak.data { res = _res, cardBreakInfo = info, order = _order });
        else
            Reply(3, 57, new S_CardReBreakComplete.data { res = _res, cardBreakInfo = info });
    }

    [Fact]
    public void CardListRepliesKeepOneEntryPerSidAskForTeamAndAnnounceCount()
    {
        // Card 9 exists before the list arrives, so its absence afterwards shows that the list
        // reply replaces the whole list.
        AddCard(9, 1001);
        S_CardList.data list = new S_CardList.data { success = true };
        // Sid 1 appears twice. Its later entry (ref 1002) wins but keeps sid 1 in first place.
        list.cards.AddRange(new[] { Card(1, 1001), Card(2, 1001), Card(1, 1002) });
        Reply(3, 1, list);
        Assert.Equal(new long[] { 1, 2 }, cards.cardList.Select(c => c.sId));
        Assert.Equal(1002, cards.GetPlayerCardInfo(1).cardData.ID);
        // After the list, the manager sends a group 4, id 1 request with the single value 0.
        Assert.Equal(new object[] { 4, 1, 0 }, new object[] { LastSent().group, LastSent().id }.Concat(LastSent().values));
        Assert.Equal(2, Messages(WinMsgType.CardListCountChanged).Count);

        core.CardInfo.data info = Card(2, 1002);
        info.lvl = 5;
        Reply(3, 2, new S_CardInfo.data { card = info });
        AddCard(3, 1001);
        AddCard(3, 1002);
        Assert.Equal(5, cards.GetPlayerCardInfo(2).level);
        Assert.Equal(new long[] { 1, 2, 3 }, cards.cardList.Select(c => c.sId));
        // Four count messages: two from before, plus one for each AddCard of sid 3, even the
        // second, which still leaves a single entry. The card info reply adds none.
        Assert.Equal(4, Messages(WinMsgType.CardListCountChanged).Count);

        // The failed delete keeps sid 1. Only the successful delete of sid 2 removes a card and
        // announces, making five messages.
        Reply(3, 3, new S_DelCard.data { success = false, sId = 1 });
        Reply(3, 3, new S_DelCard.data { success = true, sId = 2 });
        Assert.Equal(new long[] { 1, 3 }, cards.cardList.Select(c => c.sId));
        Assert.Equal(5, Messages(WinMsgType.CardListCountChanged).Count);
    }

    [Fact]
    public void GrowthRepliesUpdateTheirCardAndIgnoreUnknownSids()
    {
        CardInfo card = AddCard(1, 1001);
        Reply(3, 11, new S_CardExpChange.data { sId = 1, exp = 50 });
        Reply(3, 12, new S_CardLevelChange.data { sId = 1, lvl = 7 });
        Reply(3, 16, new S_UpgradeCardActiveSkillLvl.data { res = Ok, sId = 1, activeSkillLvl = 3 });
        // A leader level of 0 in the reply is expected to be stored as 1.
        Reply(3, 19, new S_UpgradeCardLeaderSkillLvl.data { res = Ok, sId = 1, leaderSkillLvl = 0 });
        Reply(34, 2, new S_RedUpgrade_UpdateLevel.data { cardSid = 1, cardStage = 2, cardLevel = 4 });
        Assert.Equal(new[] { 50, 7, 3, 1, 2, 4 }, new[] { card.exp, card.level, card.activeSkillLv, card.leaderSkillLv, card.redStage, card.redLevel });

        // Every reply from here names sid 2, which has no card. None may add a card or change sid
        // 1's values.
        Reply(3, 11, new S_CardExpChange.data { sId = 2, exp = 1 });
        Reply(3, 12, new S_CardLevelChange.data { sId = 2, lvl = 1 });
        Reply(3, 16, new S_UpgradeCardActiveSkillLvl.data { res = Ok, sId = 2, activeSkillLvl = 9 });
        Reply(3, 19, new S_UpgradeCardLeaderSkillLvl.data { res = Ok, sId = 2, leaderSkillLvl = 9 });
        Reply(3, 20, new S_UpgradeCardPassiveSkillLvl.data { res = Ok, sId = 2 });
        Reply(34, 2, new S_RedUpgrade_UpdateLevel.data { cardSid = 2, cardStage = 9 });
        Assert.Single(cards.cardList);
        Assert.Equal(new[] { 50, 7, 3, 1, 2, 4 }, new[] { card.exp, card.level, card.activeSkillLv, card.leaderSkillLv, card.redStage, card.redLevel });
    }

    [Fact]
    public void PassiveResultStopsAtPassiveCountAndRecomputesLearnedSkills()
    {
        core.CardInfo.data data = Card(1, 1001);
        // The card starts with three passive levels, which sets its passive count.
        data.passiveSkillLvls.AddRange(new[] { 1, 1, 0 });
        Reply(3, 4, new S_AddCard.data { card = data });
        S_UpgradeCardPassiveSkillLvl.data reply = new S_UpgradeCardPassiveSkillLvl.data { res = Ok, sId = 1 };
        // The reply carries four levels, and only the first three are kept: 2, 0, 1.
        reply.passiveSkillLvls.AddRange(new[] { 2, 0, 1, 5 });
        Reply(3, 20, reply);
        CardInfo card = cards.GetPlayerCardInfo(1);
        Assert.Equal(new[] { 2, 0, 1 }, card.passiveSkillRealLv);
        // Learned skills are the positions with a nonzero level, 0 and 2, so two skills are
        // expected.
        Assert.Equal(new[] { 301, 303 }, card.passiveSkills);
    }

    [Fact]
    public void FailedSkillResultsShowNoticeAndChangeNothing()
    {
        CardInfo card = AddCard(1, 1001);
        Shown();
        Reply(3, 16, new S_UpgradeCardActiveSkillLvl.data { res = Failed, sId = 1, activeSkillLvl = 5 });
        Assert.Contains("GENERAL_FAILED", Shown());
        Reply(3, 19, new S_UpgradeCardLeaderSkillLvl.data { res = Failed, sId = 1, leaderSkillLvl = 5 });
        Assert.Contains("GENERAL_FAILED", Shown());
        S_UpgradeCardPassiveSkillLvl.data passive = new S_UpgradeCardPassiveSkillLvl.data { res = Failed, sId = 1 };
        passive.passiveSkillLvls.AddRange(new[] { 5, 5, 5 });
        Reply(3, 20, passive);
        // A failed passive reply prints PassiveUpgradeFail instead of the result code name.
        Assert.Contains("PassiveUpgradeFail", Shown());
        Assert.Equal(new[] { 0, 0 }, new[] { card.activeSkillLv, card.leaderSkillLv });
        Assert.Equal(new[] { 0, 0, 0 }, card.passiveSkillRealLv);
        Assert.Empty(card.passiveSkills);
    }

    [Fact]
    public void BreakStoresSlotByBidAndOrderReforgeReplacesItFailuresAreShown()
    {
        CardInfo card = AddCard(1, 1001);
        // Trace: slot 1 gets attr 10 (order 2), slot 2 gets 20 (order 3), then slot 1 is replaced
        // by 11 (order 4), and the reforge sets slot 2 to 21. The result is slots 1 and 2 with
        // attrs 11 and 21.
        Break(55, Ok, 1, 10, 2);
        Break(55, Ok, 2, 20, 3);
        Break(55, Ok, 1, 11, 4);
        Break(57, Ok, 2, 21, 0);
        Assert.Equal(new[] { 1, 2 }, card.cardBreakInfos.Keys.OrderBy(k => k));
        Assert.Equal(new[] { 11, 21 }, new[] { card.cardBreakInfos[1].attrId, card.cardBreakInfos[2].attrId });
        // Reforge replies carry no order, so breakOrder keeps the 4 from the third break.
        Assert.Equal(4, card.breakOrder);

        Shown();
        Break(55, Failed, 3, 30, 9);
        Assert.Contains("GENERAL_FAILED", Shown());
        Break(57, Failed, 1, 31, 0);
        Assert.Contains("GENERAL_FAILED", Shown());
        Reply(3, 56, new S_CardReBreak.data { res = Failed });
        Assert.Contains("GENERAL_FAILED", Shown());
        Reply(3, 58, new S_CardReBreakEx.data { res = Failed });
        Assert.Contains("GENERAL_FAILED", Shown());
        // None of the four failures may add slot 3, change slot 1's attr or move breakOrder.
        Assert.Equal(2, card.cardBreakInfos.Count);
        Assert.Equal(11, card.cardBreakInfos[1].attrId);
        Assert.Equal(4, card.breakOrder);
    }

    [Fact]
    public void InheritFreeTimesKeptOnFailureAndStarLangFailuresShown()
    {
        Reply(3, 37, new S_CardInheritFreeTimes.data { res = Ok, freeTimes = 3 });
        // A failed reply's freeTimes of 0 is ignored, and the count stays 3.
        Reply(3, 37, new S_CardInheritFreeTimes.data { res = Failed, freeTimes = 0 });
        Assert.Equal(3, cards.inheritFreeTimes);

        Reply(24, 10, new S_StarLangLighten.data { result = StarLengResult.SL_SUCCESS });
        Reply(24, 11, new S_StarLangUpgrade.data { result = StarLengResult.SL_SUCCESS });
        // Successful star-lang results print nothing at all.
        Assert.Equal("", Shown());
        Reply(24, 10, new S_StarLangLighten.data { result = StarLengResult.SL_FAILED });
        Assert.Contains("SL_FAILED", Shown());
        Reply(24, 11, new S_StarLangUpgrade.data { result = StarLengResult.SL_FAILED });
        Assert.Contains("SL_FAILED", Shown());
    }

    [Fact]
    public void LegendCheckAndCountsAndListsByRefId()
    {
        AddCard(1, 1002);
        // A single card of ref 1002 does not pass the check; it passes after a 1001 card and a
        // second 1002 card are added.
        Assert.False(cards.CheckHasLegend());
        AddCard(2, 1001);
        AddCard(3, 1002);
        Assert.True(cards.CheckHasLegend());
        Assert.Equal(2, cards.GetCardCount(1002));
        // Cards of one ref are listed in list order: sids 1 and 3.
        Assert.Equal(new long[] { 1, 3 }, cards.GetRefIDList(1002).Select(c => c.sId));
    }

    [Fact]
    public void SpendListLeavesOutStartAndTeamCardsCheapestFirst()
    {
        // Each row is sid, quality, level and exp, and all cards share ref 1002.
        int[][] stats = { new[] { 1, 1, 0, 0 }, new[] { 2, 0, 0, 0 }, new[] { 3, 0, 0, 0 }, new[] { 4, 1, 2, 9 }, new[] { 5, 0, 9, 0 }, new[] { 6, 1, 2, 3 }, new[] { 7, 1, 1, 50 } };
        foreach (int[] s in stats)
        {
            core.CardInfo.data data = Card(s[0], 1002);
            data.quality = s[1];
            data.lvl = s[2];
            data.exp = s[3];
            Reply(3, 4, new S_AddCard.data { card = data });
        }
        // Sid 1 is the start card, sid 2 is in battle and sid 3 is in reserve. The null reserve
        // slot must be passed over.
        PlayerInforMgr.Instance.playerInfo.initCardSid = 1;
        CardTeamMgr.Instance.normalTeam.recordBattle.Add(cards.GetPlayerCardInfo(2));
        CardTeamMgr.Instance.normalTeam.recordReserve.AddRange(new[] { null, cards.GetPlayerCardInfo(3) });
        List<CardInfo> list = CardListMgr.GetCardList(CardInfo.PredicateCard, CardInfo.CompareSpendCard);
        // The order is by quality, then level, then exp. Sid 5 has quality 0, sid 7 has level 1,
        // and sids 6 and 4 tie at level 2, with 6 having less exp (3 vs 9).
        Assert.Equal(new long[] { 5, 7, 6, 4 }, list.Select(c => c.sId));
    }

    [Fact]
    public void CountViewIsGreenUpToLimitAndRedOver()
    {
        cards.limitCardNum = 2;
        AddCard(1, 1001);
        AddCard(2, 1001);
        // Only the count is colored, in the color + text + "[-]" form: green at the limit, red
        // once it is exceeded.
        Assert.Equal("[00FF00]2[-]/2", cards.CardCountView());
        AddCard(3, 1001);
        Assert.Equal("[FF0000]3[-]/2", cards.CardCountView());
    }

    [Fact]
    public void CanWearEquipOnlyWhenAnEmptyCellHasAnUnwornPieceOfItsType()
    {
        AddCard(1, 1001);
        Equip(10, 2001, 1, 1);
        Equip(11, 2001, 0, 0);
        Equip(12, 2002, 2, 2);
        Assert.False(cards.CheckHasCardCanWearEquip());
        Equip(13, 2002, 0, 0);
        // Only adding piece 13 of ref 2002, with zeros in its last two arguments, makes the check
        // pass.
        Assert.True(cards.CheckHasCardCanWearEquip());
    }

    [Fact]
    public void InitCardAndStaticAddCard()
    {
        AddCard(4, 1001);
        CardInfo start = AddCard(5, 1001);
        // The start card is chosen by sid, here the second of two cards.
        PlayerInforMgr.Instance.playerInfo.initCardSid = 5;
        Assert.Same(start, cards.GetInitCard());

        List<CardInfo> list = new List<CardInfo>();
        // A null entry or sid 0 gives null yet still leaves a null in the list, so the list ends
        // as two nulls and then the card.
        Assert.Null(CardListMgr.AddCard(list, null));
        Assert.Null(CardListMgr.AddCard(list, Card(0, 1001)));
        CardInfo added = CardListMgr.AddCard(list, Card(7, 1002));
        Assert.Equal(new CardInfo[] { null, null, added }, list);
        Assert.Equal(new long[] { 7, 1002 }, new long[] { added.sId, added.cardData.ID });
        // The static overload leaves the manager's own list untouched at two cards.
        Assert.Equal(2, cards.cardList.Count);
    }

    [Fact]
    public void EachSendReachesServerWithGroupIdAndValues()
    {
        CardListMgr m = cards;
        List<long> a = new List<long> { 2 };
        List<long> b = new List<long> { 3 };
        List<core.UniformItem.data> items = new List<core.UniformItem.data>();
        // Each call runs one send and names the group, id and values expected in the packet.
        Sends(() => m.Send_RequireCardList(), 3, 1);
        Sends(() => m.Send_GetCardInfo(5), 3, 2, 5L);
        // Delete sends the sid as an int, whereas the other requests send it as a long (5L).
        Sends(() => m.Send_DeleteCard(5), 3, 3, 5);
        // Skill request ids match their reply ids: 0x10, 0x13 and 0x14 are 16, 19 and 20.
        Sends(() => m.Send_UpgradeCardActiveSkill(5), 3, 0x10, 5L);
        Sends(() => m.Send_CardRankUp(5, a, 9), 3, 0x11, 5L, a, 9);
        Sends(() => m.Send_CardStarLevelUp(5, a), 3, 0x12, 5L, a);
        Sends(() => m.Send_UpgradeLeaderSkill(5), 3, 0x13, 5L);
        Sends(() => m.Send_UpgradePassiveSkill(5, 2), 3, 0x14, 5L, 2);
        Sends(() => m.Send_CardAwake(5), 3, 0x16, 5L);
        Sends(() => m.Send_CardInherit(5, 6, a, b), 3, 0x24, 5L, 6L, a, b);
        Sends(() => m.Send_C0337_CardBreak(5, a, b), 3, 0x37, 5L, a, b);
        Sends(() => m.Send_C0338_CardReBreak(5, 1, true, false), 3, 0x38, 5L, 1, true, false);
        Sends(() => m.Send_C0339_CardReBreakComplete(5, 1), 3, 0x39, 5L, 1);
        // ReBreakEx takes two arguments but sends a third value, false.
        Sends(() => m.Send_C033a_CardReBreakEx(5, 1, 2), 3, 0x3a, 5L, 1, 2, false);
        // Star-lang requests go to group 0x18, the 24 their replies use.
        Sends(() => m.Send_C180a_StarLangLighten(5, a, items, b), 0x18, 0x0a, 5L, a, items, b);
        Sends(() => m.Send_C180b_StarLangUpgrade(5, 1, 3), 0x18, 0x0b, 5L, 1, 3);
    }
}
