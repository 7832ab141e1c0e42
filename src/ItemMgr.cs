/*
 * Keeps the client's copy of the player's stock (items, card and equipment chips, equipment
 * pieces, runes, signets and gems) in step with server packets. Init attaches a handler per
 * inbound message and Clear detaches the same set. List packets replace a whole collection, add
 * and delete packets adjust counts in place, and many handlers then send WinMsg updates so open
 * windows redraw. Equipment changes go through RefreshEquip, which also updates set-bonus records
 * on the cards that lose or gain a piece. Query methods read the stores to give counts, filtered
 * and sorted lists and RewardStruct views. Request methods send packets, some after local checks,
 * and leave state changes to the reply handlers.
 */
using System;
using System.Collections.Generic;
using CrystalNetClient;

using c2g;
using core;
using ProtoEnum = core.ProtoEnum;
using UnityEngine;

public class ItemMgr:PluginSingleton<ItemMgr>
{
	public static Action<RefSuitAttribute, CardInfo, int> onActivitedNewSuitAttr;
	
	/// <summary>
	/// Keyed by item ID. Each ItemInfo carries its count and reference data, and OnDelItem drops an
	/// entry once its count reaches zero, so a missing key means none held.
	/// </summary>
	public Dictionary<int, ItemInfo> itemList = new Dictionary<int, ItemInfo>();
	
	/// <summary>
	/// Keyed by chipId. The stored objects are the packet's own data objects, and the add and
	/// delete handlers edit their counts in place.
	/// </summary>
	public Dictionary<int, CardchipInfo.data> cardchipList = new Dictionary<int, CardchipInfo.data>();
	
	/// <summary>
	/// Keyed by chipId and edited in place like cardchipList. Entries are removed once their count
	/// falls to 0 or below.
	/// </summary>
	public Dictionary<int, EquipchipInfo.data> equipChipList = new Dictionary<int, EquipchipInfo.data>();
	
	/// <summary>
	/// Keyed by each piece's own sId, not its reference EquipId, so several pieces of one equipment
	/// are separate entries. A piece's holder is its equipCardId; the queries here treat 0 as not
	/// worn.
	/// </summary>
	public Dictionary<long, EquipInfo> equipList = new Dictionary<long, EquipInfo>();

	public int limitEquipNum;

	/// <summary>
	/// Keyed by runeId. It holds both runes and rune chips, which are told apart only through
	/// RefRune data when listing.
	/// </summary>
	public Dictionary<int, RuneInfo.data> runeList = new Dictionary<int, RuneInfo.data>();

	/// <summary>
	/// Marks items as new per player. The key is the player ID's text followed by the uniform item
	/// ID, e.g. player 123 and uniform ID 45 give "12345", and the value is the uniform ID.
	/// </summary>
	public Dictionary<string, int> newItemList = new Dictionary<string, int>();

	/// <summary>
	/// Rebuilt in full by S1601_GetSignetInfo and searched linearly by refId in GetSignetInfo.
	/// </summary>
	public List<SignetInfo> signetList = new List<SignetInfo>();

	/// <summary>
	/// Keyed by gemSid. S1602 and S1608 write it through the indexer, so a repeated sId replaces
	/// the older entry instead of throwing.
	/// </summary>
	public Dictionary<long, GemInfo> gemInfoList = new Dictionary<long, GemInfo>();

	/// <summary>
	/// Upper bound shown after the unequipped gem count in GemCountView.
	/// </summary>
	public int limitGemNum = 0;
	
	int sparchipCount = 0;
	
	public int SparchipCount
	{
		get{return sparchipCount;}
	}
	
	/// <summary>
	/// Registers the inbound handlers by message group and number. Each pair here has a matching
	/// UnregisterHandler call in Clear with the same delegate, so a new handler needs an entry in
	/// both or it stays attached after Clear.
	/// </summary>
	public void Init()
	{
		ProtolHandler.Instance.RegisterHandler(8, 1, OnGetItemList, true);
		ProtolHandler.Instance.RegisterHandler(8, 2, OnAddItem, true);
		ProtolHandler.Instance.RegisterHandler(8, 3, OnDelItem, true);
		ProtolHandler.Instance.RegisterHandler(8, 4, OnSellItem, true);
		
		ProtolHandler.Instance.RegisterHandler(8, 17, OnGetEquipchipList, true);
		ProtolHandler.Instance.RegisterHandler(8, 18, OnAddEquipchip, true);
		ProtolHandler.Instance.RegisterHandler(8, 19, OnDelEquipchip, true);
		ProtolHandler.Instance.RegisterHandler(8, 49, OnGetCardchipList, true);
		ProtolHandler.Instance.RegisterHandler(8, 50, OnAddCardchip, true);
		ProtolHandler.Instance.RegisterHandler(8, 51, OnDelCardchip, true);
		ProtolHandler.Instance.RegisterHandler(8, 52, OnSynthesisCard, true);
		
		ProtolHandler.Instance.RegisterHandler(8, 69, OnGetEquipList, true);
		ProtolHandler.Instance.RegisterHandler(8, 70, OnSynthesisEquip, true);
		ProtolHandler.Instance.RegisterHandler(8, 71, OnPutonEquip, true);
		ProtolHandler.Instance.RegisterHandler(8, 72, OnTakedownEquip, true);
		ProtolHandler.Instance.RegisterHandler(8, 73, OnEnhanceEquip, true);
		ProtolHandler.Instance.RegisterHandler(8, 74, OnAddEquip, true);
		ProtolHandler.Instance.RegisterHandler(8, 75, OnDelEquip, true);
		ProtolHandler.Instance.RegisterHandler(8, 76, OnUpdateEquipInfo, true);
		ProtolHandler.Instance.RegisterHandler(8, 80, OnS0850_PutonEquipSpecial, true);
		ProtolHandler.Instance.RegisterHandler(8, 81, OnS0851_TakedownEquipList, true);
		
		ProtolHandler.Instance.RegisterHandler(8, 97, OnRuneList, true);
		ProtolHandler.Instance.RegisterHandler(8, 98, OnSynthesisRune, true);
		ProtolHandler.Instance.RegisterHandler(8, 101, OnAddRune, true);
		ProtolHandler.Instance.RegisterHandler(8, 102, OnDelRune, true);
		ProtolHandler.Instance.RegisterHandler(8, 103, OnDelRuneList, true);
		ProtolHandler.Instance.RegisterHandler(8, 104, OnUpdateCardRuneList, true);

		ProtolHandler.Instance.RegisterHandler(22, 1, S1601_GetSignetInfo, true);
		ProtolHandler.Instance.RegisterHandler(22, 2, S1602_GetGemInfo, true);
		ProtolHandler.Instance.RegisterHandler(22, 3, S1603_SettingGemToSignet, true);
		ProtolHandler.Instance.RegisterHandler(22, 5, S1605_ActiveSignet, true);
		ProtolHandler.Instance.RegisterHandler(22, 6, S1606_UpgradeGem, true);
		ProtolHandler.Instance.RegisterHandler(22, 7, S1607_EquipSignet, true);
		ProtolHandler.Instance.RegisterHandler(22, 8, S1608_AddGemInfo, true);

		ProtolHandler.Instance.RegisterHandler (17, 16, S1110_WashEquip, true);
		ProtolHandler.Instance.RegisterHandler (17, 18, S1112_RefineEquip, true);
		ProtolHandler.Instance.RegisterHandler (17, 19, S1113_RedEquip, true);
	}

	/// <summary>
	/// Only detaches handlers. The dictionaries and lists keep their contents until the next list
	/// packets clear them.
	/// </summary>
	public void Clear()
	{
		ProtolHandler.Instance.UnregisterHandler(8, 1, OnGetItemList);
		ProtolHandler.Instance.UnregisterHandler(8, 2, OnAddItem);
		ProtolHandler.Instance.UnregisterHandler(8, 3, OnDelItem);
		ProtolHandler.Instance.UnregisterHandler(8, 4, OnSellItem);
		ProtolHandler.Instance.UnregisterHandler(8, 17, OnGetEquipchipList);
		ProtolHandler.Instance.UnregisterHandler(8, 18, OnAddEquipchip);
		ProtolHandler.Instance.UnregisterHandler(8, 19, OnDelEquipchip);
		ProtolHandler.Instance.UnregisterHandler(8, 49, OnGetCardchipList);
		ProtolHandler.Instance.UnregisterHandler(8, 50, OnAddCardchip);
		ProtolHandler.Instance.UnregisterHandler(8, 51, OnDelCardchip);
		ProtolHandler.Instance.UnregisterHandler(8, 52, OnSynthesisCard);
		ProtolHandler.Instance.UnregisterHandler(8, 69, OnGetEquipList);
		ProtolHandler.Instance.UnregisterHandler(8, 70, OnSynthesisEquip);
		ProtolHandler.Instance.UnregisterHandler(8, 71, OnPutonEquip);
		ProtolHandler.Instance.UnregisterHandler(8, 72, OnTakedownEquip);
		ProtolHandler.Instance.UnregisterHandler(8, 73, OnEnhanceEquip);
		ProtolHandler.Instance.UnregisterHandler(8, 74, OnAddEquip);
		ProtolHandler.Instance.UnregisterHandler(8, 75, OnDelEquip);
		ProtolHandler.Instance.UnregisterHandler(8, 76, OnUpdateEquipInfo);
		ProtolHandler.Instance.UnregisterHandler(8, 80, OnS0850_PutonEquipSpecial);
		ProtolHandler.Instance.UnregisterHandler(8, 81, OnS0851_TakedownEquipList);
		
		ProtolHandler.Instance.UnregisterHandler(8, 97, OnRuneList);
		ProtolHandler.Instance.UnregisterHandler(8, 98, OnSynthesisRune);
		ProtolHandler.Instance.UnregisterHandler(8, 101, OnAddRune);
		ProtolHandler.Instance.UnregisterHandler(8, 102, OnDelRune);
		ProtolHandler.Instance.UnregisterHandler(8, 103, OnDelRuneList);
		ProtolHandler.Instance.UnregisterHandler(8, 104, OnUpdateCardRuneList);
		
		ProtolHandler.Instance.UnregisterHandler(22, 1, S1601_GetSignetInfo);
		ProtolHandler.Instance.UnregisterHandler(22, 2, S1602_GetGemInfo);
		ProtolHandler.Instance.UnregisterHandler(22, 3, S1603_SettingGemToSignet);
		ProtolHandler.Instance.UnregisterHandler(22, 5, S1605_ActiveSignet);
		ProtolHandler.Instance.UnregisterHandler(22, 6, S1606_UpgradeGem);
		ProtolHandler.Instance.UnregisterHandler(22, 7, S1607_EquipSignet);
		ProtolHandler.Instance.UnregisterHandler(22, 8, S1608_AddGemInfo);

		ProtolHandler.Instance.UnregisterHandler (17, 16, S1110_WashEquip);
		ProtolHandler.Instance.UnregisterHandler (17, 18, S1112_RefineEquip);
		ProtolHandler.Instance.UnregisterHandler (17, 19, S1113_RedEquip);
	}
	
