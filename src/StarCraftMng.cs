/*
 * Client-side manager for slot-machine lotteries and for a star-core board whose holes take inlaid
 * star-soul items. C2S methods send action-coded requests through NetMsgMng. Handlers registered
 * in Regist take the server replies, update the cached machine dictionary, the reward lists and
 * the hole list, and then fire the Action events that UI code subscribes to. Refresh and the two
 * RefreshXRedDot methods recompute red-point tips from that cache, from inventory counts and from
 * config tables; they run after server replies, backpack updates and base-property updates. Init
 * registers handlers, builds the compound and preview lists from config, resets isFirst and then
 * asks for hole info. The two comparer classes at the end order EquipmentInfo by Quality.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;




public class StarCraftMng
{
    /// <summary>
    /// Fixed star-core bag capacity, exposed read-only through CapacityOfStarCraftBag. Before a
    /// star-core draw it is compared with the number of star-soul items positioned past
    /// starsoulSlot8.
    /// </summary>
    private int capacityOfStarCraftBag = 50;
    // 当前转盘类型
    public TigerMachineType curMachineType;
    // 是否打开转盘，有播动画的情况
    public bool isTigerMachineOpened;

    /// <summary>
    /// Maps machine typeId to TigerMachineInfo. S2C_GotMachineFreeTime fills it by
    /// insert-or-replace, and Refresh reads it back through TigerMachineInfoDicById.
    /// </summary>
    protected FDictionary tigerMachineDic = new FDictionary();
    /// <summary>
    /// Holds only the entries of the latest draw result whose id is non-zero. It is cleared and
    /// refilled on each result packet.
    /// </summary>
    private List<tiger_machine_reward> rewardList = new List<tiger_machine_reward>();
    /// <summary>
    /// Preview EquipmentInfo for every entry of the latest draw result, including entries whose id
    /// is 0. C2S_AskReward hands it to RandomBoxReward.
    /// </summary>
    private List<EquipmentInfo> euqipmentList = new List<EquipmentInfo>();
    /// <summary>
    /// One entry per StarSoulBuyRef config row, kept sorted by SortID.
    /// </summary>
    private List<starCraftItemInfo> starCraftCompoundList = new List<starCraftItemInfo>();
    private List<starCraftItemInfo> previewStarCraftList = new List<starCraftItemInfo>();
    /// <summary>
    /// Rebuilt as a whole on each hole-info reply. Its elements are structs, so callers reading
    /// through StarCraftHoleList get copies.
    /// </summary>
    private List<StarCraftHole> starCraftHoleList = new List<StarCraftHole>();
    /// <summary>
    /// Set true when a draw result arrives and false when C2S_AskReward sends the claim.
    /// </summary>
    public bool rewardArrived;
    public bool isLotteryFinished = true;
    /// <summary>
    /// Set true by Init. While it is true, RefreshLotteryRedDot shows the hero-machine cost red
    /// point.
    /// </summary>
    public bool isFirst = true;
    /// <summary>
    /// Per-machine red-tip flags keyed by typeId. Refresh clears and rebuilds it; TigerRedTipDic
    /// returns false for ids it lacks.
    /// </summary>
    Dictionary<int, bool> tigerRedTipDic = new Dictionary<int, bool>();

    #region Event
    /// <summary>
    /// Every event below is null-checked before it is invoked, so having no subscriber is allowed.
    /// </summary>
    public Action OnLotteryEvent;
    public Action OnTigerMachineFreeTimeEvent;
    public Action OnSlotMachineSpitOutEvent;
    public Action OnUpdateCostHaveEvent;
    public Action OnBackPackUnEnougeEvent;
    public Action OnUpdateStarCraftHoleEvent;
    public Action OnStarCraftHoleInlayEvent;
    public Action OnStarCraftHoleReplaceEvent;
    /// <summary>
    /// Receives the star core id and its new level from the upgrade result, both cast to int.
    /// </summary>
    public Action<int, int> OnStarCraftUpgradeEvent;
    public Action OnStarCraftDeleteResultEvent;
    public Action OnTigerRedPointUpdate;
    #endregion

    /// <summary>
    /// With no instance on _mainPlayer, builds and initialises a new one. Otherwise it reuses the
    /// instance held by GameCenter.mainPlayerMng: it unregisters first and then runs Init again.
    /// </summary>
    public static StarCraftMng CreateNew(MainPlayerMng _mainPlayer)
    {
        if (_mainPlayer.starCraftMng == null)
        {
            StarCraftMng mng = new StarCraftMng();
            mng.Init(_mainPlayer);
            return mng;
        }
        else
        {
            // UnRegist has to come before Init, because Init calls Regist; without it every
            // handler and event subscription would be attached twice.
            GameCenter.mainPlayerMng.starCraftMng.UnRegist(_mainPlayer);
            GameCenter.mainPlayerMng.starCraftMng.Init(_mainPlayer);
            return GameCenter.mainPlayerMng.starCraftMng;
        }

    }

    /// <summary>
    /// Regist also sends the free-time request, so handlers are in place before any reply can
    /// arrive. The config lists are built before the hole request goes out.
    /// </summary>
    protected void Init(MainPlayerMng _mainPlayer)
    {
        Regist(_mainPlayer);
        InitStarCraftCompoundList();
        InitPreviewStarCraftList();
        isFirst = true;
        // The reply goes through S2C_StarCraftHoles, which rebuilds the hole list and recomputes
        // the star-core and lottery red points.
        C2S_AskStarCraftHolesInfo();
    }
    #region C2S
    // 请求转盘
    public void C2S_AskMachineFreeTime()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = 139;
        NetMsgMng.SendMsg(pt);
    }

    // 抽奖
    public void C2S_AskExcuteSlotMachine(int _slotMachineID, int _askType)
    {
        // _askType is the number of draws. For 1 or 10 it checks that the target bag has at least
        // that many free slots. Any other value skips the checks and is sent as is.
        if (_askType == 1)
        {
            if (curMachineType == TigerMachineType.STARCRAFTMAHINE)
            {
                // Free star-core slots are capacity minus star-soul items positioned past
                // starsoulSlot8. Example: capacity 50 with 49 such items leaves 1 free, so a
                // single draw passes while a ten-draw fails with client message 1114.
                if (CapacityOfStarCraftBag - GameCenter.mainPlayerMng.inventoryMng.GetItemListByEquiSlot(EquipSlot.starsoul).FindAll(item => item.Postion > (int)EquipSlot.starsoulSlot8).Count < 1)
                {
                    GameCenter.messageMng.AddClientMsg(1114);
                    return;
                }
            }
            else
            {
                // Non-star-core machines check the general bag instead: BagSumNum minus
                // BagItemNum. A shortfall shows message 18 and fires OnBackPackUnEnougeEvent.
                if (GameCenter.mainPlayerMng.inventoryMng.BagSumNum - GameCenter.mainPlayerMng.inventoryMng.BagItemNum < 1)
                {
                    GameCenter.messageMng.AddClientMsg(18);
                    if (OnBackPackUnEnougeEvent != null)
                    {
                        OnBackPackUnEnougeEvent();
                    }
                    return;
                }
            }
        }
        else if (_askType == 10)
        {
            if (curMachineType == TigerMachineType.STARCRAFTMAHINE)
            {
                if (CapacityOfStarCraftBag - GameCenter.mainPlayerMng.inventoryMng.GetItemListByEquiSlot(EquipSlot.starsoul).FindAll(item => item.Postion > (int)EquipSlot.starsoulSlot8).Count < 10)
                {
                    GameCenter.messageMng.AddClientMsg(1114);
                    return;
                }
            }
            else
            {
                if (GameCenter.mainPlayerMng.inventoryMng.BagSumNum - GameCenter.mainPlayerMng.inventoryMng.BagItemNum < 10)
                {
                    GameCenter.messageMng.AddClientMsg(18);
                    if (OnBackPackUnEnougeEvent != null)
                    {
                        OnBackPackUnEnougeEvent();
                    }
                    return;
                }
            }
        }
        // The request carries the machine id and the draw count as its two ulong data fields.
        pt_action_two_int_d012 pt = new pt_action_two_int_d012();
        pt.action = 126;
        pt.data_One = (ulong)_slotMachineID;
        pt.data_Two = (ulong)_askType;
        NetMsgMng.SendMsg(pt);
    }
    // 领取奖品
    public void C2S_AskReward(int _tigerTypeId)
    {
        // Sends the claim for _tigerTypeId and clears rewardArrived. If the last result produced
        // preview equipment and the current stage is a PlayGameStage, it sets gifttype and then
        // plays RandomBoxReward with that list.
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = 127;
        pt.data = (ulong)(_tigerTypeId);
        NetMsgMng.SendMsg(pt);
        rewardArrived = false;
        if (euqipmentList.Count > 0)
        {
            GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
            PlayGameStage stage = GameCenter.curGameStage as PlayGameStage;
            if(stage != null)
                stage.RandomBoxReward(euqipmentList);
        }
    }

    // 请求星盘孔洞信息
    public void C2S_AskStarCraftHolesInfo()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = 133;
        NetMsgMng.SendMsg(pt);
    }

    // 星核合成
    public void C2S_AskStarCraftCompound(int _sortID)
    {
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = 128;
        pt.data = (uint)_sortID;
        NetMsgMng.SendMsg(pt);
    }

    // 星核分解
    public void C2S_AskStarCraftDisInteGrate(List<id_list> _starCraftIDList)
    {
        // All star-core ids to resolve go out together in a single packet.
        pt_req_resolve_star_stone_d27a pt = new pt_req_resolve_star_stone_d27a();
        pt.ids = _starCraftIDList;
        NetMsgMng.SendMsg(pt);
    }

    // 星核镶嵌
    public void C2S_AskStarCraftInlay(int _starCraftIntanceID, int _InlayPos)
    {
        // Inlay and replace, just below, build the same packet and differ only in the action code,
        // 131 against 132.
        pt_action_two_int_d012 pt = new pt_action_two_int_d012();
        pt.action = 131;
        pt.data_One = (uint)_starCraftIntanceID;
        pt.data_Two = (uint)_InlayPos;
        NetMsgMng.SendMsg(pt);
    }
    // 星核替换
    public void C2S_AskStarCraftReplace(int _starCraftIntanceID, int _InlayPos) {
        pt_action_two_int_d012 pt = new pt_action_two_int_d012();
        pt.action = 132;
        pt.data_One = (uint)_starCraftIntanceID;
        pt.data_Two = (uint)_InlayPos;
        NetMsgMng.SendMsg(pt);
    }
    // 请求提星
    public void C2S_AskStarCraftUpgrade(int _starCraftInstanceID)
    {
        // A negative instance id sends nothing.
        if (_starCraftInstanceID < 0)
        {
            return;
        }
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = 130;
        pt.data = (ulong)_starCraftInstanceID;
        NetMsgMng.SendMsg(pt);
    }

    #endregion


    #region S2C
    protected void S2C_GotMachineFreeTime(Pt pt)
    {
        // A packet of any other type fails the cast and is ignored, with no refresh and no event.
        pt_tiger_machine_free_d281 tigerMachineFreeTimePt = pt as pt_tiger_machine_free_d281;

        if (tigerMachineFreeTimePt != null)
        {
            // Inserts or replaces by typeId, so a later entry with a repeated typeId overwrites an
            // earlier one. Refresh runs after the loop so the red tips see the whole update.
            for (int i = 0; i < tigerMachineFreeTimePt.free_data.Count; i++)
            {
                TigerMachineInfo _info = new TigerMachineInfo(tigerMachineFreeTimePt.free_data[i]);
                if (!tigerMachineDic.ContainsKey(_info.typeId))
                {
                    tigerMachineDic.Add(_info.typeId, _info);
                }
                else
                {
                    tigerMachineDic[_info.typeId] = _info;
                }
            }
            Refresh();
            if (OnTigerMachineFreeTimeEvent != null)
            {
                OnTigerMachineFreeTimeEvent();
            }
        }
    }

    /// <summary>
    /// Returns null for an unknown id. Refresh depends on this to skip machines the server has not
    /// reported.
    /// </summary>
    public TigerMachineInfo TigerMachineInfoDicById(int id)
    {
        if (tigerMachineDic.ContainsKey(id))
        {
            return tigerMachineDic[id] as TigerMachineInfo;
        }
        return null;
    }


    /// <summary>
    /// These getters return the live lists, so changes made by callers change this manager's state.
    /// </summary>
    public List<tiger_machine_reward> RewardList
    {
        get { return rewardList; }
    }

    public List<starCraftItemInfo> StarCraftCompoundList
    {
        get { return starCraftCompoundList; }
    }

    public List<starCraftItemInfo> PreviewStarCraftList
    {
        get { return previewStarCraftList; }
    }

    public List<StarCraftHole> StarCraftHoleList
    {
        get { return starCraftHoleList; }
    }

    // 抽奖奖励结果
    public void S2C_SlotMachineSpitOut(Pt _pt)
    {
        // A null packet does nothing. A non-null packet of another type leaves the lists untouched
        // but still runs the red-point refresh, the claim logic and the events below.
        if (_pt != null)
        {
            pt_tiger_machine_result_d276 tigerMachineResultPt = _pt as pt_tiger_machine_result_d276;
            if (tigerMachineResultPt != null)
            {
                // Both lists are cleared so they describe only this draw.
                rewardList.Clear();
                euqipmentList.Clear();
                for (int i = 0; i < tigerMachineResultPt.result.Count; i++)
                {
                    // Entries with id 0 are kept out of rewardList but still get a preview item,
                    // so the two lists can differ in length. Example: 10 results, 2 with id 0,
                    // give 8 rewards and 10 preview items.
                    if (tigerMachineResultPt.result[i].id != 0)
                    {
                        rewardList.Add(tigerMachineResultPt.result[i]);
                    }
                    int eid = (int)tigerMachineResultPt.result[i].item;
                    int num = (int)tigerMachineResultPt.result[i].num;
                    EquipmentInfo equipInfo = new EquipmentInfo(eid, num, EquipmentBelongTo.PREVIEW);
      
                    if (equipInfo != null)
                        euqipmentList.Add(equipInfo);
                }
            }
            // A draw spends cost items, so all three machines' affordability red points are
            // recomputed.
            RefreshLotteryRedDot(TigerMachineType.STARCRAFTMAHINE);
            RefreshLotteryRedDot(TigerMachineType.EQUIPRANDMACHINE);
            RefreshLotteryRedDot(TigerMachineType.HERORANDMACHINE);
            rewardArrived = true;
            // When the panel is open, the event is fired and the claim is left to its subscribers.
            // Otherwise the reward is claimed at once, using curMachineType's numeric value as the
            // type id. NONE only logs an error and claims nothing.
            if (isTigerMachineOpened)
            {
                if (OnSlotMachineSpitOutEvent != null)
                {
                    OnSlotMachineSpitOutEvent();
                }
            }
            else
            {
                if (curMachineType != TigerMachineType.NONE)
                {
                    C2S_AskReward((int)curMachineType);
                }
                else
                {
                    Debug.LogError("Method----->S2C_SlotMachineSpitOut:curMachineType is invalid");
                }
            }
            // Both events fire after every non-null result packet, whatever branch was taken
            // above.
            if (OnUpdateCostHaveEvent != null)
            {
                OnUpdateCostHaveEvent();
            }
            if (GameCenter.inventoryMng.DiamondBuyGoldSuccessEvent != null)
            {
                GameCenter.inventoryMng.DiamondBuyGoldSuccessEvent();
            }
        }
    }
    // 获取星核孔洞信息
    public void S2C_StarCraftHoles(Pt _pt)
    {
        if (_pt != null)
        {
            // Each info's id becomes HolePos and its stat becomes HoleState. SetHole then derives
            // the locked and inlaid flags from that state and the current inventory.
            pt_open_star_stone_hole_d277 starCraftHolePt = _pt as pt_open_star_stone_hole_d277;
            starCraftHoleList.Clear();
            for (int i = 0; i < starCraftHolePt.infos.Count; i++)
            {
                StarCraftHole starCrafthole;
                starCrafthole = new StarCraftHole();
                starCrafthole.HolePos = (int)starCraftHolePt.infos[i].id;
                starCrafthole.HoleState = (int)starCraftHolePt.infos[i].stat;
                // SetHole looks up inventory through GameCenter.mainPlayerMng.starCraftMng, so it
                // reads the instance that GameCenter holds.
                starCrafthole.SetHole();
                starCraftHoleList.Add(starCrafthole);
            }
            // The UI event fires first. The star-core red point is computed after it, from the
            // list that has just been rebuilt.
            if (OnUpdateStarCraftHoleEvent != null)
            {
                OnUpdateStarCraftHoleEvent();
            }
            RefreshStarCraftRedDot();
            RefreshLotteryRedDot(TigerMachineType.STARCRAFTMAHINE);
            RefreshLotteryRedDot(TigerMachineType.EQUIPRANDMACHINE);
            RefreshLotteryRedDot(TigerMachineType.HERORANDMACHINE);
        }
        else
        {
            Debug.LogError("S2C_StarCraftHoles _pt is null!");
        }
    }

    // 星盘操作结果，兼容镶嵌及替换
    public void S2C_StarCraftHoleOperator(Pt _pt)
    {
        if (_pt != null)
        {
            pt_star_stone_embed_result_d279 starCraftInlayOrReplacePt = _pt as pt_star_stone_embed_result_d279;
            // Action 1 fires the inlay event, 2 the replace event and 3 the delete event. Any
            // other value fires nothing.
            switch (starCraftInlayOrReplacePt.action)
            {
                case 1:
                    if (OnStarCraftHoleInlayEvent != null)
                    {
                        OnStarCraftHoleInlayEvent();
                    }
                    break;
                case 2:
                    if (OnStarCraftHoleReplaceEvent != null)
                    {
                        OnStarCraftHoleReplaceEvent();
                    }
                    break;
                case 3:
                    if (OnStarCraftDeleteResultEvent != null)
                    {
                        OnStarCraftDeleteResultEvent();
                    }
                    break;
            }
        }
        else
        {
            Debug.LogError("S2C_StarCraftHoleOperator :_pt is null");
            return;
        }
    }

    // 星核提升等级
    public void S2C_StarCraftUpGrade(Pt _pt)
    {
        if (_pt != null)
        {
            // A packet of another type fails the cast and fires nothing.
            pt_star_stone_up_result_d278 starCraftUpGradePt = _pt as pt_star_stone_up_result_d278;
            if (starCraftUpGradePt != null)
            {
                if (OnStarCraftUpgradeEvent != null)
                {
                    OnStarCraftUpgradeEvent((int)starCraftUpGradePt.id, (int)starCraftUpGradePt.lev);
                }
            }
        }
    }
    #endregion

    public int CapacityOfStarCraftBag
    {
        get
        {
            return capacityOfStarCraftBag;
        }
    }

    // 初始化星核合成列表
    void InitStarCraftCompoundList()
    {
        // Each StarSoulBuyRef row gives ItemID from itemID and SortID from id. The sort by
        // ascending SortID makes the list order independent of how the dictionary enumerates. A
        // null table leaves the list empty.
        starCraftCompoundList.Clear();
        FDictionary starSoulBuyDic = ConfigMng.Instance.GetStarSoulBuyRefTable();
        if (starSoulBuyDic != null)
        {
            foreach (object value in starSoulBuyDic.Values)
            {
                StarSoulBuyRef starSoulBuyRef = value as StarSoulBuyRef;
                starCraftItemInfo _info = new starCraftItemInfo();
                _info.ItemID = starSoulBuyRef.itemID;
                _info.SortID = starSoulBuyRef.id;
                StarCraftCompoundList.Add(_info);
            }
            starCraftCompoundList.Sort(delegate(starCraftItemInfo x, starCraftItemInfo y)
            {
                return x.SortID.CompareTo(y.SortID);
            });
        }
    }

    void InitPreviewStarCraftList()
    {
        previewStarCraftList.Clear();
        // One entry per StarSoulListRef row, with ItemID set to the row id. A value that is not a
        // StarSoulListRef logs an error and stops the loop, keeping the entries added so far.
        foreach (object value in ConfigMng.Instance.GetStarSoulListRefTable().Values)
        {
            starCraftItemInfo _info = new starCraftItemInfo();
            StarSoulListRef starSoulListRef = value as StarSoulListRef;
            if (starSoulListRef != null)
            {
                _info.ItemID = starSoulListRef.id;
                previewStarCraftList.Add(_info);
            }
            else
            {
                Debug.LogError("InitPreviewStarCraftList starSoulListRef is null");
                return;
            }
        }
    }

    /// <summary>
    /// FindAll builds a new list, so changes to the returned list do not alter the inventory's
    /// list.
    /// </summary>
    public List<EquipmentInfo> GetStarCraftItemListInlaied()
    {
        List<EquipmentInfo> equipSlotList;
        List<EquipmentInfo> itemList = GameCenter.mainPlayerMng.inventoryMng.GetItemListByEquiSlot(EquipSlot.starsoul);
        // Inlaid items are those positioned from starsoulSlot1 to starsoulSlot8.
        equipSlotList = itemList.FindAll(item => item.Postion >= (int)EquipSlot.starsoulSlot1 && item.Postion <= (int)EquipSlot.starsoulSlot8);
        return equipSlotList;
    }

    /// <summary>
    /// A hole position maps to item position starsoulSlot0 + _checkPos; for example, position 3
    /// looks for an item at starsoulSlot0 + 3. A null or empty list gives false.
    /// </summary>
    public bool CheckHoleIsInlaied(int _checkPos)
    {
        List<EquipmentInfo> itemList = GameCenter.mainPlayerMng.inventoryMng.GetItemListByEquiSlot(EquipSlot.starsoul);
        if (itemList == null || itemList.Count == 0) return false;
        EquipmentInfo _info = itemList.Find(item => item.Postion == ((int)EquipSlot.starsoulSlot0 + _checkPos));
        if (_info == null)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Uses the same starsoulSlot0 + _holePos mapping as CheckHoleIsInlaied. It returns the item
    /// found there, or null.
    /// </summary>
    public EquipmentInfo GetStarCraftInlieyInHole(int _holePos)
    {
        List<EquipmentInfo> itemList = GameCenter.mainPlayerMng.inventoryMng.GetItemListByEquiSlot(EquipSlot.starsoul);
        if (itemList == null || itemList.Count == 0) return null;
        EquipmentInfo _info = itemList.Find(item => item.Postion == ((int)EquipSlot.starsoulSlot0 + _holePos));
        if (_info == null)
        {
            return null;
        }
        return _info;
    }

    // 返回已经镶嵌的星核是否有跟_starCraftID是同种类
    public EquipmentInfo CheckSameStarCraftInlaied(int _starCraftID, int _pos)
    {
        // Returns the first inlaid item (positions starsoulSlot1 to starsoulSlot8) whose config
        // useType matches _starCraftID's and whose Postion differs from _pos. A missing config
        // entry on either side logs an error and returns null.
        List<EquipmentInfo> itemList = GameCenter.mainPlayerMng.inventoryMng.GetItemListByEquiSlot(EquipSlot.starsoul);
        if (itemList == null || itemList.Count == 0) return null;
        List<EquipmentInfo> _curItemList = itemList.FindAll(item => (item.Postion >= (int)EquipSlot.starsoulSlot1 && item.Postion <= (int)EquipSlot.starsoulSlot8));
        if (_curItemList == null && _curItemList.Count == 0)
        {
            return null;
        }
        StarSoulListRef standardStarSoulListRef = ConfigMng.Instance.GetStarSoulListRef(_starCraftID);
        if (standardStarSoulListRef == null) {
            Debug.LogError("Method:CheckSameStarCraftInlaied----> standardStarSoulListRef is null");
            return null;
        }
        EquipmentInfo _info = null;
        for (int i = 0; i < _curItemList.Count; i++)
        {
            StarSoulListRef checkStarSoulListRef = ConfigMng.Instance.GetStarSoulListRef(_curItemList[i].EID);
            if (checkStarSoulListRef == null)
            {
                Debug.LogError("Method:CheckSameStarCraftInlaied---->checkStarSoulListRef is null");
                return null;
            }
            if (standardStarSoulListRef.useType == checkStarSoulListRef.useType && _pos != _curItemList[i].Postion)
            {
                _info = _curItemList[i];
                break;
            }
        }
        return _info;
    }

    public bool CheckHaveStarCraftCanInlyTheHole(int _pos)
    {
        // True when some unequipped star core, one positioned past starsoulSlot8, has a useType
        // that no inlaid core has. If nothing is inlaid, any unequipped core is enough.
        List<EquipmentInfo> itemList = GameCenter.mainPlayerMng.inventoryMng.GetItemListByEquiSlot(EquipSlot.starsoul);
        if (itemList.Count == 0) return false;
        //查找背包内有无孔洞类型星核
        List<EquipmentInfo> noEquipItemLIst = itemList.FindAll(item => item.Postion > (int)EquipSlot.starsoulSlot8);
        if (noEquipItemLIst.Count == 0) return false;
        //是否有镶嵌星核
        List<EquipmentInfo> _holdItemList = itemList.FindAll(item => (item.Postion >= (int)EquipSlot.starsoulSlot1 && item.Postion <= (int)EquipSlot.starsoulSlot8));
        if (_holdItemList.Count == 0) return true;

        for (int i = 0; i < noEquipItemLIst.Count; i++)
        {
            StarSoulListRef standardStarSoulListRef = ConfigMng.Instance.GetStarSoulListRef(noEquipItemLIst[i].EID);
            if (standardStarSoulListRef == null){
                Debug.LogError("Method:CheckSameStarCraftInlaied----> standardStarSoulListRef is null");
                return false;
            }
            // _index counts the inlaid cores checked before a useType match. It reaches
            // _holdItemList.Count only when none matched. Example: inlaid types {A, B} and a bag
            // core of type C end at 2 == Count, so the result is true; a core of type B breaks at
            // 1.
            int _index = 0;
            for (int j = 0; j < _holdItemList.Count; j++)
            {
                StarSoulListRef checkStarSoulListRef = ConfigMng.Instance.GetStarSoulListRef(_holdItemList[j].EID);
                if (checkStarSoulListRef == null)
                {
                    Debug.LogError("Method:CheckSameStarCraftInlaied----> standardStarSoulListRef is null");
                    return false;
                }
                if (standardStarSoulListRef.useType == checkStarSoulListRef.useType)
                {
                    break;
                }
                _index++;
            }
            if (_index == _holdItemList.Count)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the itemId of the reward whose id is _rewardId in machine typeId's config. A missing
    /// machine config or reward id gives -1.
    /// </summary>
    public int GetTigerMachineRewardItemID(int typeId ,int _rewardId){
        TigerMachineSetRef tigerMachineSetRef = ConfigMng.Instance.GetTigerMachineSetRef(typeId);
        if(tigerMachineSetRef == null){
            Debug.LogError("Method:ExcuteTen---->tigerMachineSetRef is null");
            return -1;
        }
        Rewardtype _rewardType = tigerMachineSetRef.rewardList.Find(item=>item.id == _rewardId);
        if(_rewardType == null){
            return -1;         
        }
        return _rewardType.itemId;
    }

    public bool TigerRedTipDic(int id) {
        if (tigerRedTipDic.ContainsKey(id))
        {
            return tigerRedTipDic[id];
        }
        return false;
    }

    /// <summary>
    /// The tag and arguments are not read; any base-info update triggers a full Refresh.
    /// </summary>
    private void RefProp(ActorBaseTag _tag, int _i, bool _a)
    {
        Refresh();
    }

    /// <summary>
    /// Each handler is bound to its message id here. UnRegist removes the same method groups under
    /// the same ids, so the two must be kept in step.
    /// </summary>
    protected void Regist(MainPlayerMng _mng)
    {
        C2S_AskMachineFreeTime();
        MsgHander.Regist(0xD281, S2C_GotMachineFreeTime);
        MsgHander.Regist(0xD276, S2C_SlotMachineSpitOut);
        MsgHander.Regist(0xD277, S2C_StarCraftHoles);
        MsgHander.Regist(0xD279, S2C_StarCraftHoleOperator);
        MsgHander.Regist(0xD278, S2C_StarCraftUpGrade);
        _mng.MainPlayerInfo.OnBaseUpdate += RefProp;
        GameCenter.inventoryMng.OnBackpackUpdate += Refresh;
    }

    protected void UnRegist(MainPlayerMng _mng) {
        MsgHander.UnRegist(0xD281, S2C_GotMachineFreeTime);
        MsgHander.UnRegist(0xD276, S2C_SlotMachineSpitOut);
        MsgHander.UnRegist(0xD277, S2C_StarCraftHoles);
        MsgHander.UnRegist(0xD279, S2C_StarCraftHoleOperator);
        MsgHander.UnRegist(0xD278, S2C_StarCraftUpGrade);
        _mng.MainPlayerInfo.OnBaseUpdate -= RefProp;
        GameCenter.inventoryMng.OnBackpackUpdate -= Refresh;
    }

    /// <summary>
    /// Rebuilds the per-machine tips for ids 1 through the dictionary count; for example, a count
    /// of 3 looks up ids 1, 2 and 3, and ids not present are skipped. It then sets free-draw red
    /// points, then cost red points, and finally notifies subscribers.
    /// </summary>
    void Refresh() {
        tigerRedTipDic.Clear();
        for (int i = 1; i <= tigerMachineDic.Count; i++) {
            TigerMachineInfo info = TigerMachineInfoDicById(i);
            if (info != null) {
                // A machine is flagged when it is free or when its CountTimer has gone negative.
                if (info.IsFree || info.CountTimer < 0)
                {
                    tigerRedTipDic.Add(info.typeId, true);
                }
                else
                {
                    tigerRedTipDic.Add(info.typeId, false);
                }
            }
        }

        // The free red point for machine 1 also needs the StarCraft function to be open; machines
        // 2 and 3 need Luck. When a condition fails the point is deleted, and a machine missing
        // from the dictionary leaves its point unchanged.
        if (TigerMachineInfoDicById(1) != null)
        {
            if (TigerMachineInfoDicById(1).IsFree && GameCenter.mainPlayerMng.IsOpenFun(FunctionType.StarCraft))
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.LotteryStarCraftFree);
            }
            else {
                GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.LotteryStarCraftFree);
            }
        }

        if (TigerMachineInfoDicById(2) != null)
        {
            if (TigerMachineInfoDicById(2).IsFree && GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Luck))
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.LotteryEquipRewardFree);
            }
            else
            {
                GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.LotteryEquipRewardFree);
            }
        }

        if (TigerMachineInfoDicById(3) != null)
        {
            if (TigerMachineInfoDicById(3).IsFree && GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Luck))
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.LotteryHeroRewardFree);
            }
            else
            {
                GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.LotteryHeroRewardFree);
            }
        }
        RefreshLotteryRedDot(TigerMachineType.STARCRAFTMAHINE);
        RefreshLotteryRedDot(TigerMachineType.EQUIPRANDMACHINE);
        RefreshLotteryRedDot(TigerMachineType.HERORANDMACHINE);
        if (OnTigerRedPointUpdate != null)
        {
            OnTigerRedPointUpdate();
        }
    }

    #region 科技(RefreshRedDot) 
    /// <summary>
    /// 刷新星盘上面所有钉子，上面是否可升级或可镶嵌
    /// </summary>
    public void RefreshStarCraftRedDot() {
        // The hole list is read through GameCenter's instance rather than through this object.
        List<StarCraftMng.StarCraftHole> list = GameCenter.mainPlayerMng.starCraftMng.StarCraftHoleList;
        bool HaveNewCraft = false;
        //遍历孔洞
        for (int i = 0; i < list.Count; i++)
        {
            // Index i is matched to the hole whose HolePos is i + 1; for example, i = 0 finds
            // HolePos 1. The IsInlaied flag comes from SetHole when the holes arrived, not from
            // the current inventory.
            StarCraftMng.StarCraftHole holeItem = list.Find(hole => hole.HolePos - 1 == i);
            //开启位置钉子
            if (!holeItem.IsLocked)
            {
                //检测开启的孔洞是否已经镶嵌
                if (holeItem.IsInlaied)
                {
                    //获取镶嵌孔洞的星核信息
                    EquipmentInfo equipmentInfo = GameCenter.mainPlayerMng.starCraftMng.GetStarCraftInlieyInHole(holeItem.HolePos);
                    if (equipmentInfo != null)
                    {
                        // An inlaid core counts when its config for the current level has isUp ==
                        // 1 and the player holds enough pieces. Example: upCostNum 20 with 25
                        // pieces adds the red point.
                        StarSoulSetRef starSoulSetRef = ConfigMng.Instance.GetStarSoulSetRef(equipmentInfo.EID, equipmentInfo.starSoulLevel);
                        if (starSoulSetRef.isUp == 1 && GameCenter.mainPlayerMng.MainPlayerInfo.StarSoulPiecesCount >= starSoulSetRef.upCostNum)
                        {
                            HaveNewCraft = true;
                        }
                    }
                    else
                    {
                        Debug.Log("Method:RefreshStarCraftRedDots --->equipmentInfo is null");
                    }
                }
                else
                {
                    if (CheckHaveStarCraftCanInlyTheHole(holeItem.HolePos))
                    {
                        HaveNewCraft = true;
                    }
                }
            }
        }
        // Even when something is available, the red point is deleted unless the StarCraft function
        // is open.
        if (HaveNewCraft && GameCenter.mainPlayerMng.IsOpenFun(FunctionType.StarCraft))
        {
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.STARCRAFT);
        }
        else {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.STARCRAFT);
        }
    }

    /// <summary>
    /// 刷新抽奖红点提示
    /// </summary>
    public void RefreshLotteryRedDot(TigerMachineType _type) {
        // The config is looked up by the enum's numeric value. The count of costItemID held in
        // inventory is compared with oneCostNum. Example: oneCostNum 5 with 5 held adds the
        // machine's red point, while 4 deletes it.
        TigerMachineSetRef tigerMachineSetRef = ConfigMng.Instance.GetTigerMachineSetRef((int)_type);
        if (tigerMachineSetRef == null)
        {
            Debug.LogError("Method----->RefreshLotteryRedDot:tigerMachineSetRef is null");
            return;
        }
        int itemId = GameCenter.mainPlayerMng.inventoryMng.GetNumberByID(tigerMachineSetRef.costItemID);
        if (itemId >= tigerMachineSetRef.oneCostNum)
        {
            switch (_type)
            {
                case TigerMachineType.STARCRAFTMAHINE:
                    GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.StarCraftTigerMachine);
                    break;
                case TigerMachineType.EQUIPRANDMACHINE:
                    GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.EquipRewardTigerMachine);
                    break;
                case TigerMachineType.HERORANDMACHINE:
                    // The hero machine shows its cost red point only while isFirst is true;
                    // otherwise the point is deleted even when the player can afford a draw.
                    if (isFirst)
                    {
                        GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.HeroRewardTigerMachine);
                    }
                    else
                    {
                        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.HeroRewardTigerMachine);
                    }
                    break;
            }
        }
        else
        {
            switch (_type)
            {
                case TigerMachineType.STARCRAFTMAHINE:
                    GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.StarCraftTigerMachine);
                    break;
                case TigerMachineType.EQUIPRANDMACHINE:
                    GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.EquipRewardTigerMachine);
                    break;
                case TigerMachineType.HERORANDMACHINE:
                    GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.HeroRewardTigerMachine);
                    break;
            }
        }
    }
    #endregion
    #region StarCraftHole

    /// <summary>
    /// A value type: editing a hole fetched from StarCraftHoleList changes only the copy, and
    /// SetHole must be called before the hole is added to the list.
    /// </summary>
    public struct StarCraftHole
    {
        public int HolePos;
        public int HoleState;
        public bool IsInlaied;
        public bool IsLocked;

        public void SetHole()
        {
            // HoleState 0 means locked, and any other value means unlocked.
            IsLocked = HoleState == 0 ? true : false;
            // The inlaid flag is read from the inventory at the moment SetHole runs and is not
            // updated afterwards.
            IsInlaied = GameCenter.mainPlayerMng.starCraftMng.CheckHoleIsInlaied(HolePos);
        }
    }
    #endregion


}

/// <summary>
/// Orders EquipmentInfo by Quality, highest first. A null on either side compares equal. Instance
/// is created on first access, but the public constructor still allows other instances.
/// </summary>
public class StarCraftBagCompareDesc : IComparer<EquipmentInfo>
{
    static StarCraftBagCompareDesc instance;

    public StarCraftBagCompareDesc() { }

    public static StarCraftBagCompareDesc Instance
    {
        get
        {
            if (instance == null) {
                instance = new StarCraftBagCompareDesc();
            }
            return instance;
        }
    }

    public int Compare(EquipmentInfo _left, EquipmentInfo _right)
    {
        if (_left == null || _right == null) return 0;
        return _right.Quality.CompareTo(_left.Quality);
    }
}

/// <summary>
/// The same as the descending comparer but ordered by Quality from lowest to highest, with nulls
/// again comparing equal.
/// </summary>
public class StarCraftBagCompareAsc : IComparer<EquipmentInfo>
{
    static StarCraftBagCompareAsc instance;

    public StarCraftBagCompareAsc() { }

    public static StarCraftBagCompareAsc Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new StarCraftBagCompareAsc();
            }
            return instance;
        }
    }

    public int Compare(EquipmentInfo _left, EquipmentInfo _right)
    {
        if (_left == null || _right == null) return 0;
        return _left.Quality.CompareTo(_right.Quality);
    }
}
