/*
 * Tests for equipment handling in ItemMgr. Each case builds equip records with E and feeds them in
 * as reply packets: List sends a whole list, Update sends one changed piece, and GameTest's Equip
 * sends a single new one. The tests then check the manager's lookups, each card's set counts and
 * bonuses, the set-bonus callback, auto-matching requests, sorting, and refine and donate counts.
 * The card and equip sIds refer only to what each test creates on top of the managers GameTest
 * empties.
 */
using System.Collections.Generic;
using c2g;
using CrystalNetClient;
using Xunit;

public class EquipTests : GameTest
{
    /// <summary>
    /// Shortcut to the shared manager singleton, whose lists GameTest empties before each test.
    /// </summary>
    ItemMgr items = ItemMgr.Instance;

    /// <summary>
    /// Builds one equip record. The defaults of card sId 0 and cell 0 describe an unworn piece,
    /// which is how the Update calls below take pieces off.
    /// </summary>
    static core.EquipInfo.data E(long _sid, int _refId, long _cardSid = 0, int _cell = 0, int _enhance = 0, int _refine = 0)
    {
        return new core.EquipInfo.data { sId = _sid, refId = _refId, equipCardId = _cardSid, cellIndex = _cell, enhanceLevel = _enhance, refineLevel = _refine };
    }

    /// <summary>
    /// Sends the given records as one full equip-list reply. The first test shows that this
    /// replaces earlier entries: equip 9, added before it, is gone afterwards.
    /// </summary>
    static void List(params core.EquipInfo.data[] _equips)
    {
        S_EquipList.data reply = new S_EquipList.data();
        reply.lst.AddRange(_equips);
        Reply(8, 69, reply);
    }

    static void Update(core.EquipInfo.data _equip)
    {
        Reply(8, 76, new S_UpdateEquipInfo.data { info = _equip });
    }

    [Fact]
    public void EquipListAddDeleteAndTakedownList()
    {
        CardInfo card = AddCard(1, 1001);
        // Equip 9 is added before the list reply, so the Null assert below shows that the list
        // reply drops it.
        Equip(9, 2005, 0, 0);
        List(E(1, 3001, 1, 1), E(2, 3002, 1, 2), E(3, 2001));
        Assert.Null(items.GetEquipInfo(9));
        Assert.Equal(2, card.suitEquips[1].Count);
        // Lookup by card sId and cell returns the same object as lookup by equip sId.
        Assert.Same(items.GetEquipInfo(2), items.GetEquipInfo(1, 2));
        Equip(4, 2001, 0, 0);
        Reply(8, 75, new S_DelEquip.data { sId = 3 });
        // Equip 3 is deleted, so of the ref 2001 pieces only the later equip 4 remains, giving 1.
        Assert.Equal(1, ItemMgr.GetItemCount(PrizeType.Equip, 2001));
        Reply(8, 81, new S_TakedownEquipList.data { sId = { 1, 2 } });
        Assert.Empty(items.GetHeroEquip(1));
        // The takedown frees 1 and 2. Together with 4, that makes 3 unworn pieces.
        Assert.Equal(3, items.GetAllUnEquipedCount());
        Update(E(1, 3001));
        Update(E(2, 3002));
        Assert.Empty(card.suitEquips[1]);
        Assert.Empty(card.suitAttrs);
    }

    [Fact]
    public void SetCountsFollowMovesAndTakeOffAndNewBonusIsAnnouncedOnce()
    {
        CardInfo one = AddCard(1, 1001);
        CardInfo two = AddCard(2, 1001);
        List<string> seen = new List<string>();
        // Records bonus id, card sId and piece count as text, so the final assert can check which
        // bonuses were announced and how often.
        ItemMgr.onActivitedNewSuitAttr = (attr, card, count) => seen.Add(attr.ID + "@" + card.sId + "x" + count);
        Equip(11, 3001, 1, 1);
        Equip(12, 3002, 1, 2);
        Equip(13, 3003, 1, 3);
        // Moving 13 to card two leaves card one with 2 pieces of set 1 and gives card two 1.
        Update(E(13, 3003, 2, 3));
        Assert.Equal(2, one.suitEquips[1].Count);
        Assert.Single(two.suitEquips[1]);
        // Taking 12 off drops card one to a single piece, and its bonus list empties.
        Update(E(12, 3002));
        Assert.Single(one.suitEquips[1]);
        Assert.Empty(one.suitAttrs);
        Equip(21, 5001, 1, 5);
        // Changing 21's refId in place replaces 5001 with 5002 in set 2 rather than adding a
        // second entry.
        Update(E(21, 5002, 1, 5));
        Assert.Equal(new[] { 5002 }, one.suitEquips[2]);
        // There are only two announcements, one at 2 pieces and one at 3. The move and the
        // take-off announce nothing.
        Assert.Equal(new[] { "1@1x2", "2@1x3" }, seen);
        // The callback is static, so it is reset to keep later tests from adding to this list.
        ItemMgr.onActivitedNewSuitAttr = null;
    }