	/// <summary>
	/// Each kept entry gives one RewardStruct with the stored count. Null entries, entries without
	/// reference data and the one excluded reference ID are skipped, so the result can be shorter
	/// than itemList.
	/// </summary>
	public List<RewardStruct> GetItemList()
	{
		List<RewardStruct> _getList = new List<RewardStruct> ();
		foreach (var itemInfo in this.itemList.Values) 
		{
			if(itemInfo == null || itemInfo.refItem == null || itemInfo.refItem.ID == 37)
				continue;
			
			RewardStruct _reward = new RewardStruct (PrizeType.Item, itemInfo.refItem.ID, itemInfo.count);
			_getList.Add(_reward);
		}

		return _getList;
	}
	
	/// <summary>
	/// One Cardchip reward per stored chip with its count, in dictionary order; null entries are
	/// skipped.
	/// </summary>
	public List<RewardStruct> GetCardChipList()
	{
		List<RewardStruct> _getList = new List<RewardStruct> ();
		foreach (var cardchip in this.cardchipList.Values) 
		{
			if(cardchip == null)
				continue;
			
			RewardStruct _reward = new RewardStruct (PrizeType.Cardchip, cardchip.chipId, cardchip.count);
			_getList.Add(_reward);
		}
		
		return _getList;
	}
	
	/// <summary>
	/// One Equipchip reward per stored chip with its count; null entries are skipped.
	/// </summary>
	public List<RewardStruct> GetEquipChipList()
	{
		List<RewardStruct> _getList = new List<RewardStruct> ();
		foreach (var equipchip in this.equipChipList.Values) 
		{
			if(equipchip == null)
				continue;
			
			RewardStruct _reward = new RewardStruct (PrizeType.Equipchip, equipchip.chipId, equipchip.count);
			_getList.Add(_reward);
		}
		
		return _getList;
	}
	
	/// <summary>
	/// Each piece becomes its own reward with count 1, so two pieces of one equipment give two
	/// entries rather than one with count 2.
	/// </summary>
	public List<RewardStruct> GetEquipList()
	{
		List<RewardStruct> _getList = new List<RewardStruct> ();
		foreach (var equip in this.equipList.Values) 
		{
			if(equip == null)
				continue;
			
			RewardStruct _reward = new RewardStruct (equip, 1);
			_getList.Add(_reward);
		}
		
		return _getList;
	}
	
	/// <summary>
	/// The predicate names entries to drop, since it goes to RemoveAll: pieces for which it returns
	/// true are removed. The list is new, but it holds the same EquipInfo objects as equipList, so
	/// changes to them show in the store. Either delegate may be null to skip that step.
	/// </summary>
	public static List<EquipInfo> GetEquipList(Predicate<EquipInfo> _predicate, Comparison<EquipInfo> Sort)
	{
		List<EquipInfo> _getList = new List<EquipInfo> (ItemMgr.Instance.equipList.Values);
		if (_predicate != null) 
		{
			_getList.RemoveAll (_predicate);
		}
		if (Sort != null)
		{
			_getList.Sort (Sort);
		}
		return _getList;
	}

	/// <summary>
	/// Each stored gem becomes one reward with count 1, in dictionary order.
	/// </summary>
	public List<RewardStruct> GetGemsList()
	{
		List<RewardStruct> _getList = new List<RewardStruct> ();
		foreach (var gemInfo in this.gemInfoList.Values) 
		{
			RewardStruct _reward = new RewardStruct (gemInfo, 1);
			_getList.Add(_reward);
		}
		return _getList;
	}
	
	/// <summary>
	/// Filters and sorts like the static GetEquipList, again with the predicate naming entries to
	/// remove. The list holds the result of each gem's Clone rather than the objects in
	/// gemInfoList.
	/// </summary>
	public static List<GemInfo> GetGemsList(Predicate<GemInfo> _predicate, Comparison<GemInfo> Sort)
	{
		List<GemInfo> _getList = new List<GemInfo> ();
		foreach (var gemInfo in ItemMgr.Instance.gemInfoList.Values)
		{
			GemInfo _gem = gemInfo.Clone();
			_getList.Add(_gem);
		}
		if (_predicate != null) 
		{
			_getList.RemoveAll (_predicate);
		}
		if (Sort != null)
		{
			_getList.Sort (Sort);
		}
		return _getList;
	}
	
	/// <summary>
	/// Keeps only entries whose RefRune type is Rune and drops entries with no reference data.
	/// GetRuneChipList runs the same loop keeping RuneChip, so a known entry lands in at most one
	/// of the two lists.
	/// </summary>
	public List<RewardStruct> GetRuneList()
	{
		List<RewardStruct> _getList = new List<RewardStruct> ();
		foreach (var rune in this.runeList.Values) 
		{
			if(rune == null)
				continue;

			RefRune runeRef = RefRune.GetRef(rune.runeId);
			if(runeRef == null)
				continue;
			
			if(runeRef.RuneType != RuneMaterialType.Rune)
				continue;
			
			RewardStruct _reward = new RewardStruct (PrizeType.Rune, rune.runeId, rune.count);
			_getList.Add(_reward);
		}
		
		return _getList;
	}
	
	/// <summary>
	/// Counterpart of GetRuneList keeping RuneChip entries. The reward type is still
	/// PrizeType.Rune, so type alone does not tell a chip from a rune.
	/// </summary>
	public List<RewardStruct> GetRuneChipList()
	{
		List<RewardStruct> _getList = new List<RewardStruct> ();
		foreach (var rune in this.runeList.Values) 
		{
			if(rune == null)
				continue;
			
			RefRune runeRef = RefRune.GetRef(rune.runeId);
			if(runeRef == null)
				continue;
			
			if(runeRef.RuneType != RuneMaterialType.RuneChip)
				continue;
			
			RewardStruct _reward = new RewardStruct (PrizeType.Rune, rune.runeId, rune.count);
			_getList.Add(_reward);
		}
		
		return _getList;
	}
	
	/// <summary>
	/// Groups donatable pieces by EquipId and counts them. A piece qualifies when PredicateConsume
	/// does not remove it, no card wears it, its enhance level is 0 and it has not been washed.
	/// E.g. three such pieces of EquipId 501 and one of 502 give two rewards, with counts 3 and 1.
	/// Each reward starts at 0 and gains 1 per piece.
	/// </summary>
	public List<RewardStruct> GetDonateEquipList()
	{//获取可捐献装备
		Dictionary<int,RewardStruct> _refEquipCount = new Dictionary<int, RewardStruct> ();
		List<EquipInfo> _equipList = GetEquipList (EquipInfo.PredicateConsume, null);
		foreach (EquipInfo _eq in _equipList) 
		{
			if(_eq.equipCardId != 0 || _eq.enhanceLevel > 0 || _eq.HasWashed())//装备在身上或有强化升级
				continue;
			
			RewardStruct _reward = null;
			if(!_refEquipCount.TryGetValue(_eq.refEquip.EquipId,out _reward))
			{
				_reward = new RewardStruct(PrizeType.Equip, _eq.refEquip.EquipId, 0);
				_refEquipCount.Add(_eq.refEquip.EquipId,_reward);
			}
                
			_reward.count++;
		}
		
		return new List<RewardStruct> (_refEquipCount.Values);
	}
	
	//检测背包是否能合成
	public int GetBagCanMerge()
	{
		// Returns 0, 1 or 2. Card chips add one and equipment chips add one when any chip of that
		// kind can merge, since each loop breaks at its first hit.
		int count = 0;
		List<RewardStruct> cardChipList = ItemMgr.Instance.GetCardChipList();
		for(int i = 0; i < cardChipList.Count; i++)
		{
			RewardStruct reward = cardChipList[i];
			if(reward.IsCanMerge())
			{
				count++;
				break;
			}
		}
		
		List<RewardStruct> equipChipList = ItemMgr.Instance.GetEquipChipList();
		for(int i = 0; i < equipChipList.Count; i++)
		{
			RewardStruct reward = equipChipList[i];
			if(reward.IsCanMerge())
			{
				count++;
				break;
			}
		}
		
		return count;
	}
	
	/// <summary>
	/// Gets or creates the entry for the item ID and lets SetData fill it from the packet. It sends
	/// no UpdateUniformItem itself; OnGetItemList sends one after the whole list.
	/// </summary>
	void RefreshItem(core.ItemInfo.data _data)
	{
		ItemInfo _info = null;
		if (!itemList.TryGetValue (_data.itemId,out _info)) 
		{
			_info = new ItemInfo();
			itemList.Add(_data.itemId,_info);
		}
		if (_data.itemId == 100) 
		{
			WinMsg.SendMsg (WinMsgType.GetEvolveStone,new object[]{0});
		}
		_info.SetData (_data);
	}
	
