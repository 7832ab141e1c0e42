/*
 * Turns server replies about the player's cards into changes on the shared cardList. Init
 * registers each handler under a protocol pair, and each handler reads its packet with
 * GetPacketData. It then either merges a whole card through RefreshCardInfo, or looks the card up
 * by sId with GetPlayerCardInfo and patches single fields. Replies for cards not in the list are
 * dropped, and only the reforge-accept reply logs an error for them. Failed upgrade and break
 * results are shown as a system notice named after the result code, and changes to the list size
 * are broadcast as CardListCountChanged.
 */
using System.Linq;
using UnityEngine;
using c2g;
using CrystalNetClient;
using core.ProtoEnum;

public partial class CardListMgr
{
    /// <summary>
    /// 接收卡牌列表
    /// </summary>
    private void OnGetCardList(NetworkPacket _msg)
    {
        S_CardList.data t_data = _msg.GetPacketData<S_CardList.data>();
        // The list is emptied before success is checked, so a failed reply leaves no cards locally
        // rather than keeping the old list.
        cardList.Clear();
        if(t_data.success)
        {
            // RefreshCardInfo matches by sId, so two entries with the same sId in one reply become
            // a single card holding the later data.
            for (int i = 0, imax = t_data.cards.Count; i != imax; i++)
            {
                core.CardInfo.data card = t_data.cards[i];
                RefreshCardInfo(card);
            }
            //获取卡队
            CardTeamMgr.Instance.Send_GetCardTeam(TeamType.Normal);
            // The message is sent once for the whole batch, after the team request, so listeners
            // see the final count rather than one change per card.
            WinMsg.SendMsg(WinMsgType.CardListCountChanged);

        }
    }

    //获取滴一张牌卡牌信息后的协议返回
    private void OnGetCardInfoResult(NetworkPacket _msg)
    {
        S_CardInfo.data t_data = _msg.GetPacketData<S_CardInfo.data>();
        // No success flag is read here. The card is merged or appended regardless, and unlike
        // OnAddCard no count-change message is sent even if the card is new.
        RefreshCardInfo(t_data.card);
    }

    //删除卡牌反应
    private void OnDeleteCardResult(NetworkPacket _msg)
    {
        S_DelCard.data t_data = _msg.GetPacketData<S_DelCard.data>();
        if (t_data.success)
        {
            // DeleteCard does nothing for an unknown sId, but the count-change message below is
            // still sent.
            DeleteCard(t_data.sId);
            WinMsg.SendMsg(WinMsgType.CardListCountChanged);
        }
    }

    //得到一张新的卡牌
    private void OnAddCard(NetworkPacket _msg)
    {
        S_AddCard.data t_data = _msg.GetPacketData<S_AddCard.data>();
        // An sId already held is updated in place instead of being added a second time.
        RefreshCardInfo(t_data.card);
        WinMsg.SendMsg(WinMsgType.CardListCountChanged);
        ActivityMgr.Instance.RefreshRedFlag();
    }

    /// <summary>
    /// Overwrites only the exp field of a card already in the list, so experience for a card that
    /// has not arrived yet is dropped rather than queued.
    /// </summary>
    private void OnCardExpChange(NetworkPacket _msg)
    {
        S_CardExpChange.data t_data = _msg.GetPacketData<S_CardExpChange.data>();
        CardInfo t_cardInfo = GetPlayerCardInfo(t_data.sId);
        if (t_cardInfo == null)
            return;
        t_cardInfo.exp = t_data.exp;
    }

    /// <summary>
    /// Same pattern as OnCardExpChange, but for level, which is read from the packet's lvl field.
    /// </summary>
    private void OnCardLevelChange(NetworkPacket _msg)
    {
        S_CardLevelChange.data t_data = _msg.GetPacketData<S_CardLevelChange.data>();
        CardInfo t_cardInfo = GetPlayerCardInfo(t_data.sId);
        if (t_cardInfo == null)
            return;
        t_cardInfo.level = t_data.lvl;
    }

