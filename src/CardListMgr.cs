/*
 * Keeps the player's cards in memory and answers queries about them. Init registers the reply
 * handlers on ProtolHandler, and Clear unregisters every pair that Init registers. In between,
 * replies feed cardList through RefreshCardInfo and DeleteCard. Lookups are linear scans by sId,
 * so the first card with a given sId wins. The static helpers work on copies or on lists the
 * caller passes in: GetCardList filters and sorts a copy of the singleton's list, and AddCard
 * appends to any list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CrystalNetClient;
using core;
using c2g;

public partial class CardListMgr : PluginSingleton<CardListMgr>
{
    /// <summary>
    /// Shared by every handler and query. RefreshCardInfo keeps each sId to one entry by updating
    /// an existing card instead of adding a new one.
    /// </summary>
    public List<CardInfo> cardList = new List<CardInfo>();

    /// <summary>
    /// 拥有的卡牌数量上限
    /// </summary>
    public int limitCardNum;

    /// <summary>
    /// 每种品级免费继承次数
    /// </summary>
    public int inheritFreeTimes;

    //初始化
    public void Init()
    {
        //GetCardList
        ProtolHandler.Instance.RegisterHandler(3, 1, OnGetCardList, true);
        ProtolHandler.Instance.RegisterHandler(3, 2, OnGetCardInfoResult, true);
        ProtolHandler.Instance.RegisterHandler(3, 3, OnDeleteCardResult, true);
        ProtolHandler.Instance.RegisterHandler(3, 4, OnAddCard, true);

        ProtolHandler.Instance.RegisterHandler(3, 11, OnCardExpChange, true);
        ProtolHandler.Instance.RegisterHandler(3, 12, OnCardLevelChange, true);

        ProtolHandler.Instance.RegisterHandler(3, 16, OnUpgradActiveSkill, true);
        ProtolHandler.Instance.RegisterHandler(3, 19, OnUpgradLeaderSkill, true);
        ProtolHandler.Instance.RegisterHandler(3, 20, OnUpgradPassiveSkill, true);

        // Each pair is (main, sub) and matches the hex digits in the S-named handlers:
        // S0337_CardBreak sits at 3 and 0x37 = 55, and S180a sits at 0x18 = 24 and 0x0a = 10.
        ProtolHandler.Instance.RegisterHandler(3, 55, S0337_CardBreak, true);
        // This is the only registration that passes false as the last argument.
        ProtolHandler.Instance.RegisterHandler(3, 56, S0338_CardReBreak, false);
        ProtolHandler.Instance.RegisterHandler(3, 57, S0339_CardReBreakComplete, true);
        ProtolHandler.Instance.RegisterHandler(3, 58, S033a_CardReBreakEx, true);
        ProtolHandler.Instance.RegisterHandler(3, 37, S0325_InheritFreeTimes, true);

        ProtolHandler.Instance.RegisterHandler(24, 10, S180a_StarLangLighten, true);
        ProtolHandler.Instance.RegisterHandler(24, 11, S180b_StarLangUpgrade, true);

        ProtolHandler.Instance.RegisterHandler(34, 2, S2202_RedUpgrade_UpdateLevel, true);
    }

    //清理
    public void Clear()
    {
        // Each call must name the same pair and method that Init used. Clear leaves cardList
        // itself untouched.
        ProtolHandler.Instance.UnregisterHandler(3, 1, OnGetCardList);
        ProtolHandler.Instance.UnregisterHandler(3, 2, OnGetCardInfoResult);
        ProtolHandler.Instance.UnregisterHandler(3, 3, OnDeleteCardResult);
        ProtolHandler.Instance.UnregisterHandler(3, 4, OnAddCard);

        ProtolHandler.Instance.UnregisterHandler(3, 11, OnCardExpChange);
        ProtolHandler.Instance.UnregisterHandler(3, 12, OnCardLevelChange);

        ProtolHandler.Instance.UnregisterHandler(3, 16, OnUpgradActiveSkill);
        ProtolHandler.Instance.UnregisterHandler(3, 19, OnUpgradLeaderSkill);
        ProtolHandler.Instance.UnregisterHandler(3, 20, OnUpgradPassiveSkill);

        ProtolHandler.Instance.UnregisterHandler(3, 55, S0337_CardBreak);
        ProtolHandler.Instance.UnregisterHandler(3, 56, S0338_CardReBreak);
        ProtolHandler.Instance.UnregisterHandler(3, 57, S0339_CardReBreakComplete);
        ProtolHandler.Instance.UnregisterHandler(3, 58, S033a_CardReBreakEx);
        ProtolHandler.Instance.UnregisterHandler(3, 37, S0325_InheritFreeTimes);

        ProtolHandler.Instance.UnregisterHandler(24, 10, S180a_StarLangLighten);
        ProtolHandler.Instance.UnregisterHandler(24, 11, S180b_StarLangUpgrade);
        

        ProtolHandler.Instance.UnregisterHandler(34, 2, S2202_RedUpgrade_UpdateLevel);
    }

    //是否拥有传说卡
    public bool CheckHasLegend()
    {
        foreach (CardInfo cardData in cardList)
        {
            // Returns at the first card whose StarLevel entry at index 1 is 7 or more; an empty
            // list returns false.
            if (cardData.cardData.StarLevel[1] >= 7)
            {
                return true;
            }
        }
        return false;
    }
    #region 卡牌操作
    //添加或替换卡牌
    public void RefreshCardInfo(core.CardInfo.data _card)
    {
        CardInfo t_cardInfo = null;
        // Linear scan by sId. A match reuses the existing object, so references to it held
        // elsewhere see the update.
        for (int i = 0, imax = cardList.Count; i < imax; i++)
        {
            if (cardList[i].sId == _card.sId)
            {
                t_cardInfo = cardList[i];
                break;
            }
        }
        if (t_cardInfo == null)
        {
            t_cardInfo = new CardInfo();
            cardList.Add(t_cardInfo);
        }
        // SetData runs in both cases, filling a new object or overwriting an existing one with the
        // server data.
        t_cardInfo.SetData(_card, false);
    }

    //找到玩家对应ID对应的卡片信息
    public CardInfo GetPlayerCardInfo(long _sid)
    {
        for (int i = 0, imax = cardList.Count; i < imax; i++)
        {
            if (cardList[i].sId == _sid)
                return cardList[i];
        }
        return null;
    }

    public CardInfo GetInitCard()
    {
        // Returns null when the initial card's sId is not in cardList, for example before the list
        // reply has arrived.
        return GetPlayerCardInfo(PlayerInforMgr.Instance.playerInfo.initCardSid);
    }

    //删除卡牌
    public void DeleteCard(long _sid)
    {
        // Unknown sIds are ignored, and List.Remove takes out the first occurrence of that object.
        CardInfo t_CardInfo = GetPlayerCardInfo(_sid);
        if (t_CardInfo != null)
            cardList.Remove(t_CardInfo);
    }

    /// <summary>
    /// 获取卡牌数量
    /// </summary>
    public int GetCardCount(int _refID)
    {
        int t_count = 0;
        for (int i = 0, imax = cardList.Count; i < imax; i++)
        {
            // Counts copies by the template ID in cardData, not by sId: three owned copies of ID
            // 1001 give 3.
            if (cardList[i].cardData.ID == _refID)
            {
                t_count++;
            }
        }
        return t_count;
    }

    /// <summary>
    /// 取所有refID对应的卡牌列表
    /// </summary>
    public List<CardInfo> GetRefIDList(int _refID)
    {
        List<CardInfo> t_cardIdList = new List<CardInfo>();
        for (int i = 0, imax = cardList.Count; i < imax; i++)
        {
            if (cardList[i].cardData.ID == _refID)
            {
                t_cardIdList.Add(cardList[i]);
            }
        }
        return t_cardIdList;
    }

    /// <summary>
    /// 根据Predicate和Comparison条件生成角色列表
    /// </summary>
    public static List<CardInfo> GetCardList(Predicate<CardInfo> _predicate, Comparison<CardInfo> _Sort)
    {
        // Works on a copy, so filtering and sorting never reorder the shared list. RemoveAll drops
        // the cards that match _predicate, so the predicate names what to exclude: c => c.level <
        // 10 keeps only level 10 and above.
        List<CardInfo> returnData = new List<CardInfo>(CardListMgr.Instance.cardList);
        if (_predicate != null)
            returnData.RemoveAll(_predicate);
        // List.Sort is not stable, so cards that compare as equal may come back in any order.
        if (_Sort != null)
            returnData.Sort(_Sort);
        return returnData;
    }

    /// <summary>
    /// 检查卡牌数量上限
    /// </summary>
    /// <param name="_pop">弹出提示</param>
    /// <returns>true 卡牌数量超过上限 false 卡牌数量在上限之内</returns>
    public bool CheckLimitCard(bool _pop = true)
    {
        //屏蔽当前功能
        return false;
    }

    /// <summary>
    /// 卡牌数量显示
    /// </summary>
    public string CardCountView()
    {
        int cardNum = cardList.Count;
        int totalNum = limitCardNum;
        // A count at or below the limit uses the first colour tag and a count above it uses the
        // second: 45 cards against a limit of 40 shows 45 in the second tag, followed by /40.
        string numColor = cardNum <= totalNum ? "[00FF00]" : "[FF0000]";
        return string.Concat(cardNum.ToString().FormatColorString(numColor), "/", totalNum);
    }

    /// <summary>
    /// 检查是否有卡牌可以装备
    /// </summary>
    public bool CheckHasCardCanWearEquip()
    {
        foreach(CardInfo t_cardInfo in cardList)
        {
            // Stops at the first card that can wear equipment.
            if(t_cardInfo.IsCanWearEquipment())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 经给定的List对象，新增一张card
    /// </summary>
    public static CardInfo AddCard(List<CardInfo> cardList, core.CardInfo.data _card)
    {
        // A null card or an sId of 0 still adds an entry, a null one, so the list always grows by
        // exactly one per call and readers must expect null items.
        if (_card == null || _card.sId == 0)
        {
            cardList.Add(null);
            return null;
        }
        else
        {
            CardInfo cardInfo = new CardInfo();
            cardInfo.SetData(_card, false);
            cardList.Add(cardInfo);
            return cardInfo;
        }
    }

    #endregion
}