	/// <summary>
	/// Stores or updates one piece and keeps card set-bonus records in step with who wears it. The
	/// old holder, old EquipId and old cell index are captured before SetData overwrites them, and
	/// the new holder comes from the packet. Every call sends an equipment UI update, whether or
	/// not the piece belongs to a set.
	/// </summary>
	void RefreshEquip(core.EquipInfo.data _data)
	{
		EquipInfo _info = null;
		// Reference data comes from the incoming refId, so SuitID and Index describe the piece as
		// it is after this update.
		RefEquipInfo _equipInfo = RefEquipInfo.GetRefEquip (_data.refId);
		int _suitID = _equipInfo.SuitID;
		long _lastSid = 0;
		long _newSid = 0;
		int _cellIndex = 0;
		int _lastEquipId = 0;
		// A new entry leaves _lastEquipId at 0, so the red-quality swap below never runs the first
		// time a piece is seen.
		if(!this.equipList.TryGetValue(_data.sId, out _info))
		{
			_info = new EquipInfo ();
			this.equipList.Add (_data.sId, _info);
		}
		else
			_lastEquipId = _info.refEquip.EquipId;
		// These reads must come before SetData, which replaces cellIndex and equipCardId with the
		// incoming values.
		_cellIndex = _info.cellIndex;
		_lastSid = _info.equipCardId;
		_info.SetData (_data);
		WinMsg.SendMsg (WinMsgType.UpdateUniformItem, new object[]{PrizeType.Equip});
		_newSid = _data.equipCardId;
		if (_suitID == 0) //无套装属性，不做判断
			return;
		CardInfo _lastCard = CardListMgr.Instance.GetPlayerCardInfo (_lastSid);
		CardInfo _newCard = CardListMgr.Instance.GetPlayerCardInfo (_newSid);

		// A known piece whose EquipId changed under the same sId, now red quality and worn by a
		// card that can be found, has its old EquipId replaced by the new one in that card's set
		// records.
		if (_lastEquipId != 0 && _lastEquipId != _info.refEquip.EquipId && _info.refEquip.Quality == CardQuality_Type.Quality_Red && _newCard != null)
		{
			_newCard.ReplaceCardSuitEquip(_suitID, _lastEquipId, _info.refEquip.EquipId);
		}
		//在装备威力使用的计算中，有变化的为原始持有者与新持有者可能是一个。
		bool isLastAndNewChange = false;
		// For ordinary slots only a change of holder counts. Special pieces can sit in cell 5 or 6
		// of one card, so a cell move on the same card counts too: holder 11 in cell 5 to holder
		// 11 in cell 6 removes the piece from card 11's records and adds it back.
		if (_equipInfo.Index != EquipType.Special) 
		{
			isLastAndNewChange = _lastSid != 0 && _lastSid != _newSid;
		}
		else
		{
			isLastAndNewChange = _lastSid != 0 &&((_lastSid != _newSid) || _cellIndex != _info.cellIndex);
		}

		// Holder 0 to 22 takes this path and adds to card 22 only. Holder 11 to 22 goes through
		// the branch above, removing from 11 and adding to 22. Holder 11 to 0 only removes from
		// 11.
		bool isFromBagToBody = _lastSid == 0 && _newSid != 0;
		//变化才进行记录信息
		if (isLastAndNewChange) 
		{
			if (_lastCard != null)
			{//卸下的先删除----同时替换时不影响因为套装属性是>=1
				_lastCard.RemoveCardSuitEquip(_suitID, _data.refId);
				_lastCard.RefreshSuitAttrs();
			}
			if (_newSid != 0 && _newCard != null)
			{
				_newCard.AddCardSuitEquip(_suitID, _data.refId);
				_newCard.RefreshSuitAttrs();
			}
		}

		if (isFromBagToBody && _newCard != null) 
		{
			_newCard.AddCardSuitEquip(_suitID, _data.refId);
			_newCard.RefreshSuitAttrs();
		}
	}
	
	/// <summary>
	/// Removes the piece and notifies the UI. No card's set records are touched here.
	/// </summary>
	void DeleteEquip(long _sid)
	{
		equipList.Remove (_sid);
		WinMsg.SendMsg (WinMsgType.UpdateUniformItem, new object[]{PrizeType.Equip});
	}
	
	/// <summary>
	/// Returns 0 for an item not held. OnDelItem drops entries at count 0, so zero and absent look
	/// the same.
	/// </summary>
	public int GetItemCount(int _itemId)
	{
		ItemInfo _info = null;
		if (!this.itemList.TryGetValue (_itemId, out _info))
			return 0;
		return _info.count;
	}
	
	/// <summary>
	/// Matches by reference EquipId and returns pieces, e.g. three copies of one equipment give a
	/// list of three. GetItemCount uses its length as the Equip count.
	/// </summary>
	public List<EquipInfo> GetEquipList(int _refId)
	{
		List<EquipInfo> _getList = new List<EquipInfo>();
		foreach (EquipInfo _info in this.equipList.Values) 
		{
			if(_info.refEquip.EquipId == _refId)
				_getList.Add(_info);
		}
		return _getList;
	}
	
	/// <summary>
	/// Collects every stored piece whose reference SuitID matches. Passing 0 returns the pieces
	/// that belong to no set.
	/// </summary>
	public List<EquipInfo> GetEquipListBySuitId(int _suitId)
	{
		List<EquipInfo> _getList = new List<EquipInfo>();
		foreach (EquipInfo _info in this.equipList.Values) 
		{
			if(_info.refEquip.SuitID == _suitId)
				_getList.Add(_info);
		}
		return _getList;
	}
	
	/// <summary>
	/// Returns 0 when absent. Runes and rune chips share this store, so the ID alone decides which
	/// is counted.
	/// </summary>
	public int GetRuneCount(int _runeId)
	{
		RuneInfo.data _info = null;
		if (!this.runeList.TryGetValue (_runeId, out _info))
			return 0;
		return _info.count;
	}
	
	/// <summary>
	/// Returns 0 when the chip is not stored.
	/// </summary>
	public int GetCardChipCount(int _id)
	{
		CardchipInfo.data _info = null;
		if (!this.cardchipList.TryGetValue (_id, out _info))
			return 0;
		return _info.count;
	}
	
	/// <summary>
	/// Returns 0 when the chip is not stored.
	/// </summary>
	public int GetEquipChipCount(int _id)
	{
		EquipchipInfo.data _info = null;
		if (!this.equipChipList.TryGetValue (_id, out _info))
			return 0;
		return _info.count;
	}
	
	/// <summary>
	/// Returns null when the sId is not stored.
	/// </summary>
	public EquipInfo GetEquipInfo(long _sid)
	{
		EquipInfo _eq = null;
		equipList.TryGetValue (_sid, out _eq);
		return _eq;
	}
	
	/// <summary>
	/// Linear search for the piece a card wears in a given cell. The equipCardId check stops a call
	/// with card sId 0 from matching unworn pieces.
	/// </summary>
	public EquipInfo GetEquipInfo(long _cardSid, int _cellIndex)
	{
		foreach (EquipInfo _info in this.equipList.Values) 
		{
			if(_info.equipCardId == _cardSid && _info.cellIndex == _cellIndex && _info.equipCardId != 0)
				return _info;
		}
		return null;
	}
	
	/// <summary>
	/// Matches on equipCardId alone, so card sId 0 returns the pieces whose holder is 0.
	/// </summary>
	public List<EquipInfo> GetHeroEquip(long _cardSid)
	{
		List<EquipInfo> _getList = new List<EquipInfo>();
		foreach (EquipInfo _info in this.equipList.Values) 
		{
			if(_info.equipCardId == _cardSid)
				_getList.Add(_info);
		}
		return _getList;
	}
	
	/// <summary>
	/// Filters by the reference Index, worn or not.
	/// </summary>
	public List<EquipInfo> GetAllEquipsByType(EquipType _equipType)
	{
		List<EquipInfo> _getList = new List<EquipInfo>();
		foreach (EquipInfo _info in this.equipList.Values) 
		{
			if(_info.refEquip.Index == _equipType)
				_getList.Add(_info);
		}
		return _getList;
	}
	
	/// <summary>
	/// Pieces whose holder is 0 and whose reference Index matches the type.
	/// </summary>
	public List<EquipInfo> GetUnequipedEquipsByType(EquipType _equipType)
	{
		List<EquipInfo> _getList = new List<EquipInfo>();
		foreach (EquipInfo _info in this.equipList.Values) 
		{
			if(_info.equipCardId == 0 && _info.refEquip.Index == _equipType)
				_getList.Add(_info);
		}
		return _getList;
	}
	
	/// <summary>
	/// Sums the per-type unworn counts over every EquipType value, None included, so each unworn
	/// piece counts once under its own Index.
	/// </summary>
	public int GetAllUnEquipedCount()
	{
		int count = 0;
		foreach(EquipType equipType in Enum.GetValues(typeof(EquipType)))
		{
			List<EquipInfo> list = GetUnequipedEquipsByType(equipType);
			count += list.Count;
		}
		return count;
	}
	
	/// <summary>
	/// For cells 1 to 6 in turn, asks to put on the strongest unworn piece of the matching type
	/// when the cell is empty or holds a weaker piece by GetPower. It only sends requests, and
	/// nothing changes locally until replies arrive, so the piece picked for cell 5 has to be taken
	/// out of cell 6's choices by hand.
	/// </summary>
	public void AutoMatchingEquip(long _cardSid)
	{
		List<EquipInfo> _list = new List<EquipInfo>();
		EquipInfo _eq = null;
		for (int i=1;i<7;i++) 
		{
			EquipType _equipType = CellIndexToEquipType(i);
			// Cells 1 to 4 each fetch their own unworn list.
			if(i<5)
			{
				_list = GetUnequipedEquipsByType(_equipType);
			}
			else if(i==5)
			{
				// Cells 5 and 6 share the Special type. Cell 6 does not fetch again and reuses
				// this list.
				_list = new List<EquipInfo>(GetUnequipedEquipsByType(_equipType));
			}
			else  if(i == 6 && _eq!=null)//去除已穿戴的对应该卡牌的特殊装备6的装备
			{
				_list.Remove(_eq);//剔除部位5的装备
			}
			// An empty list skips the cell. This includes cell 6 when the one Special piece was
			// already picked for cell 5.
			if (_list.Count == 0)
				continue;
			// ComparerEquipInfo puts the highest GetPower first, so index 0 is the candidate.
			_list.Sort (ComparerEquipInfo);
			EquipInfo _onEq = GetEquipInfo(_cardSid, i);
			if(_onEq == null)
			{
					if(i == 5)//记录部位5剔除部位6的信息
					{
						_eq = _list[0];//获取部位5的装备
					}
					Send_PutonEquip(_list[0].sId, _cardSid);
			}
			else//原处已装备装备	
			{
				// Replaces only when the candidate is strictly stronger, so equal power keeps the
				// worn piece.
				if(_onEq.GetPower() < _list[0].GetPower())
				{
					if( i == 5 )//记录部位5剔除部位6的信息
					{
						_eq = _list[0];//获取部位5的装备
					}
					Send_PutonEquip(_list[0].sId, _cardSid);
				}
			}
		}
	}
	
