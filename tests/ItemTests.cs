/*
 * Tests for ItemMgr's items, chips, runes, signets and gems. Each case feeds reply packets through
 * Reply and then checks the manager's lists and counts, the window messages logged by GameTest,
 * the console text, or the packets left in Session.session.sent. The last test runs each request
 * method through Sends, which fixes the group, id and exact value types of every outgoing packet.
 * Rune, Gem and Fail are shorthands for building replies.
 */
using System;
using System.Collections.Generic;
using c2g;
using core;
using CrystalNetClient;
using Xunit;

public class ItemTests : GameTest
{
    /// <summary>
    /// Set as res to take the failure branches. Replies that leave res unset take the other branch.
    /// </summary>
    const core.ProtoEnum.GeneralErrorResult Fail = core.ProtoEnum.GeneralErrorResult.GENERAL_FAILED;
    ItemMgr items = ItemMgr.Instance;

    static RuneInfo.data Rune(int _id, int _count)
    {
        return new RuneInfo.data { runeId = _id, count = _count };
    }

    static core.GemInfo.data Gem(long _sid, long _cardSid)
    {
        return new core.GemInfo.data { gemSid = _sid, refId = 1, equipedCardSid = _cardSid };
    }

    [Fact]
    public void ItemListIsASnapshotWithout37AndDeleteClampsAndDrops()
    {
        // Item 98 is added before the list reply and is gone after it, so the list replaces the
        // items rather than merging.
        Reply(8, 2, new S_AddItem.data { itemId = 98, count = 1 });
        Reply(8, 1, new S_ItemList.data { list = { new core.ItemInfo.data { itemId = 93, count = 5 }, new core.ItemInfo.data { itemId = 37, count = 1 } } });
        Assert.Equal(0, ItemMgr.GetItemCount(PrizeType.Item, 98));
        // Item 37 from the list does not appear in GetItemList.
        Assert.Equal(new[] { 93 }, items.GetItemList().ConvertAll(r => r.ItemID));
        Reply(8, 2, new S_AddItem.data { itemId = 93, count = 3 });
        Reply(8, 3, new S_DelItem.data { itemId = 93, count = 2 });
        // 5 + 3 - 2 = 6.
        Assert.Equal(6, ItemMgr.GetItemCount(PrizeType.Item, 93));
        // Deleting 20 from 6 removes the entry rather than leaving a negative count.
        Reply(8, 3, new S_DelItem.data { itemId = 93, count = 20 });
        Assert.False(items.itemList.ContainsKey(93));
    }

    [Fact]
    public void SellGivesPriceTimesCountInGoldOrShowsFailure()
    {
        // The successful sale of 3 logs one GetReward message with 150 gold, which is 50 each. The
        // failed sale only prints SellFail.
        Reply(8, 4, new S_SellItem.data { itemId = 93, count = 3 });
        Reply(8, 4, new S_SellItem.data { res = Fail, itemId = 93, count = 3 });
        RewardStruct gold = Assert.Single((List<RewardStruct>)Assert.Single(Messages(WinMsgType.GetReward))[0]);
        Assert.Equal(PrizeType.Gold, gold.ItemType);
        Assert.Equal(150, gold.count);
        Assert.Contains("SellFail", console.ToString());
    }

    [Fact]
    public void NewItemFlagIsSetOncePerPlayer()
    {
        // The new-item flag is kept per player id. After SetItemCheck under 7101, a further add is
        // not new and the red flag stays off, but under 7102 the same item is new again.
        PlayerInforMgr.Instance.playerInfo.id = 7101;
        Reply(8, 2, new S_AddItem.data { itemId = 93, count = 1 });
        Assert.True(items.CheckItemIsNew(93) && ActivityMgr.Instance.redFlag);
        items.SetItemCheck(93);
        Reply(8, 2, new S_AddItem.data { itemId = 93, count = 1 });
        Assert.False(items.CheckItemIsNew(93) || ActivityMgr.Instance.redFlag);
        PlayerInforMgr.Instance.playerInfo.id = 7102;
        Reply(8, 2, new S_AddItem.data { itemId = 93, count = 1 });
        Assert.True(items.CheckItemIsNew(93));
    }