    //升级队长技能
    private void OnUpgradLeaderSkill(NetworkPacket _msg)
    {
        S_UpgradeCardLeaderSkillLvl.data t_data = _msg.GetPacketData<S_UpgradeCardLeaderSkillLvl.data>();
        // Only GENERAL_SUCCESS touches the card. Any other result is shown as a notice whose text
        // is the enum name.
        switch (t_data.res)
        {
            case GeneralErrorResult.GENERAL_SUCCESS:
                {
                    CardInfo t_cardInfo = GetPlayerCardInfo(t_data.sId);
                    // This return leaves the whole method, not just the switch.
                    if (t_cardInfo == null)
                        return;
                    // Levels below 1 are raised to 1: a reply of 0 stores 1, while 4 stays 4.
                    t_cardInfo.leaderSkillLv = Mathf.Max(1, t_data.leaderSkillLvl);
                }
                break;
            default:
                GameMessage.ShowSystemNoticeEx(t_data.res.ToString(), MessageWindowType.SystemPrompt);
                break;
        }

    }

    //升级主动技能
    private void OnUpgradActiveSkill(NetworkPacket _msg)
    {
        S_UpgradeCardActiveSkillLvl.data t_data = _msg.GetPacketData<S_UpgradeCardActiveSkillLvl.data>();
        switch (t_data.res)
        {
            case GeneralErrorResult.GENERAL_SUCCESS:
                {
                    CardInfo t_cardInfo = GetPlayerCardInfo(t_data.sId);
                    if (t_cardInfo == null)
                        return;
                    // Same floor as the leader skill, so the stored active skill level is never
                    // below 1.
                    t_cardInfo.activeSkillLv = Mathf.Max(1, t_data.activeSkillLvl);
                }
                break;

            default:
                GameMessage.ShowSystemNoticeEx(t_data.res.ToString(), MessageWindowType.SystemPrompt);
                break;
        }
    }

    //升级被动技能 x
    private void OnUpgradPassiveSkill(NetworkPacket _msg)
    {
        S_UpgradeCardPassiveSkillLvl.data t_data = _msg.GetPacketData<S_UpgradeCardPassiveSkillLvl.data>();
        switch (t_data.res)
        {
            case GeneralErrorResult.GENERAL_SUCCESS:
                {
                    CardInfo t_cardInfo = GetPlayerCardInfo(t_data.sId);
                    if (t_cardInfo == null)
                        return;
                    // Stops at whichever is shorter, the reply's list or CardInfo.passiveCount:
                    // five levels against a count of three set slots 0 to 2 and ignore the rest.
                    // RefreshPassive then runs once, after all slots are set.
                    for (int i = 0; i != t_data.passiveSkillLvls.Count && i != CardInfo.passiveCount; i++)
                    {
                        t_cardInfo.SetSkillRealLevel(i, t_data.passiveSkillLvls[i]);
                    }
                    //重新计算被动技能
                    t_cardInfo.RefreshPassive();
                }
                break;

            default:
                // Unlike the other upgrade handlers, a failure shows a fixed message key instead
                // of the result name.
                GameMessage.ShowMessage("PassiveUpgradeFail");
                break;
        }
    }

    /// <summary>
    /// //突破结果 x
    /// </summary>
    private void S0337_CardBreak(NetworkPacket _msg)
    {
        S_CardBreak.data t_data = _msg.GetPacketData<S_CardBreak.data>();
        switch (t_data.res)
        {
            case GeneralErrorResult.GENERAL_SUCCESS:
                {
                    // The card is found through the sId carried inside cardBreakInfo, not through
                    // a top-level field.
                    CardInfo t_cardInfo = GetPlayerCardInfo(t_data.cardBreakInfo.cardSid);
                    if (t_cardInfo != null)
                    {
                        // The entry under bId is replaced with a fresh CardBreakInfo built from
                        // the reply, and breakOrder comes from the same reply.
                        t_cardInfo.cardBreakInfos[t_data.cardBreakInfo.bId] = new CardBreakInfo(t_data.cardBreakInfo);
                        t_cardInfo.breakOrder = t_data.order;
                    }
                }
                break;

            default:
                GameMessage.ShowSystemNoticeEx(t_data.res.ToString(), MessageWindowType.SystemPrompt);
                break;
        }
    }