	/// <summary>
	/// Counts pieces worn by cards in the normal team's battle and reserve records for which
	/// EquipInfo.GetRefineCnt returns true. Null records are skipped. Each qualifying piece adds 1,
	/// whatever its own refine level.
	/// </summary>
	public int GetRefineCnt()
	{
		int _refineCnt = 0;
		for (int i = 0; i < CardTeamMgr.Instance.normalTeam.recordBattle.Count; i++) 
		{
			if (CardTeamMgr.Instance.normalTeam.recordBattle[i] != null)
			{
				List<EquipInfo> _equipInfoList = GetHeroEquip (CardTeamMgr.Instance.normalTeam.recordBattle [i].sId);
				for (int j = 0; j < _equipInfoList.Count; j++) 
				{
					if (_equipInfoList [j].GetRefineCnt ())
						_refineCnt++;
				}
			}
		}
		
		for (int i = 0; i < CardTeamMgr.Instance.normalTeam.recordReserve.Count; i++) 
		{
			if (CardTeamMgr.Instance.normalTeam.recordReserve[i] != null) 
			{
				List<EquipInfo> _equipInfoList = GetHeroEquip (CardTeamMgr.Instance.normalTeam.recordReserve[i].sId);
				for (int j = 0; j < _equipInfoList.Count; j++) 
				{
					if (_equipInfoList[j].GetRefineCnt ())
						_refineCnt++;
				}
			}
		}
		return _refineCnt;
	}
	
	/// <summary>
	/// Starts from runes only, not chips, removes those with quality 3 and up, and sorts the rest
	/// with Sort_Recyle_Melt_Chip.
	/// </summary>
	public List<RewardStruct> GetCanMergeRuneList()
	{
		List<RewardStruct> _list = GetRuneList ();
		_list.RemoveAll ((RewardStruct item) => {
			return item.quality >= 3;
		});
		
		_list.Sort (RewardStruct.Sort_Recyle_Melt_Chip);
		return _list;
	}
	
	/// <summary>
	/// True when the card wears any piece of the same nonzero set, and that includes _eq itself if
	/// this card wears it. Pieces with SuitID 0 are never set parts.
	/// </summary>
	public static bool IsEquipedSuitPart(long _cardSid,EquipInfo _eq)
	{
		if (_eq.refEquip.SuitID == 0)//非套装装备
			return false;
		List<EquipInfo> _list = ItemMgr.Instance.GetHeroEquip (_cardSid);
		foreach (EquipInfo _it in _list) 
		{
			if(_it.refEquip.SuitID != 0 && _it.refEquip.SuitID == _eq.refEquip.SuitID)
				return true;
		}
		return false;
	}
	
	//获取物品数量
	public static int GetItemCount(PrizeType _type, int _id)
	{
		// Currencies are read from player or guild data, and stock types go through this class's
		// counts. Equip counts pieces of the reference ID, not stacks. Any type not listed returns
		// 0.
		switch(_type)
		{
		case PrizeType.Gold:
			return PlayerInforMgr.Instance.playerInfo.money;
		case PrizeType.Friendship:
			return PlayerInforMgr.Instance.playerInfo.friendPoint;
		case PrizeType.Crystal:
			return PlayerInforMgr.Instance.playerInfo.crystal;
		case PrizeType.Activity:
			return PlayerInforMgr.Instance.playerInfo.activity;
		case PrizeType.GuildDonate:
			return GuildMgr.Instance.memberInfo.leftDonate;
		case PrizeType.FlameGold:
			return PlayerInforMgr.Instance.playerInfo.flameGold; 
		case PrizeType.TeamExp:
			return PlayerInforMgr.Instance.playerInfo.exp;
		case PrizeType.ExpDust:
			return PlayerInforMgr.Instance.playerInfo.expDust;
		case PrizeType.Item:
			return ItemMgr.Instance.GetItemCount(_id);
		case PrizeType.Card:
			return CardListMgr.Instance.GetCardCount(_id);
		case PrizeType.Equip:
			return ItemMgr.Instance.GetEquipList(_id).Count;
		case PrizeType.Equipchip:
			return ItemMgr.Instance.GetEquipChipCount(_id);
		case PrizeType.Cardchip:
			return ItemMgr.Instance.GetCardChipCount(_id);
		case PrizeType.DreamCoin:
			return PlayerInforMgr.Instance.playerInfo.dreamCoins;
		case PrizeType.SoulStone:
			return PlayerInforMgr.Instance.playerInfo.soulStone;
		case PrizeType.Rune:
			return ItemMgr.Instance.GetRuneCount(_id);
		case PrizeType.GuardianChip:
			return GuardianMgr.Instance.GetGuardianChip(_id).count;
		case PrizeType.GuardianMat:
			return PlayerInforMgr.Instance.playerInfo.guardian;
		case PrizeType.Platinum:
			return PlayerInforMgr.Instance.playerInfo.platinum;
		}
		return 0;
	}

	//获取物品消耗数量
	public static int GetConsumeCount(RewardStruct item,long _selfSid = 0)
	{
		// Uses only the reward's type and ID; its count plays no part.
		return GetConsumeCount (item.ItemType, item.ItemID, _selfSid);
	}
	
	/// <summary>
	/// Counts what could be spent. Equip: the consumable pieces of that reference ID minus the one
	/// whose sId is _selfSid, e.g. four pieces, one being the piece in use, give 3. Card: cards of
	/// that reference ID minus _selfSid and minus those PredicateCard removes. Other types fall
	/// back to GetItemCount.
	/// </summary>
	public static int GetConsumeCount(PrizeType _type, int _id, long _selfSid = 0)
	{
		int _count = 0;
		switch (_type) 
		{
		case PrizeType.Equip:
			List<EquipInfo> _eqList = ItemMgr.Instance.GetConsumeEquips(_id);
			int _selfIndex = _eqList.FindIndex((EquipInfo eq) => {
				return eq.sId == _selfSid;
			});
			if(_selfIndex != -1)//去除自己
				_eqList.RemoveAt(_selfIndex);
			_count = _eqList.Count;
			break;
		case PrizeType.Card:
			List<CardInfo> _cardList = CardListMgr.Instance.GetRefIDList(_id);
			_cardList.Sort(CardInfo.CompareSpendCard);
			int _index = _cardList.FindIndex((CardInfo card) => {
				return card.sId == _selfSid;
			});
			if(_index != -1)//去除自己
				_cardList.RemoveAt(_index);
			_cardList.RemoveAll(CardInfo.PredicateCard);
			_count = _cardList.Count;
			break;
		default:
			_count = GetItemCount(_type, _id);
			break;
		}
		return _count;
	}
	
	//获取可消耗装备，只存refid！无法计算绝对数量
	public List<EquipInfo> GetConsumeEquips(int _refId)
	{
		// Pieces PredicateConsume returns true for are removed, the same filter GetDonateEquipList
		// starts from.
		List<EquipInfo> _eq = GetEquipList (_refId);
		_eq.RemoveAll (EquipInfo.PredicateConsume);
		return _eq;
	}
	
	//洗炼道具数量
	public static int GetEquipWashNum()
	{
		return GetItemCount (PrizeType.Item, 93);
	}
	
	//获取通用碎片数量
	public int GetUniversalCount(int _starLevel)
	{
		// Looks up the item ID for the star level's universal chip in RefGeneral and returns how
		// many are held. Levels other than 3, 4 and 5 give 0. A missing key falls back to item ID
		// 0.
		int _universalCount = 0;
		if(_starLevel == 3)
			_universalCount = ItemMgr.Instance.GetItemCount(RefGeneral.GetIntValue("UniversalThreeStarCard", 0));
		if(_starLevel == 4)
			_universalCount = ItemMgr.Instance.GetItemCount(RefGeneral.GetIntValue("UniversalFourStarCard", 0));
		else if(_starLevel == 5)
			_universalCount = ItemMgr.Instance.GetItemCount(RefGeneral.GetIntValue("UniversalFiveStarCard", 0));
		return _universalCount;
	}
	
	//获取通用碎片名称
	public string GetUniversalName(int _starLevel)
	{
		// Same lookups as GetUniversalCount, returning the item's display name instead. Other
		// levels give an empty string.
		string _universalName = string.Empty;
		if(_starLevel == 3)
			_universalName = RefItem.GetRefItem(RefGeneral.GetIntValue("UniversalThreeStarCard", 0)).GetName();
		if(_starLevel == 4)
			_universalName = RefItem.GetRefItem(RefGeneral.GetIntValue("UniversalFourStarCard", 0)).GetName();
		else if(_starLevel == 5)
			_universalName = RefItem.GetRefItem(RefGeneral.GetIntValue("UniversalFiveStarCard", 0)).GetName();
		return _universalName;
	}
	
	//检测资源数量
	public static bool CheckItemCount(PrizeType _type, int _count, int _id, bool _pop = true, int _starLevel = 0)
	{
		// Currencies are checked, and any popup shown, by PlayerInforMgr.CheckCurrency, so
		// _starLevel does not apply to them.
		if (GeneralDefine.Instance.IsCurrency (_type))
			return PlayerInforMgr.Instance.CheckCurrency (_type, _count, _pop);
		
		if(_starLevel == 0)
		{
			if (GetItemCount (_type, _id) >= _count)
				return true;
		}
		else
		{
			// A nonzero star level lets universal chips of that level cover a shortfall: need 10,
			// hold 6 and 5 universal chips make 11, so the check passes. Nothing is deducted here.
			int _universalCount = ItemMgr.Instance.GetUniversalCount(_starLevel);
			if (GetItemCount (_type, _id) + _universalCount >= _count)
				return true;
		}
		// The popup is shown only on failure and only when _pop is set.
		if(_pop)
			WinMsg.SendMsg (WinMsgType.PopupItemNotEnough, new object[]{ _type, _id });
		return false;
	}
	
	
	/// <summary>
	/// Sorts by GetPower descending, then by EquipId ascending on a tie. Powers 300 and 500 put the
	/// 500 piece first; two pieces of power 400 with IDs 12 and 7 put ID 7 first.
	/// </summary>
	public static int ComparerEquipInfo(EquipInfo _eq1, EquipInfo _eq2)
	{
		int _ret = _eq2.GetPower ().CompareTo (_eq1.GetPower ());
		if (_ret == 0) 
		{
			_ret = _eq1.refEquip.EquipId.CompareTo(_eq2.refEquip.EquipId);
		}
		return _ret;
	}
	