    [Fact]
    public void CountsByPrizeTypeAndUniversalChipsOfTheStarMakeUpTheCount()
    {
        PlayerInforMgr.Instance.playerInfo.money = 500;
        Reply(8, 49, new S_CardchipList.data { list = { new CardchipInfo.data { chipId = 1001, count = 20 } } });
        Reply(8, 2, new S_AddItem.data { itemId = 202, count = 10 });
        Assert.Equal(20, ItemMgr.GetItemCount(PrizeType.Cardchip, 1001));
        // 20 of chip 1001 plus the 10 of item 202 reach 30 when the last argument is 4, but not
        // when it is 3.
        Assert.True(ItemMgr.CheckItemCount(PrizeType.Cardchip, 30, 1001, true, 4));
        Assert.False(ItemMgr.CheckItemCount(PrizeType.Cardchip, 30, 1001, true, 3));
        Assert.True(ItemMgr.CheckItemCount(PrizeType.Gold, 500, 0));
        Assert.False(ItemMgr.CheckItemCount(PrizeType.Gold, 501, 0));
        // Each of the two failing checks logs one PopupItemNotEnough.
        Assert.Equal(2, Messages(WinMsgType.PopupItemNotEnough).Count);
    }

    [Fact]
    public void UseItemIsBlockedOnlyAboveTheActivityCap()
    {
        // With activity at 939, using 3 of item 98 sends nothing and logs PopupItemOutLimit, while
        // using 2 of 98 and then 1 of 103 both go out.
        PlayerInforMgr.Instance.playerInfo.activity = 939;
        items.Send_UseItem(98, 3);
        Assert.Empty(Session.session.sent);
        Assert.Equal(new object[] { PrizeType.Activity, 98, 3 }, Assert.Single(Messages(WinMsgType.PopupItemOutLimit)));
        items.Send_UseItem(98, 2);
        items.Send_UseItem(103, 1);
        Assert.Equal(2, Session.session.sent.Count);
    }

    [Fact]
    public void ChipListsAddDeleteAndMergeCheck()
    {
        Reply(8, 49, new S_CardchipList.data { list = { new CardchipInfo.data { chipId = 1001, count = 20 } } });
        Reply(8, 17, new S_EquipchipList.data { list = { new EquipchipInfo.data { chipId = 2001, count = 5 } } });
        // With 20 card chips and 5 equip chips nothing can merge. After adding 10 and 5, both
        // kinds can merge, giving 2.
        Assert.Equal(0, items.GetBagCanMerge());
        Reply(8, 50, new S_AddCardchip.data { chipId = 1001, count = 10 });
        Reply(8, 18, new S_AddEquipchip.data { chipId = 2001, count = 5 });
        Assert.Equal(2, items.GetBagCanMerge());
        // Deleting 30 of 30 removes chip 1001. 10 - 4 leaves 6 equip chips, and nothing can merge.
        Reply(8, 51, new S_DelCardchip.data { chipId = 1001, count = 30 });
        Reply(8, 19, new S_DelEquipchip.data { chipId = 2001, count = 4 });
        Assert.Equal(0, items.GetBagCanMerge());
        Assert.False(items.cardchipList.ContainsKey(1001));
        Assert.Equal(6, ItemMgr.GetItemCount(PrizeType.Equipchip, 2001));
    }

    [Fact]
    public void SynthesisFailuresAreShown()
    {
        Reply(8, 52, new S_SynthesisCard.data());
        Reply(8, 52, new S_SynthesisCard.data { res = Fail });
        Reply(8, 70, new S_SynthesisEquip.data { res = Fail });
        // The successful card synthesis prints nothing, and each failure prints its result name on
        // a line. \r is stripped so the check does not depend on the newline style.
        Assert.Equal("GENERAL_FAILED\nGENERAL_FAILED\n", console.ToString().Replace("\r", ""));
    }