    /// <summary>
    ///  重铸   x
    /// </summary>
    private void S0338_CardReBreak(NetworkPacket _msg)
    {
        S_CardReBreak.data t_data = _msg.GetPacketData<S_CardReBreak.data>();
        // On success nothing local changes here; only failure results reach the player, as a
        // notice.
        switch (t_data.res)
        {
            case GeneralErrorResult.GENERAL_SUCCESS:
                {
                }
                break;

            default:
                GameMessage.ShowSystemNoticeEx(t_data.res.ToString(), MessageWindowType.SystemPrompt);
                break;
        }
    }

    /// <summary>
    /// 重铸接受  x
    /// </summary>
    private void S0339_CardReBreakComplete(NetworkPacket _msg)
    {
        S_CardReBreakComplete.data t_data = _msg.GetPacketData<S_CardReBreakComplete.data>();
        switch (t_data.res)
        {
            case GeneralErrorResult.GENERAL_SUCCESS:
                {
                    CardInfo t_cardInfo = GetPlayerCardInfo(t_data.cardBreakInfo.cardSid);
                    if (t_cardInfo != null)
                    {
                        // Stores the accepted break entry under bId and leaves breakOrder
                        // unchanged, unlike S0337_CardBreak.
                        t_cardInfo.cardBreakInfos[t_data.cardBreakInfo.bId] = new CardBreakInfo(t_data.cardBreakInfo);
                    }
                    else
                    {
                        // A missing card is logged as an error here, whereas the other handlers
                        // skip it silently.
                        Debug.LogError("找不到卡牌,SID:  " + t_data.cardBreakInfo.cardSid);
                    }
                }
                break;

            default:
                GameMessage.ShowSystemNoticeEx(t_data.res.ToString(), MessageWindowType.SystemPrompt);
                break;
        }
    }

    /// <summary>
    /// 重铸接受  x
    /// </summary>
    private void S033a_CardReBreakEx(NetworkPacket _msg)
    {
        S_CardReBreakEx.data t_data = _msg.GetPacketData<S_CardReBreakEx.data>();
        switch (t_data.res)
        {
            case GeneralErrorResult.GENERAL_SUCCESS:
                {
                }
                break;

            default:
                GameMessage.ShowSystemNoticeEx(t_data.res.ToString(), MessageWindowType.SystemPrompt);
                break;
        }
    }

    /// <summary>
    /// 继承免费次数返回
    /// </summary>
    private void S0325_InheritFreeTimes(NetworkPacket _msg)
    {
        S_CardInheritFreeTimes.data t_data = _msg.GetPacketData<S_CardInheritFreeTimes.data>();
        // The free-times count keeps its previous value when the result is not success.
        if (t_data.res == GeneralErrorResult.GENERAL_SUCCESS)
        {
            inheritFreeTimes = t_data.freeTimes;
        }
    }

    //亮灯
    private void S180a_StarLangLighten(NetworkPacket _msg)
    {
        S_StarLangLighten.data t_data = _msg.GetPacketData<S_StarLangLighten.data>();
        // Star-lang replies use StarLengResult and its SL_SUCCESS value rather than
        // GeneralErrorResult, and only failures are acted on.
        switch (t_data.result)
        {
            case StarLengResult.SL_SUCCESS:
                {
                }
                break;

            default:
                GameMessage.ShowSystemNoticeEx(t_data.result.ToString(), MessageWindowType.SystemPrompt);
                break;
        }
    }

    //升星
    private void S180b_StarLangUpgrade(NetworkPacket _msg)
    {
        S_StarLangUpgrade.data t_data = _msg.GetPacketData<S_StarLangUpgrade.data>();
        switch (t_data.result)
        {
            case StarLengResult.SL_SUCCESS:
                {
                }
                break;

            default:
                GameMessage.ShowSystemNoticeEx(t_data.result.ToString(), MessageWindowType.SystemPrompt);
                break;
        }
    }

    private void S2202_RedUpgrade_UpdateLevel(NetworkPacket _msg)
    {
        S_RedUpgrade_UpdateLevel.data t_data = _msg.GetPacketData<S_RedUpgrade_UpdateLevel.data>();
        // Stage and level are applied together through SetRedUpData. Replies for unknown cards are
        // ignored.
        CardInfo t_card = GetPlayerCardInfo(t_data.cardSid);
        if (t_card == null)
            return;
        t_card.SetRedUpData(t_data.cardStage, t_data.cardLevel);
    }

}