	/// <summary>
	/// Orders pieces for choosing one card's gear in five groups, each sorted by ComparerEquipInfo:
	/// pieces this card wears, unworn pieces sharing a set with something it wears, unworn pieces
	/// in its fate list, pieces other cards wear, then the rest. A null card or list returns null.
	/// </summary>
	public static List<EquipInfo> GetSortedEquipList(CardInfo _card, List<EquipInfo> _origList)
	{
		if (_card == null || _origList == null)
			return null;
		
		List<EquipInfo> _goodListThis = new List<EquipInfo>();
		
		List<EquipInfo> _goodListCan = new List<EquipInfo>();
		List<EquipInfo> _goodListOther = new List<EquipInfo>();
		
		List<EquipInfo> _othListThis = new List<EquipInfo>();
		List<EquipInfo> _othListOther = new List<EquipInfo>();
		List<int> _fateEquipList = _card.cardData.GetCardFateEquipList();

		for (int i = 0; i < _origList.Count; i++) 
		{
			EquipInfo _eq = _origList[i];
			if (_eq.equipCardId != 0)
			{
				if(_eq.equipCardId == _card.sId)
					_othListThis.Add(_eq);
				else
					_othListOther.Add(_eq);
			}
			else
			{
				int _refIDToCheck = 0;
				if(_eq.refEquip.Quality == CardQuality_Type.Quality_Red)
				{//红色装备可以不同id,只要连带id相同即可
					_refIDToCheck = _eq.refEquip.ConnectionID;
				}
				else
				{
					_refIDToCheck = _eq.refEquip.EquipId;
				}
				// The fate check comes first, so a piece that is both in the fate list and part of
				// a worn set goes to the fate group.
				if (_fateEquipList.Contains(_refIDToCheck))
				{
					_goodListThis.Add(_eq);
				}
				else if (ItemMgr.IsEquipedSuitPart(_card.sId, _eq))
				{
					_goodListOther.Add(_eq);
				}
				else
				{
					_goodListCan.Add(_eq);
				}
			}
		}

		_othListThis.Sort(ComparerEquipInfo);
		_goodListThis.Sort(ComparerEquipInfo);
		_goodListOther.Sort(ComparerEquipInfo);

		_othListOther.Sort(ComparerEquipInfo);
		_goodListCan.Sort(ComparerEquipInfo);
		
		// The result reuses _othListThis and appends in this order, placing set parts ahead of
		// fate pieces.
		_othListThis.AddRange(_goodListOther);
		_othListThis.AddRange(_goodListThis);
		_othListThis.AddRange(_othListOther);
		_othListThis.AddRange(_goodListCan);
		
		return _othListThis;
	}
	
	//获取装备类型
	public static EquipType CellIndexToEquipType(int _cellIndex)
	{
		// Cells 5 and 6 both map to Special, which is why AutoMatchingEquip and RefreshEquip treat
		// those two cells together. Any other index gives None.
		switch(_cellIndex)
		{
		case 1:
			return EquipType.Weapon;
		case 2:
			return EquipType.Armor;
		case 3:
			return EquipType.Helmet;
		case 4:
			return EquipType.Trousers;
		case 5:
		case 6:
			return EquipType.Special;
		default:
			return EquipType.None;
		}
	}
	
	/// <summary>
	/// Recursively checks whether needCount of a rune can be merged from stock. Each call checks
	/// its own recipe's gold, then each material, going one recipe level down for any shortfall.
	/// </summary>
	public bool CanMergeRuneEnough(int runeId,int needCount)
	{
		RefRune refInfo = RefRune.GetRef(runeId);
		if(refInfo == null)
			return false;
		
		int costCount = refInfo.CostMaterialList.Count;
		if(costCount == 0)
			return false;
		
		// Gold is compared with this recipe's cost times needCount. Each recursive call makes its
		// own comparison for its own recipe.
		if(PlayerInforMgr.Instance.playerInfo.money < refInfo.CostGold * needCount)
			return false;
		
		for(int i=0;i<costCount;i++)
		{
			int _id = refInfo.CostMaterialList[i];
			int _count = refInfo.CostCountList[i] * needCount;
			int _runeCount = ItemMgr.Instance.GetRuneCount(_id);
			// A shortfall asks whether the missing amount can itself be merged: a recipe needs 3 B
			// per unit and needCount is 2, so 6 B are needed; holding 4 asks for 2 B. A material
			// with an empty cost list returns false, which ends the chain.
			if(_runeCount < _count)
			{
				bool canMakeUpReList = CanMergeRuneEnough(_id,_count - _runeCount);
				if(!canMakeUpReList)
					return false;
			}
		}
		
		return true;
	}

	/// <summary>
	/// Uses the same player-ID-plus-uniform-ID key that CheckIsNew writes.
	/// </summary>
	public bool CheckItemIsNew(int uniformItemId)
	{
		return ItemMgr.Instance.newItemList.ContainsKey (PlayerInforMgr.Instance.playerInfo.id.ToString () + uniformItemId);
	}
	
	/// <summary>
	/// Removes only the in-memory mark. The LocalSave key written by CheckIsNew stays, so
	/// CheckIsNew will not mark the item new again.
	/// </summary>
	public void SetItemCheck(int uniformItemId)
	{
		if(ItemMgr.Instance.newItemList.ContainsKey(PlayerInforMgr.Instance.playerInfo.id.ToString() + uniformItemId))
		{
			ItemMgr.Instance.newItemList.Remove(PlayerInforMgr.Instance.playerInfo.id.ToString() + uniformItemId);
		}
	}
	
	/// <summary>
	/// Never returns null. A missing rune yields a new object with count 0 that is not added to
	/// runeList, so changes to it are not stored.
	/// </summary>
	public RuneInfo.data GetRuneInfo(int runeId)
	{
		RuneInfo.data runeInfo = null;
		if (!this.runeList.TryGetValue(runeId, out runeInfo))
		{
			runeInfo = new RuneInfo.data();
			runeInfo.runeId = runeId;
			runeInfo.count = 0;
		}
		return runeInfo;
	}

	/// <summary>
	/// True when some empty rune slot (ID 0) can be filled now: the slot's needed rune has
	/// reference data, is held or can be merged once, and its NeedLevel is within the card's level.
	/// A needed rune with no reference data ends the search with false, even if a later slot could
	/// be filled.
	/// </summary>
	public bool HasRuneToHero(CardInfo cardInfo)
	{
		if(cardInfo == null)
			return false;

		int count = cardInfo.equipRuneId.Count;
		for (int i = 0; i < count; i ++)
		{
			int runeId = cardInfo.equipRuneId[i];
			if (runeId == 0)
			{
				int needId = cardInfo.cardData.GetNeedRuneId(cardInfo.quality, i);
				RefRune reRuneInfo = RefRune.GetRef(needId);
				if(reRuneInfo == null)
					return false;
				
				int hasCount = GetRuneCount(needId);
				if(hasCount == 0 && CanMergeRuneEnough(needId, 1) == false)
					continue;
				
				if(reRuneInfo.NeedLevel > cardInfo.level)
					continue;
				
				return true;
			}
		}
		return false;
	}

	public bool CheckEquipLimit(bool _pop = true)
	{
		return false;
	}
	
	/// <summary>
	/// Returns null when no signet with that refId is in signetList.
	/// </summary>
	public SignetInfo GetSignetInfo(int refId)
	{
		for(int i=0;i<signetList.Count;i++)
		{
			if(signetList[i].refId == refId)
				return signetList[i];
		}
		return null;
	}

	public GemInfo GetGemInfo(long _sId)
	{
		GemInfo _gemInfo = null;
		gemInfoList.TryGetValue (_sId, out _gemInfo);
		return _gemInfo;
	}

	/// <summary>
	/// Gems with equipedCardSid 0 are the unequipped ones.
	/// </summary>
	public List<GemInfo> GetUnEquipedGem()
	{
		List<GemInfo> list = new List<GemInfo> ();
		foreach(var gem in gemInfoList.Values)
		{
			if(gem.equipedCardSid == 0)
				list.Add(gem);
		}
		return list;
	}

	//背包宝石数量显示
	public string GemCountView()
	{
		// E.g. 12 unequipped gems with limit 10 select the second colour tag and give a coloured
		// "12" followed by "/10". At 10 or fewer the first tag is used.
		int _num = GetUnEquipedGem ().Count;
		int _limit = limitGemNum;
		string _color = _num <= _limit ? "[00FF00]" : "[FF0000]";

		return _num.ToString().FormatColorString(_color) + "/" + _limit;
	}

	public bool CheckLimitGem(bool _pop = true)
	{
		return false;
	}
	#region Handler
	/// <summary>
	/// Full replace: clearing first removes items the server no longer lists. Then a single UI
	/// update is sent after all entries are set.
	/// </summary>
	void OnGetItemList(NetworkPacket _msg)
	{
		S_ItemList.data _rcv = _msg.GetPacketData<S_ItemList.data>();
		itemList.Clear();
		for (int i=0; i< _rcv.list.Count; i++) 
		{
			RefreshItem(_rcv.list[i]);
		}
		WinMsg.SendMsg (WinMsgType.UpdateUniformItem, new object[] { PrizeType.Item});
		ActivityMgr.Instance.RefreshRedFlag();
	}
	
	/// <summary>
	/// Stacks onto an existing entry, or creates one with its reference data first. The gain time
	/// is overwritten by the packet's value on each add.
	/// </summary>
	void OnAddItem(NetworkPacket _msg)
	{
		S_AddItem.data _rcv = _msg.GetPacketData<S_AddItem.data>();
		ItemInfo _info = null;
		if (!this.itemList.TryGetValue (_rcv.itemId,out _info)) 
		{
			_info = new ItemInfo();
			_info.refItem = RefItem.GetRefItem(_rcv.itemId);
			this.itemList.Add(_rcv.itemId,_info);
		}
		_info.gainTime = _rcv.gainTimeS;
		_info.count += _rcv.count;
		if (_rcv.itemId == 100) 
		{
			WinMsg.SendMsg (WinMsgType.GetEvolveStone,new object[]{0});
		}
		WinMsg.SendMsg (WinMsgType.UpdateUniformItem, new object[] { PrizeType.Item});

		CheckIsNew(PrizeType.Item, _rcv.itemId);
		ActivityMgr.Instance.RefreshRedFlag();
	}
	
	/// <summary>
	/// Marks an item new only the first time this player gets it: if the key is in neither
	/// newItemList nor LocalSave, it is added to both. Later calls find the LocalSave key and do
	/// nothing, even after SetItemCheck clears the in-memory mark.
	/// </summary>
	void CheckIsNew(PrizeType type, int itemId)
	{
		int uniformItemId = RefUniformItem.GetUniformItemId(type, itemId);
		if(ItemMgr.Instance.newItemList.ContainsKey(PlayerInforMgr.Instance.playerInfo.id.ToString() + uniformItemId) == false
		   && !LocalSave.HasKey(PlayerInforMgr.Instance.playerInfo.id.ToString() + uniformItemId))
		{
			ItemMgr.Instance.newItemList.Add(PlayerInforMgr.Instance.playerInfo.id.ToString() + uniformItemId, uniformItemId);
			LocalSave.SetString(PlayerInforMgr.Instance.playerInfo.id.ToString() + uniformItemId, "1");
		}
	}
	