    [Fact]
    public void RuneListAddDeleteAndSynthesisFailureOverwritesKnownRunesOnly()
    {
        Reply(8, 97, new S_RuneList.data { lst = { Rune(4003, 1), Rune(4002, 1), Rune(4101, 5), Rune(4001, 2) } });
        // GetRuneList keeps the reply order 4003, 4002, 4001, and 4101 goes only to the chip list.
        // The can-merge list is 4001 then 4002.
        Assert.Equal(new[] { 4003, 4002, 4001 }, items.GetRuneList().ConvertAll(r => r.ItemID));
        Assert.Equal(new[] { 4101 }, items.GetRuneChipList().ConvertAll(r => r.ItemID));
        Assert.Equal(new[] { 4001, 4002 }, items.GetCanMergeRuneList().ConvertAll(r => r.ItemID));
        // Deleting 5 from a count of 2 drops the entry.
        Reply(8, 102, new S_DelRune.data { runeId = 4001, count = 5 });
        Assert.False(items.runeList.ContainsKey(4001));
        Reply(8, 101, new S_AddRune.data { runeId = 4001, count = 1 });
        // The lists pair up by position: 4101 loses 2 (5 to 3) and 4002 loses 1 (1 to 0).
        Reply(8, 103, new S_DelRuneList.data { runeIds = { 4101, 4002 }, countList = { 2, 1 } });
        Assert.Equal(1, ItemMgr.GetItemCount(PrizeType.Rune, 4001));
        Assert.Equal(3, items.GetRuneCount(4101));
        // On failure the reply's counts overwrite 4101 to 9, while the already removed 4002 is not
        // added back.
        Reply(8, 98, new S_SynthesisRune.data { res = Fail, currMaterial = { new UniformItem.data { itemID = 4101, count = 9 }, new UniformItem.data { itemID = 4002, count = 4 } } });
        Assert.Equal(9, items.GetRuneCount(4101));
        Assert.False(items.runeList.ContainsKey(4002));
        Assert.Contains("GENERAL_FAILED", console.ToString());
    }

    [Fact]
    public void CanMergeRuneEnoughUsesLowerLevelsAndChecksGold()
    {
        // With one 4001 and three 4101, merging one 4002 passes at 200 gold but not at 199, and
        // fails again once one 4101 is deleted.
        PlayerInforMgr.Instance.playerInfo.money = 199;
        Reply(8, 97, new S_RuneList.data { lst = { Rune(4001, 1), Rune(4101, 3) } });
        Assert.False(items.CanMergeRuneEnough(4002, 1));
        PlayerInforMgr.Instance.playerInfo.money = 200;
        Assert.True(items.CanMergeRuneEnough(4002, 1));
        Reply(8, 102, new S_DelRune.data { runeId = 4101, count = 1 });
        Assert.False(items.CanMergeRuneEnough(4002, 1));
    }

    [Fact]
    public void HeroCanTakeARuneOnlyInAnEmptySlotWithTheRuneAndTheLevel()
    {
        CardInfo card = AddCard(1, 1002);
        // Six slots with the last one empty (0). The check becomes true only once the card has
        // both rune 4002 in the bag and level 10, and turns false again when all slots are filled.
        Reply(8, 104, new S_UpdateCardRuneList.data { sId = 1, runeIds = { 4001, 4001, 4001, 4001, 4002, 0 } });
        Assert.False(items.HasRuneToHero(card));
        Reply(8, 101, new S_AddRune.data { runeId = 4002, count = 1 });
        Assert.False(items.HasRuneToHero(card));
        Reply(3, 12, new S_CardLevelChange.data { sId = 1, lvl = 10 });
        Assert.True(items.HasRuneToHero(card));
        Reply(8, 104, new S_UpdateCardRuneList.data { sId = 1, runeIds = { 4001, 4001, 4001, 4001, 4002, 4002 } });
        Assert.True(card.runeFull);
        Assert.False(items.HasRuneToHero(card));
    }

    [Fact]
    public void SignetsComeFromTheTableAndActivationOpensTheUnlockWindow()
    {
        // The first reply marks only signet 2 active among 1, 2 and 3. After a second reply with
        // refid 1, the list holds 1 and 3, with 1 active.
        Reply(22, 1, new S_GetSignetInfo.data { signetRefid = { 2 } });
        Assert.Equal(new[] { "1False", "2True", "3False" }, items.signetList.ConvertAll(s => s.refId + "" + s.isActive));
        Reply(22, 1, new S_GetSignetInfo.data { signetRefid = { 1 } });
        Assert.Equal(new[] { 1, 3 }, items.signetList.ConvertAll(s => s.refId));
        Assert.True(items.GetSignetInfo(1).isActive);
        Reply(22, 5, new S_ActiveSignet.data { signetRefid = 3 });
        Assert.Equal(new object[] { "UnlockTipWindow", 3 }, Assert.Single(Messages(WinMsgType.OpenWindow)));
    }

