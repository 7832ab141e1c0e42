/*
 * Sends card requests to the server: each method builds one packet with its make_ builder and
 * passes it to Session.session.Send. None of them touches cardList. Local state changes only when
 * a reply reaches a handler registered in Init; for example, the reply to Send_RequireCardList
 * arrives at OnGetCardList, which rebuilds the list.
 */
using System.Collections.Generic;
using UnityEngine;
using c2g;
using CrystalNetClient;

public partial class CardListMgr
{
    /// <summary>
    /// 请求卡牌列表
    /// </summary>
    public void Send_RequireCardList()
    {
        // The reply is handled by OnGetCardList, which clears cardList first, so any card missing
        // from the reply disappears locally.
        Session.session.Send(make_C0301_CardList.Make());
    }

    /// <summary>
    /// 删除卡牌
    /// </summary>
    public void Send_DeleteCard(int _sid)
    {
        // The card is removed locally only when OnDeleteCardResult gets a success reply, not when
        // this request is sent.
        Session.session.Send(make_C0303_DelCard.Make(_sid));
    }

    /// <summary>
    /// 请求一张卡牌信息
    /// </summary>
    public void Send_GetCardInfo(long _sid)
    {
        // The reply goes to OnGetCardInfoResult, which updates the card, or appends it if the sId
        // is new.
        Session.session.Send(make_C0302_CardInfo.Make(_sid));
    }

    /// <summary>
    /// 卡牌升级
    /// _dustCount废除使用，放在背包中需要的材质卡
    /// </summary>
    public void Send_CardRankUp(long _sid, List<long> _sidList, int _dustCount)
    {
        Session.session.Send(make_C0311_CardRankUp.Make(_sid, _sidList, _dustCount));
    }

    public void Send_CardStarLevelUp(long _sid, List<long> _useID)
    {
        Session.session.Send(make_C0312_CardStarLevelUp.Make(_sid, _useID));
    }

    /// <summary>
    /// 升级主动技能
    /// </summary>
    public void Send_UpgradeCardActiveSkill(long _sid)
    {
        // The new level comes back through OnUpgradActiveSkill, where it is floored at 1.
        Session.session.Send(make_C0310_UpgradeCardActiveSkillLvl.Make(_sid));
    }

    /// <summary>
    /// 升级队长技能
    /// </summary>
    public void Send_UpgradeLeaderSkill(long _sid)
    {
        // The reply reaches OnUpgradLeaderSkill, which also floors the stored level at 1.
        Session.session.Send(make_C0313_UpgradeCardLeaderSkillLvl.Make(_sid));
    }

    /// <summary>
    /// 升级被动技能
    /// </summary>
    public void Send_UpgradePassiveSkill(long _sid, int _passiveIdx)
    {
        // The reply, handled by OnUpgradPassiveSkill, carries a list of levels and rewrites every
        // slot it covers, not only the one named by _passiveIdx.
        Session.session.Send(make_C0314_UpgradeCardPassiveSkillLvl.Make(_sid, _passiveIdx));
    }

    /// <summary>
    /// 觉醒
    /// </summary>
    public void Send_CardAwake(long _sid)
    {
        Session.session.Send(make_C0316_CardAwaken.Make(_sid));
    }

    /// <summary>
    /// 突破卡牌
    /// </summary>
    public void Send_C0337_CardBreak(long _cardSid, List<long> _sIdList, List<long> _equipSIdList)
    {
        // Success is handled by S0337_CardBreak, which stores the returned break entry and the new
        // breakOrder.
        Session.session.Send(make_C0337_CardBreak.Make(_cardSid, _sIdList, _equipSIdList));
    }

    /// <summary>
    /// 重铸
    /// </summary>
    public void Send_C0338_CardReBreak(long _sid, int _bid, bool _isLock, bool _isHigh)
    {
        // The only visible result of this request comes through S0338_CardReBreak's notice when
        // the result is not success.
        Session.session.Send(make_C0338_CardReBreak.Make(_sid, _bid, _isLock, _isHigh));
    }
    /// <summary>
    /// 替换属性
    /// </summary>
    /// <param name="bid">0为锁定的条，1为另外一条</param>
    /// <param name="cardRebreakType">替换属性类型 1=换低条 ，2=换高条 </param>
    public void Send_C033a_CardReBreakEx(long cardSid, int bid, int cardRebreakType)
    {
        //最后一个参数废弃 //isReset is replace by cardRebreakType
        Session.session.Send(make_C033a_CardReBreakEx.Make(cardSid, bid, cardRebreakType,false));
    }

    /// <summary>
    /// 重铸结果
    /// </summary>
    public void Send_C0339_CardReBreakComplete(long _cardSid, int _bid)
    {
        // The accepted entry arrives at S0339_CardReBreakComplete and overwrites the card's entry
        // under the reply's bId.
        Session.session.Send(make_C0339_CardReBreakComplete.Make(_cardSid, _bid));
    }

    /// <summary>
    /// 继承
    /// </summary>
    public void Send_CardInherit(long _fromCardSid, long _toCardSid, List<long> _cardSidList, List<long> _equipSidList)
    {
        Session.session.Send(make_C0324_CardInherit.Make(_fromCardSid, _toCardSid, _cardSidList, _equipSidList));
    }
    /// <summary>
    /// 亮灯
    /// </summary>
    public void Send_C180a_StarLangLighten(long sid , List<long> costCardSids, List<core.UniformItem.data> itemList, List<long> costEquipSids)
    {
        // The reply is handled by S180a_StarLangLighten, which reports only failures.
        Session.session.Send(make_C180a_StarLangLighten.Make(sid, costCardSids, itemList, costEquipSids));
    }
    /// <summary>
    /// 升星
    /// </summary>
    public void Send_C180b_StarLangUpgrade(long sid, int type, int times)
    {
        Session.session.Send(make_C180b_StarLangUpgrade.Make(sid,type,times));
    }
}