	/// <summary>
	/// Clamps at 0 with Mathf.Max and drops the entry there, e.g. holding 3 and deleting 5 removes
	/// the item. An unknown item ID changes nothing, but the UI is still notified.
	/// </summary>
	void OnDelItem(NetworkPacket _msg)
	{
		S_DelItem.data _rcv = _msg.GetPacketData<S_DelItem.data> ();
		ItemInfo _info = null;
		if (this.itemList.TryGetValue (_rcv.itemId, out _info)) 
		{
			_info.count = Mathf.Max(0,_info.count - _rcv.count);
			if(_info.count == 0)
			{
				this.itemList.Remove(_rcv.itemId);
			}
		}
		WinMsg.SendMsg (WinMsgType.UpdateUniformItem, new object[] { PrizeType.Item});
		ActivityMgr.Instance.RefreshRedFlag();
	}
	
	/// <summary>
	/// On success shows the gold gained as price times count, e.g. price 20 and count 3 show 60.
	/// The gold balance itself is not changed here. A missing reference entry returns without
	/// showing anything.
	/// </summary>
	void OnSellItem(NetworkPacket _msg)
	{
		S_SellItem.data _rcv = _msg.GetPacketData<S_SellItem.data> ();
		if(_rcv.res == ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
		{
			RefUniformItem _itemRef = RefUniformItem.GetRef(_rcv.itemId);
			if(_itemRef == null)
				return;
			
			RewardStruct _gold = new RewardStruct(PrizeType.Gold,0,_itemRef.Price * _rcv.count);
			List<RewardStruct> _rewardList = new List<RewardStruct>();
			_rewardList.Add(_gold);
			WinMsg.SendMsg (WinMsgType.GetReward,new object[]{ _rewardList });
		}
		else
		{
			GameMessage.ShowMessage("SellFail");
		}
	}
	
	/// <summary>
	/// Full replace. Each chipId must appear only once in the packet, since Dictionary.Add throws
	/// on a repeated key.
	/// </summary>
	void OnGetEquipchipList(NetworkPacket _msg)
	{
		S_EquipchipList.data _rcv = _msg.GetPacketData<S_EquipchipList.data>();
		equipChipList.Clear();
		foreach (EquipchipInfo.data _data in _rcv.list) 
		{
			this.equipChipList.Add(_data.chipId,_data);
		}
		WinMsg.SendMsg (WinMsgType.UpdateUniformItem, new object[] { PrizeType.Equipchip});
	}
	
	/// <summary>
	/// Can also lower counts: the packet count is added to the stored one, and the entry is removed
	/// at 0 or below. A chip not yet stored is created with the packet's count as sent.
	/// </summary>
	void OnAddEquipchip(NetworkPacket _msg)
	{
		S_AddEquipchip.data _rcv = _msg.GetPacketData<S_AddEquipchip.data>();
		EquipchipInfo.data _data = null;
		if (this.equipChipList.TryGetValue (_rcv.chipId,out _data)) 
		{
			_data.count = _data.count + _rcv.count;
			if(_data.count <= 0)
				this.equipChipList.Remove(_rcv.chipId);
		}
		else
		{
			_data = new EquipchipInfo.data();
			_data.chipId = _rcv.chipId;
			_data.count = _rcv.count;
			this.equipChipList.Add(_data.chipId,_data);
		}
		WinMsg.SendMsg (WinMsgType.UpdateUniformItem, new object[] { PrizeType.Equipchip});

		CheckIsNew(PrizeType.Equipchip, _rcv.chipId);
	}
	
	/// <summary>
	/// Subtracts and removes at 0 or below, e.g. 5 held minus 7 removes the entry. An unknown
	/// chipId changes nothing apart from the UI message.
	/// </summary>
	void OnDelEquipchip(NetworkPacket _msg)
	{
		S_DelEquipchip.data _rcv = _msg.GetPacketData<S_DelEquipchip.data> ();
		EquipchipInfo.data _data = null;
		if (this.equipChipList.TryGetValue (_rcv.chipId,out _data)) 
		{
			_data.count = _data.count - _rcv.count;
			if(_data.count <= 0)
				this.equipChipList.Remove(_rcv.chipId);
		}
		WinMsg.SendMsg (WinMsgType.UpdateUniformItem, new object[] { PrizeType.Equipchip});
	}
	
	/// <summary>
	/// Full replace. As with equipment chips, a repeated chipId in one packet makes Dictionary.Add
	/// throw.
	/// </summary>
	void OnGetCardchipList(NetworkPacket _msg)
	{
		S_CardchipList.data _rcv = _msg.GetPacketData<S_CardchipList.data>();
		cardchipList.Clear();
		foreach (CardchipInfo.data _data in _rcv.list) 
		{
			this.cardchipList.Add(_data.chipId,_data);
		}
		WinMsg.SendMsg (WinMsgType.UpdateUniformItem, new object[] { PrizeType.Cardchip});
	}
	
	/// <summary>
	/// Unlike OnAddEquipchip, the count is only added and no entry is removed here.
	/// </summary>
	void OnAddCardchip(NetworkPacket _msg)
	{
		S_AddCardchip.data _rcv = _msg.GetPacketData<S_AddCardchip.data> ();
		CardchipInfo.data _data = null;
		if (!this.cardchipList.TryGetValue (_rcv.chipId, out _data)) 
		{
			_data = new CardchipInfo.data();
			_data.chipId = _rcv.chipId;
			this.cardchipList.Add(_data.chipId,_data);
		}
		_data.count += _rcv.count;
		WinMsg.SendMsg (WinMsgType.UpdateUniformItem, new object[] { PrizeType.Cardchip});

		CheckIsNew(PrizeType.Cardchip, _rcv.chipId);
	}
	
	void OnDelCardchip(NetworkPacket _msg)
	{
		S_DelCardchip.data _rcv = _msg.GetPacketData<S_DelCardchip.data>();
		CardchipInfo.data _data = null;
		if (this.cardchipList.TryGetValue (_rcv.chipId,out _data)) 
		{
			_data.count = _data.count - _rcv.count;
			if(_data.count <= 0)
				this.cardchipList.Remove(_rcv.chipId);
		}
		WinMsg.SendMsg (WinMsgType.UpdateUniformItem, new object[] { PrizeType.Cardchip});
	}
	
	void OnSynthesisCard(NetworkPacket _msg)
	{
		S_SynthesisCard.data _rcv = _msg.GetPacketData<S_SynthesisCard.data>();
		switch (_rcv.res) 
		{
		case ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS:
			break;
		default:
			GameMessage.ShowMessage(_rcv.res.ToString());
			break;
		}
	}
	
	/// <summary>
	/// Each piece goes through RefreshEquip on a cleared store, so each one is a new entry and the
	/// red-quality swap cannot run. RefreshEquip sends one UI update per piece, and an empty list
	/// sends none.
	/// </summary>
	void OnGetEquipList(NetworkPacket _msg)
	{
		S_EquipList.data _rcv = _msg.GetPacketData<S_EquipList.data>();
		equipList.Clear ();
		for (int i=0; i< _rcv.lst.Count; i++) 
		{
			RefreshEquip(_rcv.lst[i]);
		}
	}
	
	void OnSynthesisEquip(NetworkPacket _msg)
	{
		S_SynthesisEquip.data _rcv = _msg.GetPacketData<S_SynthesisEquip.data>();
		switch (_rcv.res) 
		{
		case ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS:
			break;
		default:
			GameMessage.ShowMessage(_rcv.res.ToString());
			break;
		}
	}
	
	void OnPutonEquip(NetworkPacket _msg)
	{
		S_PutonEquip.data _rcv = _msg.GetPacketData<S_PutonEquip.data>();
		if (!_rcv.success) 
		{
			return;
		}
	}
	
	void OnTakedownEquip(NetworkPacket _msg)
	{
		S_TakedownEquip.data _rcv = _msg.GetPacketData<S_TakedownEquip.data>();
		if (!_rcv.success) 
		{
			return;
		}
	}
	
	void OnEnhanceEquip(NetworkPacket _msg)
	{
		S_EnhanceEquip.data _rcv = _msg.GetPacketData<S_EnhanceEquip.data>();
		switch (_rcv.res) 
		{
		case ProtoEnum.EnhanceEquipResult.ENHANCE_EQUIP_SUCCESS:
			break;
		default:
			break;
		}
	}
	
	/// <summary>
	/// RefreshEquip decides from the stored entry whether the piece is new, moved or changed.
	/// </summary>
	void OnAddEquip(NetworkPacket _msg)
	{
		S_AddEquip.data _rcv = _msg.GetPacketData<S_AddEquip.data>();
		RefreshEquip (_rcv.newEquip);
	}
	
	void OnDelEquip(NetworkPacket _msg)
	{
		S_DelEquip.data _rcv = _msg.GetPacketData<S_DelEquip.data>();
		DeleteEquip (_rcv.sId);
	}
	
	/// <summary>
	/// Same path as OnAddEquip, so holder and cell changes update card set records here too.
	/// </summary>
	void OnUpdateEquipInfo(NetworkPacket _msg)
	{
		S_UpdateEquipInfo.data _rcv = _msg.GetPacketData<S_UpdateEquipInfo.data>();
		RefreshEquip(_rcv.info);
	}
	
	void OnS0850_PutonEquipSpecial(NetworkPacket _msg)
	{
		S_PutonEquipSpecial.data _rcv = _msg.GetPacketData<S_PutonEquipSpecial.data>();
		if (!_rcv.success) 
		{
			return;
		}
	}
	
	/// <summary>
	/// Clears the holder field on each listed piece and takes the piece out of that card's set
	/// bonuses, since a later update no longer sees the holder. The UI is not updated here.
	/// </summary>
	void OnS0851_TakedownEquipList(NetworkPacket _msg)
	{
		S_TakedownEquipList.data _rcv = _msg.GetPacketData<S_TakedownEquipList.data>();
		foreach(long _id in _rcv.sId)
		{
            var _eq = ItemMgr.Instance.GetEquipInfo(_id);
			if (_eq != null)
			{
				// The card is found from equipCardId before that field is cleared below, so that
				// order is needed to reach the holder at all.
				CardInfo _card = CardListMgr.Instance.GetPlayerCardInfo (_eq.equipCardId);
				if (_card != null)
				{
					// Set records are removed by the piece's reference SuitID and EquipId.
					_card.RemoveCardSuitEquip(_eq.refEquip.SuitID, _eq.refEquip.EquipId);
					_card.RefreshSuitAttrs();
				}
				// With the holder cleared, a later RefreshEquip for this piece sees a previous
				// holder of 0.
				_eq.equipCardId = 0;
			}
		}
	}
	
	/// <summary>
	/// Full replace keyed by runeId. A repeated runeId in one packet makes Dictionary.Add throw.
	/// </summary>
	void OnRuneList(NetworkPacket _msg)
	{
		S_RuneList.data _rcv = _msg.GetPacketData<S_RuneList.data>();
		this.runeList.Clear();
		foreach (RuneInfo.data _data in _rcv.lst) 
		{
			this.runeList.Add(_data.runeId, _data);
		}
		WinMsg.SendMsg(WinMsgType.UpdateUniformItem, new object[] {PrizeType.Rune});
	}
	
	/// <summary>
	/// On failure the server's current counts for the listed materials overwrite the local ones,
	/// but only for runes already stored; materials missing locally are not added.
	/// </summary>
	void OnSynthesisRune(NetworkPacket _msg)
	{
		S_SynthesisRune.data _rcv = _msg.GetPacketData<S_SynthesisRune.data>();
		if (_rcv.res == ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS) 
		{
			GameMessage.ShowMessage("SynthesisSuccess");
		}
		else 
		{
			GameMessage.ShowMessage(_rcv.res.ToString());
			
			for (int i = 0; i < _rcv.currMaterial.Count; i ++)
			{
				RuneInfo.data runeData = null;
				if (this.runeList.TryGetValue(_rcv.currMaterial[i].itemID, out runeData))
				{
					runeData.count = _rcv.currMaterial[i].count;
					WinMsg.SendMsg(WinMsgType.UpdateRuneCount, new object[] {_rcv.currMaterial[i].itemID});
				}
			}

			WinMsg.SendMsg(WinMsgType.UpdateUniformItem, new object[] {PrizeType.Rune});
		}
	}
	
	/// <summary>
	/// Creates the entry at count 0 when absent, then adds the packet count. The per-rune count
	/// message goes out before the general update.
	/// </summary>
	void OnAddRune(NetworkPacket _msg)
	{
		S_AddRune.data _rcv = _msg.GetPacketData<S_AddRune.data>();
		RuneInfo.data runeData = null;
		if (!this.runeList.TryGetValue(_rcv.runeId, out runeData))
		{
			runeData = new RuneInfo.data();
			runeData.runeId = _rcv.runeId;
			this.runeList.Add(_rcv.runeId, runeData);
		}
		runeData.count += _rcv.count;
		WinMsg.SendMsg(WinMsgType.UpdateRuneCount, new object[] {_rcv.runeId});
		WinMsg.SendMsg(WinMsgType.UpdateUniformItem, new object[] {PrizeType.Rune});

		CheckIsNew(PrizeType.Rune, _rcv.runeId);
	}
	
	void OnDelRune(NetworkPacket _msg)
	{
		S_DelRune.data _rcv = _msg.GetPacketData<S_DelRune.data>();
		DelOneRune(_rcv.runeId, _rcv.count);

		WinMsg.SendMsg(WinMsgType.UpdateUniformItem, new object[] {PrizeType.Rune});
	}
	
	/// <summary>
	/// runeIds and countList are read by the same index, so countList must be at least as long as
	/// runeIds.
	/// </summary>
	void OnDelRuneList(NetworkPacket _msg)
	{
		S_DelRuneList.data _rcv = _msg.GetPacketData<S_DelRuneList.data>();
		for (int i = 0; i < _rcv.runeIds.Count; i ++) 
		{
			DelOneRune(_rcv.runeIds[i], _rcv.countList[i]);
		}

		WinMsg.SendMsg(WinMsgType.UpdateUniformItem, new object[] {PrizeType.Rune});
	}

	/// <summary>
	/// Subtracts and removes at 0 or below. An unknown runeId changes nothing, but both UI messages
	/// are still sent.
	/// </summary>
	void DelOneRune(int runeId, int count)
	{
		RuneInfo.data runeData = null;
		if (this.runeList.TryGetValue(runeId, out runeData))
		{
			runeData.count = runeData.count - count;
			if(runeData.count <= 0)
				this.runeList.Remove(runeId);
		}
		
		WinMsg.SendMsg(WinMsgType.UpdateRuneCount, new object[] {runeId});
		WinMsg.SendMsg(WinMsgType.UpdateUniformItem, new object[] {PrizeType.Rune});
	}
	
	/// <summary>
	/// Stops at the first category that has a new mark.
	/// </summary>
	public bool BagHasNew()
	{
		return RuneHasNew() || RuneChipHasNew() || ItemHasNew() || CardChipHasNew() || EquipchipHasNew();
	}
	
	/// <summary>
	/// Splits runes from chips with IsChip, where GetRuneList uses RuneType.
	/// </summary>
	public bool RuneHasNew()
	{
		foreach (RuneInfo.data rune in this.runeList.Values) 
		{
			if(rune == null)
				continue;

			RefRune runeRef = RefRune.GetRef(rune.runeId);
			if(runeRef == null)
				continue;
			
			if(runeRef.IsChip())
				continue;
			
			int uniformItemId = RefUniformItem.GetUniformItemId(PrizeType.Rune, rune.runeId);
			if(ItemMgr.Instance.CheckItemIsNew(uniformItemId))
				return true;
		}
		return false;
	}
	
	public bool RuneChipHasNew()
	{
		foreach (RuneInfo.data rune in this.runeList.Values) 
		{
			if(rune == null)
				continue;
			
			RefRune runeRef = RefRune.GetRef(rune.runeId);
			if(runeRef == null)
				continue;
			
			if(runeRef.IsChip() == false)
				continue;
			
			int uniformItemId = RefUniformItem.GetUniformItemId(PrizeType.Rune, rune.runeId);
			if(ItemMgr.Instance.CheckItemIsNew(uniformItemId))
				return true;
		}
		return false;
	}
	
	/// <summary>
	/// Reads refItem.ID for each stored item, so each entry needs its reference data set.
	/// </summary>
	public bool ItemHasNew()
	{
		foreach (ItemInfo item in this.itemList.Values) 
		{
			int uniformItemId = RefUniformItem.GetUniformItemId(PrizeType.Item, item.refItem.ID);
			if(ItemMgr.Instance.CheckItemIsNew(uniformItemId))
				return true;
		}
		return false;
	}
	
	public bool CardChipHasNew()
	{
		foreach (CardchipInfo.data cardChip in this.cardchipList.Values) 
		{
			// Builds the uniform ID from type and chip ID, the same pair CheckIsNew used when the
			// chip arrived.
			int uniformItemId = RefUniformItem.GetUniformItemId(PrizeType.Cardchip, cardChip.chipId);
			if(ItemMgr.Instance.CheckItemIsNew(uniformItemId))
				return true;
		}
		
		return false;
	}
	
	public bool EquipchipHasNew()
	{
		foreach (EquipchipInfo.data equipChip in this.equipChipList.Values) 
		{
			int uniformItemId = RefUniformItem.GetUniformItemId(PrizeType.Equipchip, equipChip.chipId);
			if(ItemMgr.Instance.CheckItemIsNew(uniformItemId))
				return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Replaces the card's rune slot list with the packet's list, then lets RefreshRune work from
	/// it.
	/// </summary>
	void OnUpdateCardRuneList(NetworkPacket _msg)
	{
		S_UpdateCardRuneList.data _rcv = _msg.GetPacketData<S_UpdateCardRuneList.data>();
		CardInfo card = CardListMgr.Instance.GetPlayerCardInfo(_rcv.sId);
		card.equipRuneId = _rcv.runeIds;
		card.RefreshRune();
	}

	//signet
	void S1601_GetSignetInfo(NetworkPacket _msg)
	{
		// Builds the list from all reference signets rather than from the packet. Those whose ID
		// the packet lists are added as active, others only when IsDisplay is set, and the rest
		// are left out. Order follows the enumeration of RefSignet.signets.
		S_GetSignetInfo.data _rcv = _msg.GetPacketData<S_GetSignetInfo.data>();
		signetList.Clear ();
		List<RefSignet> _refList = new List<RefSignet>(RefSignet.signets.Values);
		for(int i=0;i<_refList.Count;i++)
		{
			RefSignet _refMsg = _refList[i];
			bool isActive = _rcv.signetRefid.Contains(_refMsg.ID);
			SignetInfo info = null;
			if(isActive)
			{
				info = new SignetInfo(_refMsg, true);
				signetList.Add(info);
			}
			else if(_refMsg.IsDisplay)
			{
				info = new SignetInfo(_refMsg, false);
				signetList.Add(info);
			}
		}
	}

	/// <summary>
	/// Full replace keyed by gemSid. The indexer keeps the last of any repeated sId instead of
	/// throwing.
	/// </summary>
	void S1602_GetGemInfo(NetworkPacket _msg)
	{
		S_GetGemInfo.data _rcv = _msg.GetPacketData<S_GetGemInfo.data> ();

		gemInfoList.Clear ();
		for (int i = 0; i < _rcv.gems.Count; i++) 
		{
			GemInfo _gemInfo = new GemInfo();
			_gemInfo.SetData(_rcv.gems[i]);
			gemInfoList [_gemInfo.gemSid] = _gemInfo;
		}
	}

	/// <summary>
	/// Success needs no local change here. Any other result is shown as a system notice using the
	/// result's text.
	/// </summary>
	void S1603_SettingGemToSignet(NetworkPacket _msg)
	{
		S_SettingGemToSignet.data _rcv = _msg.GetPacketData<S_SettingGemToSignet.data>();
		switch(_rcv.result)
		{
		case ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS:
			break;
		default:
			GameMessage.ShowSystemNotice (_rcv.result.ToString (), MessageWindowType.SystemPrompt);
			break;
		}
	}

	/// <summary>
	/// On success opens UnlockTipWindow with the activated signet's refId. signetList is not
	/// changed here.
	/// </summary>
	void S1605_ActiveSignet(NetworkPacket _msg)
	{
		S_ActiveSignet.data _rcv = _msg.GetPacketData<S_ActiveSignet.data>();
		switch(_rcv.result)
		{
		case ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS:
			WinMsg.SendMsg (WinMsgType.OpenWindow, new object[]{ "UnlockTipWindow", _rcv.signetRefid });
			break;
		default:
			GameMessage.ShowSystemNotice (_rcv.result.ToString (), MessageWindowType.SystemPrompt);
			break;
		}
	}

	/// <summary>
	/// On success the loop finds the upgraded gem by its sId and, if a card wears it, asks for that
	/// card's info again. The gem data itself is not changed here.
	/// </summary>
	void S1606_UpgradeGem(NetworkPacket _msg)
	{
		S_UpgradeGem.data _rcv = _msg.GetPacketData<S_UpgradeGem.data>();
		switch(_rcv.result)
		{
		case ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS:
			//刷新已装备宝石的卡牌
			foreach(var item in gemInfoList)
			{
				if(item.Key == _rcv.goadJewelSid && item.Value.equipedCardSid > 0)
				{
					CardListMgr.Instance.Send_GetCardInfo(item.Value.equipedCardSid);
				}
			}
			break;
		default:
			GameMessage.ShowSystemNotice (_rcv.result.ToString (), MessageWindowType.SystemPrompt);
			break;
		}
	}

	void S1607_EquipSignet(NetworkPacket _msg)
	{
		S_EquipSignet.data _rcv = _msg.GetPacketData<S_EquipSignet.data>();
		switch(_rcv.result)
		{
		case ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS:
			break;
		default:
			GameMessage.ShowSystemNotice (_rcv.result.ToString (), MessageWindowType.SystemPrompt);
			break;
		}
	}

	/// <summary>
	/// Adds or replaces by gemSid. Unlike S1602 the store is not cleared first.
	/// </summary>
	void S1608_AddGemInfo(NetworkPacket _msg)
	{
		S_AddGemInfo.data _rcv = _msg.GetPacketData<S_AddGemInfo.data> ();
		for (int i = 0; i < _rcv.gem.Count; i++) 
		{
			GemInfo _gemInfo = new GemInfo();
			_gemInfo.SetData(_rcv.gem[i]);
			gemInfoList [_gemInfo.gemSid] = _gemInfo;
		}
	}
	//洗炼处理
	void S1110_WashEquip(NetworkPacket _msg)
	{
		// Only failure is handled, by showing the result text. Success changes nothing here.
		S_WashEquip.data _rcv = _msg.GetPacketData<S_WashEquip.data> ();
		if (_rcv.result != ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS)
		{
			GameMessage.ShowMessage(_rcv.result.ToString());
			return;
		}
	}

	void S1112_RefineEquip(NetworkPacket _msg)
	{
		// Failure shows a system notice. Success makes no local change in this handler.
		S_RefineEquip.data _rcv = _msg.GetPacketData<S_RefineEquip.data>();
		switch(_rcv.result)
		{
		case ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS:
			break;
		default:
			GameMessage.ShowSystemNotice (_rcv.result.ToString (), MessageWindowType.SystemPrompt);
			break;
		}
	}

	void S1113_RedEquip(NetworkPacket _msg)
	{
		// Same handling as the refine reply: a notice on failure, nothing on success.
		S_RedEquip.data _rcv = _msg.GetPacketData<S_RedEquip.data>();
		switch(_rcv.result)
		{
		case ProtoEnum.GeneralErrorResult.GENERAL_SUCCESS:
			break;
		default:
			GameMessage.ShowSystemNotice (_rcv.result.ToString (), MessageWindowType.SystemPrompt);
			break;
		}
	}
	#endregion
	/// <summary>
	/// The request methods below only send. State changes when the matching handler receives the
	/// reply.
	/// </summary>
	public void Send_RequireItemList()
	{
		Session.session.Send (make_C0801_ItemList.Make ());
	}
	
	public void Send_SellItem(int _itemId, int _count)
	{
		Session.session.Send (make_C0804_SellItem.Make (_itemId, _count));
	}
	
	/// <summary>
	/// Two local checks run in order before sending, first the activity cap, then the card limit.
	/// Either one returning true cancels the request.
	/// </summary>
	public void Send_UseItem(int _itemId, int _count)
	{
        if (CheckHpMore(_itemId, _count))
            return;
		if (CardListMgr.Instance.CheckLimitCard ()) 
			return;
		
		Session.session.Send (make_C0805_UseItem.Make (_itemId, _count));
	}

	/// <summary>
	/// Applies only to item IDs 98 and 103. The activity value of the item's first reward, times
	/// the count, is added to the current activity, and a total over 999 blocks the use with a
	/// popup. E.g. activity 950, 30 per item and count 2 give 1010, so it returns true. Other IDs
	/// or a missing reference return false. The item needs at least one reward entry.
	/// </summary>
	private bool CheckHpMore(int _itemId, int _count)
	{
		if (_itemId == 98 || _itemId == 103)
		{
			var item = RefItem.GetRefItem(_itemId);
			if (item == null)
				return false;
			int addHp = RefReward.GetValue(item.RewardList[0], PrizeType.Activity);
			if (PlayerInforMgr.Instance.playerInfo.activity + addHp * _count > 999)
			{
				WinMsg.SendMsg (WinMsgType.PopupItemOutLimit, new object[]{ PrizeType.Activity, _itemId, _count });
                return true;
			}
		}
        return false;
	}
	
	/// <summary>
	/// Card choices are checked against the card limit first. Only the chosen reward's uniform ID
	/// is sent, in a one-element list, together with selectNum.
	/// </summary>
	public void Send_SelectItem(int _itemId, RewardStruct _select,int selectNum)
	{
		if (_select.ItemType == PrizeType.Card && CardListMgr.Instance.CheckLimitCard ()) 
			return;
		
		List<int> _list = new List<int>();
		_list.Add(_select.UniformID);
		Session.session.Send (make_C0806_SelectItem.Make (_itemId, _list,selectNum));
		
	}
	
	public void Send_RequireEquipchipList()
	{
		Session.session.Send (make_C0811_EquipchipList.Make ());
	}
	
	public void Send_RequireCardchipList()
	{
		Session.session.Send (make_C0831_CardchipList.Make ());
	}

	/// <summary>
	/// Checks the card limit before asking for synthesis.
	/// </summary>
	public void Send_SynthesisCard(int _chipID, int _count)
	{
		if (CardListMgr.Instance.CheckLimitCard ()) 
			return;
		Session.session.Send (make_C0834_SynthesisCard.Make (_chipID, _count));
	}
	
	public void Send_RequireEquipList()
	{
		Session.session.Send (make_C0845_EquipList.Make ());
	}
	
	public void Send_SynthesisEquip(int _refid, int _count)
	{
		Session.session.Send (make_C0846_SynthesisEquip.Make (_refid, _count));
	}
	
	public void Send_PutonEquip(long _sid, long _cardSid)
	{
		Session.session.Send (make_C0847_PutonEquip.Make (_sid, _cardSid));
	}
	
	public void Send_TakedownEquip(long _sid)
	{
		Session.session.Send (make_C0848_TakedownEquip.Make (_sid));
	}
	
	public void Send_EnhanceEquip(long _sid, int _times)
	{
		Session.session.Send (make_C0849_EnhanceEquip.Make (_sid, _times));
	}
	
	/// <summary>
	/// Unlike Send_PutonEquip, this names the cell, which tells cell 5 from cell 6 for Special
	/// pieces.
	/// </summary>
	public void Send_0850_PutonEquipSpecial(long _sid, long _cardSid, int _cellIndex)
	{
		Session.session.Send (make_C0850_PutonEquipSpecial.Make(_sid, _cardSid, _cellIndex));
	}
	
	public void Send_0851_TakedownEquipList(List<long> sidList)
	{
		Session.session.Send (make_C0851_TakedownEquipList.Make(sidList));
	}
	
	public void Send_RuneList()
	{
		Session.session.Send(make_C0861_RuneList.Make());
	}
	
	public void Send_SynthesisRune(int runeId, int count)
	{
		Session.session.Send(make_C0862_SynthesisRune.Make(runeId, count));
	}
	
	public void Send_PutonRune(long cardSid, int runeId, int index)
	{
		Session.session.Send(make_C0863_PutonRune.Make(cardSid, runeId, index));
	}
	
	public void Send_CardQualityUpWithRune(long cardSid)
	{
		Session.session.Send(make_C0864_CardQualityUpWithRune.Make(cardSid));
	}

	//战魂升级开始
	public void C2204_RedUpgrade_BeginUpGrade(long _cardSid)
	{
		Session.session.Send(make_C2204_RedUpgrade_BeginUpGrade.Make(_cardSid));
	}
	//战魂升级
	public void C2201_RedUpgrade_UpGrade(long _cardSid)
	{
		Session.session.Send(make_C2201_RedUpgrade_UpGrade.Make(_cardSid));
	}
	//战魂升级加速
	public void C2203_RedUpgrade_FastUpGrade(long _cardSid)
	{
		Session.session.Send(make_C2203_RedUpgrade_FastUpGrade.Make(_cardSid));
	}

	/// <summary>
	/// The wash type is sent as its integer value.
	/// </summary>
	public void Send_C1110_WashEquip(long _eqSid, EquipWashType _washType, int _times)
	{
		Session.session.Send (make_C1110_WashEquip.Make (_eqSid, (int)_washType, _times));
	}

	public void Send_C1111_WashEquipAccept(long _eqSid)
	{
		Session.session.Send (make_C1111_WashEquipAccept.Make (_eqSid));
	}

	public void Send_C1601_GetSignetInfo()
	{
		Session.session.Send (make_C1601_GetSignetInfo.Make ());
	}
	
	public void Send_C1602_GetGemInfo()
	{
		Session.session.Send (make_C1602_GetGemInfo.Make ());
	}
	
	public void Send_C1603_SettingGemToSignet(List<long> gemSids, int signetRefid, long cardSid)
	{
		Session.session.Send (make_C1603_SettingGemToSignet.Make (gemSids, signetRefid, cardSid));
	}
	
	public void Send_C1605_ActiveSignet(int signetRefid)
	{
		Session.session.Send (make_C1605_ActiveSignet.Make (signetRefid));
	}
	
	/// <summary>
	/// goadJewelSid is the gem being upgraded. S1606 uses it to find the card that wears it and
	/// refresh that card.
	/// </summary>
	public void Send_C1606_UpgradeGem(List<long> stuffSidList, long goadJewelSid)
	{
		Session.session.Send (make_C1606_UpgradeGem.Make (stuffSidList, goadJewelSid));
	}
	
	public void Send_C1607_EquipSignet(int _refId, long _cardSid)
	{
		Session.session.Send (make_C1607_EquipSignet.Make (_refId, _cardSid));
	}

	public void Send_C1112_RefineEquip(long _eqSid)
	{
		Session.session.Send (make_C1112_RefineEquip.Make (_eqSid));
	}
	
	public void Send_C1113_RedEquip(long _eqSid)
	{
		Session.session.Send (make_C1113_RedEquip.Make (_eqSid));
	}
	
	public void Send_C11b0_PetChipList()
	{
		Session.session.Send (make_C11b0_PetChipList.Make ());
	}
}