    [Fact]
    public void AutoMatchingPutsOnStrongerPiecesAndSlot6NeverGetsTheSlot5Pick()
    {
        AddCard(1, 1001);
        List(E(1, 2001), E(2, 3001), E(3, 3002, 1, 2), E(4, 2002), E(5, 2003), E(6, 2004, 1, 4), E(7, 2004), E(10, 2005), E(11, 5001), E(12, 5002));
        // Auto matching sends one put-on request per chosen piece. The asserts expect pieces 2, 5,
        // 12 and 11 in that order, each for card 1, with group 8 and id 0x47, the same pair
        // Send_PutonEquip uses.
        items.AutoMatchingEquip(1);
        Assert.Equal(new long[] { 2, 5, 12, 11 }, Session.session.sent.ConvertAll(p => (long)p.values[0]));
        Assert.All(Session.session.sent, p => Assert.Equal(new object[] { 8, 0x47, 1L }, new object[] { p.group, p.id, p.values[1] }));
    }

    [Fact]
    public void SortedEquipListGroupsThisCardsSetFateOtherCardsAndRestByPower()
    {
        CardInfo card = AddCard(1, 1001);
        AddCard(2, 1001);
        List(E(1, 3001, 1, 1), E(2, 5002, 1, 5), E(3, 3002), E(4, 5001), E(5, 2001), E(6, 2005, 2, 5), E(7, 2004), E(8, 2003, 0, 0, 10), E(9, 2002, 0, 0, 5));
        List<EquipInfo> sorted = ItemMgr.GetSortedEquipList(card, ItemMgr.GetEquipList(null, null));
        // Expected order: card 1's worn 2 then 1, then 3, 4, 5, then 6 (worn by card 2), then 9,
        // 8, 7.
        Assert.Equal(new long[] { 2, 1, 3, 4, 5, 6, 9, 8, 7 }, sorted.ConvertAll(e => e.sId));
    }

    [Fact]
    public void RefineCountCoversTheNormalTeamAndDonateAndConsumeSkipWornPieces()
    {
        CardInfo one = AddCard(1, 1001);
        CardInfo two = AddCard(2, 1001);
        AddCard(3, 1001);
        // Card one joins the normal team's battle list next to a null entry, and card two joins
        // its reserve. Card three is in no team.
        CardTeamMgr.Instance.normalTeam.recordBattle.AddRange(new[] { one, null });
        CardTeamMgr.Instance.normalTeam.recordReserve.Add(two);
        core.EquipInfo.data washed = E(8, 2005);
        washed.washAttrs.Add(1);
        List(E(1, 2001, 1, 1, 0, 1), E(2, 2002, 1, 2), E(3, 2003, 2, 3, 0, 2), E(4, 2004, 3, 4, 0, 1), E(5, 2001), E(6, 2001), E(7, 2005, 0, 0, 1), washed);
        Assert.Equal(2, items.GetRefineCnt());
        // There is a single donate entry, ref 2001 with count 2, which matches the unworn 5 and 6.
        // The enhanced 7 and the washed 8 do not appear.
        RewardStruct donate = Assert.Single(items.GetDonateEquipList());
        Assert.Equal(new[] { 2001, 2 }, new[] { donate.ItemID, donate.count });
        Assert.Equal(1, ItemMgr.GetConsumeCount(PrizeType.Equip, 2001, 5));
    }
}