    [Fact]
    public void GemListsCountViewAndUpgradeAsksForTheWearersCardOnly()
    {
        Reply(22, 2, new S_GetGemInfo.data { gems = { Gem(1, 5), Gem(2, 0) } });
        Reply(22, 8, new S_AddGemInfo.data { gem = { Gem(3, 0) } });
        items.limitGemNum = 1;
        Assert.Equal("[FF0000]2[-]/1", items.GemCountView());
        Assert.Equal(new long[] { 1 }, ItemMgr.GetGemsList(g => g.equipedCardSid == 0, null).ConvertAll(g => g.gemSid));
        // Upgrading gem 2 sends nothing. Upgrading gem 1 sends one group 3, id 2 request carrying
        // 5L, the card sId given in Gem(1, 5).
        Reply(22, 6, new S_UpgradeGem.data { goadJewelSid = 2 });
        Assert.Empty(Session.session.sent);
        Reply(22, 6, new S_UpgradeGem.data { goadJewelSid = 1 });
        Assert.Equal(new object[] { 5L }, Assert.Single(Session.session.sent, p => p.group == 3 && p.id == 2).values);
    }

    [Fact]
    public void EachRequestReachesTheServerWithItsGroupIdAndValues()
    {
        ItemMgr m = items;
        List<long> sids = new List<long> { 4, 5 };
        // Each call must send exactly one packet. Sids are expected as long (7L, 1L), while counts
        // and refIds are expected as int.
        Sends(() => m.Send_RequireItemList(), 8, 0x01);
        Sends(() => m.Send_SellItem(93, 2), 8, 0x04, 93, 2);
        Sends(() => m.Send_UseItem(93, 2), 8, 0x05, 93, 2);
        // The chosen reward goes out as a list holding its item id.
        Sends(() => m.Send_SelectItem(98, new RewardStruct(PrizeType.Item, 93, 1), 2), 8, 0x06, 98, new List<int> { 93 }, 2);
        Sends(() => m.Send_RequireEquipchipList(), 8, 0x11);
        Sends(() => m.Send_RequireCardchipList(), 8, 0x31);
        Sends(() => m.Send_SynthesisCard(1001, 2), 8, 0x34, 1001, 2);
        Sends(() => m.Send_RequireEquipList(), 8, 0x45);
        Sends(() => m.Send_SynthesisEquip(2001, 2), 8, 0x46, 2001, 2);
        Sends(() => m.Send_PutonEquip(7, 1), 8, 0x47, 7L, 1L);
        Sends(() => m.Send_TakedownEquip(7), 8, 0x48, 7L);
        Sends(() => m.Send_EnhanceEquip(7, 3), 8, 0x49, 7L, 3);
        Sends(() => m.Send_0850_PutonEquipSpecial(7, 1, 6), 8, 0x50, 7L, 1L, 6);
        Sends(() => m.Send_0851_TakedownEquipList(sids), 8, 0x51, sids);
        Sends(() => m.Send_RuneList(), 8, 0x61);
        Sends(() => m.Send_SynthesisRune(4002, 2), 8, 0x62, 4002, 2);
        Sends(() => m.Send_PutonRune(1, 4001, 2), 8, 0x63, 1L, 4001, 2);
        Sends(() => m.Send_CardQualityUpWithRune(1), 8, 0x64, 1L);
        Sends(() => m.C2201_RedUpgrade_UpGrade(1), 0x22, 0x01, 1L);
        Sends(() => m.C2203_RedUpgrade_FastUpGrade(1), 0x22, 0x03, 1L);
        Sends(() => m.C2204_RedUpgrade_BeginUpGrade(1), 0x22, 0x04, 1L);
        // EquipWashType.Advanced goes out as int 1.
        Sends(() => m.Send_C1110_WashEquip(7, EquipWashType.Advanced, 2), 0x11, 0x10, 7L, 1, 2);
        Sends(() => m.Send_C1111_WashEquipAccept(7), 0x11, 0x11, 7L);
        Sends(() => m.Send_C1112_RefineEquip(7), 0x11, 0x12, 7L);
        Sends(() => m.Send_C1113_RedEquip(7), 0x11, 0x13, 7L);
        Sends(() => m.Send_C11b0_PetChipList(), 0x11, 0xb0);
        Sends(() => m.Send_C1601_GetSignetInfo(), 0x16, 0x01);
        Sends(() => m.Send_C1602_GetGemInfo(), 0x16, 0x02);
        Sends(() => m.Send_C1603_SettingGemToSignet(sids, 3, 1), 0x16, 0x03, sids, 3, 1L);
        Sends(() => m.Send_C1605_ActiveSignet(3), 0x16, 0x05, 3);
        Sends(() => m.Send_C1606_UpgradeGem(sids, 9), 0x16, 0x06, sids, 9L);
        Sends(() => m.Send_C1607_EquipSignet(3, 1), 0x16, 0x07, 3, 1L);
    }
}
