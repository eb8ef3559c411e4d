/*
 * Mirrors the main player's items on the client. Server packets rebuild or patch dictionaries of
 * backpack, equipped, other and warehouse items. Player actions leave as packets through
 * NetMsgMng, and their results come back only through the handlers Init registers.
 * backPackDictionary holds every item with a nonzero position, keyed by instance ID;
 * equipDictionary and otherItemsDictionary are subsets chosen by position range, so used bag space
 * is derived from the three counts. UI code learns of changes through the public Action fields.
 * CreateNew builds or reinitialises an instance and removes the old handlers before registering
 * them again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class InventoryMng
{
    /// <summary>
    /// Both are assigned by CreateNew on every creation or reinitialisation, before Init runs.
    /// </summary>
    protected MainPlayerMng belongTo;
    protected MainPlayerInfo actorInfo;
    protected bool isTidyDirty = false;
    /// <summary>
    /// Reset to true by every Init through SetIsNeedTipWhenQuickBuy, so a choice made before a
    /// reinitialisation does not carry over.
    /// </summary>
    public bool isNeedTipWhenQuickBuy = true;

    //回调
    public System.Action OnBackpackUpdate;          //接收玩家全部背包数据

    /// <summary>
    /// Raised by S2C_OnGotChangePackData for each changed item that neither enters an equip slot
    /// nor leaves one. This also covers stacks that just dropped to zero.
    /// </summary>
    public System.Action<EquipmentInfo> OnBackpackAddItem;  //背包添加道具

    //背包刷新小红点
    public System.Action<EquipmentInfo> OnLvUseTreasure;    //背包有符合玩家等级的宝箱时调用回调
    public System.Action<EquipmentInfo> OnBackpackDelItem;  //背包删除道具
    public System.Action OnBackpackUpdateItemProperty;      //接收背包装备属性变化
    public System.Action OnSynthesisSuccess;                //合成成功
    public System.Action<EquipmentInfo> OnUpdateDetailItem; //装备详情更新
    /// <summary>
    /// Raised by S2C_GetUsingItem with the item ID from the packet, after the switch to the gain
    /// window.
    /// </summary>
    public System.Action<int> OnGetItemWithModelEvent;      //选择礼包调用框，时获得物品回调
    /// <summary>
    /// Raised after S2C_GetItemUseTimes has written the per-group use counts that SurplusUseTime
    /// reads.
    /// </summary>
    public System.Action OnUseLimitUpdate;                  //可用道具更新达到最大时
    /// <summary>
    /// Carries no data and fires after every full snapshot and every change packet. A listener
    /// therefore has to query this class itself, for example through IsHaveBeterEquipInBag.
    /// </summary>
    public System.Action OnBetterEquip;                     //背包有更好武器时回调

    /// <summary>
    /// Keyed by InstanceID. It holds every item whose position is nonzero, including equipped items
    /// and items above position 10010, so any count or search over it also sees worn gear.
    /// </summary>
    protected Dictionary<int, EquipmentInfo> backPackDictionary = new Dictionary<int, EquipmentInfo>();  //背包字典
    /// <summary>
    /// Keyed by slot, with one item per slot. It is filled from items whose position lies in the
    /// inclusive range 10000 to 10010.
    /// </summary>
    protected Dictionary<EquipSlot, EquipmentInfo> equipDictionary = new Dictionary<EquipSlot, EquipmentInfo>();    //身上装备字典
    /// <summary>
    /// Holds items whose position is above 10010. They are tracked only so BagItemNum can subtract
    /// them.
    /// </summary>
    private Dictionary<int, EquipmentInfo> otherItemsDictionary = new Dictionary<int, EquipmentInfo>(); //外观
    /// <summary>
    /// Filled by outside code. C2S_Recycle sends every entry with its whole stack count and then
    /// empties the dictionary.
    /// </summary>
    public Dictionary<int, EquipmentInfo> recycleDictionary = new Dictionary<int, EquipmentInfo>();  //批量回收列表
    protected List<ItemUI> tidyList = null;     //整理列表
    /// <summary>
    /// Read through CurSelectEquip, which refreshes it. C2S_TakeOff and C2S_Recycle null the field
    /// directly, so OnSelectEquip does not fire for those resets.
    /// </summary>
    protected EquipmentInfo curSelectEquip = null;  //在背包中被选中的装备
    /// <summary>
    /// Shared by S2C_OnGotBoxItem and S2C_GetSynthesisItem. Each clears it first, so it holds only
    /// the result of whichever packet came last.
    /// </summary>
    protected List<EquipmentInfo> boxGotItems = new List<EquipmentInfo>(); //从箱子中得到的东西
    /// <summary>
    /// Decides whether S2C_OnGotBoxItem shows its reward. C2S_UseItem and C2S_UseItemByItem set it
    /// before sending, and the box handler resets it to None afterwards. The royal box and
    /// synthesis handlers assign EffctCommon through GameCenter's manager.
    /// </summary>
    public GiftType gifttype = GiftType.EffctCommon;
    public List<EquipmentInfo> randomChestList = new List<EquipmentInfo>(); //随机礼包列表
    /// <summary>
    /// Written through CurBagFunType, whose setter raises BagTypeChange on every assignment, even
    /// when the value is unchanged.
    /// </summary>
    private BagFunType curBagType;
    public System.Action BagTypeChange;

    public System.Action OnSelectRecycle;   //选择批量回收物品时
    public System.Action CleanRecycle;      //清空批量回收

    /// <summary>
    /// Maps group ID to times used. S2C_GetItemUseTimes overwrites it per group, and only Init
    /// empties it.
    /// </summary>
    protected Dictionary<int, int> itemGroupUseTimes = new Dictionary<int, int>(); //物品组被使用过数目

    /// <summary>
    /// Expansion level, taken from the full snapshot or from the expansion reply. It drives
    /// BagSumNum and every bag expansion cost formula.
    /// </summary>
    protected int baglv = 0;
    /// <summary>
    /// Replaced as a whole by each recast reply, in the order the server listed the values.
    /// </summary>
    protected List<int> recastList = new List<int>();
    /// <summary>
    /// S2C_GetPartInfo creates or updates entries here per part. Entries are never removed.
    /// </summary>
    public Dictionary<EquipSlot, PartInfo> partDic = new Dictionary<EquipSlot, PartInfo>();    // 部件
    public System.Action GetRecast;
    public System.Action OnPartUpdate;

    public System.Action OnEquipUpdate;         //身上装备更新
    public System.Action OnIsEquipUpdate;       //背包中有可装备物品
    public static System.Action<int> onAddEquipForTip;
    public static System.Action<int> onDelEquipForTip;

    //继承相关
    public System.Action<EquipmentInfo> OnOpenUseConditionWnd;
    public System.Action<EquipmentInfo> OnSelectEquip;
    public System.Action<EquipmentInfo> OnSelectItem;   //选中某物品
    public System.Action OnQuickRecycle;

    /// <summary>
    /// Maps slot to the inheritance state last reported by the server. Entries are overwritten,
    /// never removed.
    /// </summary>
    public Dictionary<EquipSlot, int> equipInheritDic = new Dictionary<EquipSlot, int>();

    public System.Action OnSynthesisEvent;                  //每次点击合成时

    /// <summary>
    /// Created on demand by InitCurPowerPotInfo and nulled by UnRegist, so each reinitialisation
    /// builds a new holder for the new owner.
    /// </summary>
    protected PowerPotInfo curPowerPotInfo = null;

    public System.Action OnOpenStrengWndTypeChange;
    /// <summary>
    /// Starts at NONE. The setter notifies only on a change to a value other than NONE.
    /// </summary>
    protected SubGUIType curOpenStrengType = SubGUIType.NONE;

    public System.Action OnGetEquipInheritEvent;
    /// <summary>
    /// Raised by JugeIsHaveRewardBox with the first usable box it finds.
    /// </summary>
    public System.Action<EquipmentInfo> OnBackpackHaveRewardBox;        //背包接收到可用的宝箱时	
    /// <summary>
    /// Raised by IsHaveBeterEquipInBag with the item it judged better, at most once per call.
    /// </summary>
    public System.Action<EquipmentInfo> OnBackpackHaveBetterEquipment;  //整理背包接收到更好的装备时
    #region 快捷购买

    public System.Action QuickBuySuccesEvent;

    #endregion

    #region 金币购买

    /// <summary>
    /// Purchase counts already used, for coin here and for experience in expTimes, as sent by the
    /// server. The public Times and ExpTimes getters turn them into remaining counts.
    /// </summary>
    protected int times = 0;
    protected int time = 0; //金币购买免费次数
    protected int expTimes = 0;
    protected int expTime = 0;
    public System.Action DiamondBuyGoldSuccessEvent;
    #endregion

    #region 宝箱星级
    /// <summary>
    /// Changed only through the Star setter, which raises OnStarUpdate only when the value differs.
    /// </summary>
    protected int star = 0;
    public System.Action OnStarUpdate;
    #endregion

    #region 宝箱一键开启
    /// <summary>
    /// These values are also the action codes the box requests put into their packets. Changing a
    /// value changes what the server is asked.
    /// </summary>
    public enum TFBoxMsgAction
    {
        //检查对应类型的星级
        AskTFBoxInfo = 1246,
        AskTFBoxReward = 1245,
        AskStartOpenBox = 1244,

    }

    /// <summary>
    /// Stored from each box info reply; it is not otherwise interpreted here.
    /// </summary>
    protected uint royalBoxTimeNum;
    /// <summary>
    /// Starts as Limit and is overwritten by every box info reply from the packet's restriction
    /// field.
    /// </summary>
    protected SwitchLimit hasSwitchLimit = SwitchLimit.Limit;
    public System.Action GetTFBoxInfoEvent;
    public System.Action GetTFBoxSucces;

    #endregion

    public int curColdTime;
    public int allColdTime;

    /// <summary>
    /// Written by SetFirstLoginJugeGiftCanUse, but only after it has run LvOpenTreasure.
    /// </summary>
    public bool firstLoginJugeGiftCanUse;

    public InventoryMng()
    {
    }

    /// <summary>
    /// Builds or reuses the manager for _father. The returned object is not stored on _father here,
    /// so the caller must keep it. When _father already has a manager, that same object is
    /// reinitialised and returned.
    /// </summary>
    public static InventoryMng CreateNew(MainPlayerMng _father)
    {
        // Without an owner there is no player info to subscribe to, so nothing is built.
        if (_father == null)
        {
            Debug.LogError("物品管理类必须从属于一个玩家");
            return null;
        }
        if (_father.inventoryMng == null)
        {
            InventoryMng temp = new InventoryMng();
            temp.belongTo = _father;
            temp.actorInfo = _father.MainPlayerInfo;
            temp.Init(_father);
            return temp;
        }
        // Unregistering first removes the handlers and event subscriptions of the previous Init,
        // which Init would otherwise add a second time.
        _father.inventoryMng.UnRegist(_father);
        _father.inventoryMng.belongTo = _father;
        _father.inventoryMng.actorInfo = _father.MainPlayerInfo;
        _father.inventoryMng.Init(_father);
        return _father.inventoryMng;
    }

    /// <summary>
    /// Registers one handler per server message, resets the per-group use counts and hooks the
    /// player-attribute and backpack events. It then sends the opening requests for purchase
    /// counts, star, box info, power pot data and inheritance state.
    /// </summary>
    protected void Init(MainPlayerMng _father)
    {
        // UnRegist removes exactly this set, pair for pair. A handler added here but not there
        // would survive a reinitialisation.
        MsgHander.Regist(53568, S2C_OnGotExpandBagDate);
        MsgHander.Regist(53255, S2C_OnGotBackPackData);
        MsgHander.Regist(53256, S2C_OnGotChangePackData);
        MsgHander.Regist(53512, S2C_OnGotBoxItem);
        MsgHander.Regist(53527, S2C_OnGotRecast);
        MsgHander.Regist(53545, S2C_OnGotEquipDetail);
        MsgHander.Regist(53558, S2C_GetUsingItem);
        MsgHander.Regist(53571, S2C_GetSynthesisItem);
        MsgHander.Regist(53588, S2C_GetItemUseTimes);
        MsgHander.Regist(53600, S2C_QuickBuySucces);

        MsgHander.Regist(53603, S2C_DiamondBuyGoldSuccess);
        MsgHander.Regist(53604, S2C_GetEquipmentStar);
        MsgHander.Regist(53608, S2C_GetTFBoxInfo);
        MsgHander.Regist(53609, S2C_GetTFBoxSuccess);
        MsgHander.Regist(53638, S2C_GetPowerPotList);
        MsgHander.Regist(54307, S2C_GetPartInfo);
        MsgHander.Regist(54578, S2C_GetEquipInheritState);

        //仓库
        MsgHander.Regist(54786, S2C_OnGotWarehouseData);
        MsgHander.Regist(54785, S2C_OnGotChangeWarehouse);
        MsgHander.Regist(54787, S2C_OnGotWarehouseLevUpdate);

        itemGroupUseTimes.Clear();
        SetIsNeedTipWhenQuickBuy(true);

        // ActorBaseChange refreshes red points and box checks when coin, diamond or level change.
        // ItemNumbChange runs after every OnBackpackUpdate.
        _father.MainPlayerInfo.OnBaseUpdate += ActorBaseChange;
        OnBackpackUpdate += ItemNumbChange;
        C2S_DiamondBuyGoldCount();
        C2S_EquipmentStar();
        C2S_AskTFBoxInfo();
        // The pot holder is created just after this request goes out. If the holder is still null
        // when a pot packet arrives, S2C_GetPowerPotList logs an error instead of storing the
        // data.
        C2S_AskPowerPotServerData();
        InitCurPowerPotInfo(_father);
        C2S_GetInheritStateData();
    }

    /// <summary>
    /// Reverses Init and drops per-player state (box list, selection, power pot holder), so a
    /// following Init starts from empty.
    /// </summary>
    protected void UnRegist(MainPlayerMng _father)
    {
        MsgHander.UnRegist(53568, S2C_OnGotExpandBagDate);
        MsgHander.UnRegist(53255, S2C_OnGotBackPackData);
        MsgHander.UnRegist(53256, S2C_OnGotChangePackData);
        MsgHander.UnRegist(53512, S2C_OnGotBoxItem);
        MsgHander.UnRegist(53527, S2C_OnGotRecast);
        MsgHander.UnRegist(53545, S2C_OnGotEquipDetail);
        MsgHander.UnRegist(53558, S2C_GetUsingItem);
        MsgHander.UnRegist(53571, S2C_GetSynthesisItem);
        MsgHander.UnRegist(53588, S2C_GetItemUseTimes);
        MsgHander.UnRegist(53600, S2C_QuickBuySucces);
        MsgHander.UnRegist(53603, S2C_DiamondBuyGoldSuccess);
        MsgHander.UnRegist(53604, S2C_GetEquipmentStar);
        MsgHander.UnRegist(53608, S2C_GetTFBoxInfo);
        MsgHander.UnRegist(53609, S2C_GetTFBoxSuccess);
        MsgHander.UnRegist(53638, S2C_GetPowerPotList);
        MsgHander.UnRegist(54307, S2C_GetPartInfo);
        MsgHander.UnRegist(54578, S2C_GetEquipInheritState);

        //仓库
        MsgHander.UnRegist(54786, S2C_OnGotWarehouseData);
        MsgHander.UnRegist(54785, S2C_OnGotChangeWarehouse);
        MsgHander.UnRegist(54787, S2C_OnGotWarehouseLevUpdate);

        _father.MainPlayerInfo.OnBaseUpdate -= ActorBaseChange;
        OnBackpackUpdate -= ItemNumbChange;
        // Box info replies merge into this list rather than replace it, so without this clear the
        // previous player's boxes would remain.
        tfBoxInfoList.Clear();
        curSelectEquip = null;
        curPowerPotInfo = null;
        //当前界面类型为仓库界面时，退出登录设置当前界面类型为false;
        isWarehouseWnd = false;
    }

    //装备被选中的回调
    public EquipmentInfo CurSelectEquip
    {
        // With nothing selected, this defaults to the equipped item with the highest BaseGS, or
        // null when nothing is equipped.
        get
        {
            if (curSelectEquip == null)
            {
                curSelectEquip = GetGreatestEquip();
            }
            else
            {
                // Change packets replace entries with new EquipmentInfo objects, so the stored
                // selection is swapped for the current object with the same InstanceID. A
                // selection no longer in the backpack is returned unchanged.
                if (backPackDictionary.ContainsKey(curSelectEquip.InstanceID))
                {
                    curSelectEquip = backPackDictionary[curSelectEquip.InstanceID];
                }
            }
            return curSelectEquip;
        }

        set
        {
            // Null is accepted here and listeners are still notified.
            curSelectEquip = value;
            if (OnSelectEquip != null)
            {
                OnSelectEquip(curSelectEquip);
            }

        }
    }

    //背包字典属性
    public Dictionary<int, EquipmentInfo> BackPackDictionary
    {
        get { return backPackDictionary; }
    }

    public List<EquipmentInfo> BoxGotItems
    {
        get
        {
            return boxGotItems;
        }
    }

    //已装备字典属性
    public Dictionary<EquipSlot, EquipmentInfo> EquipDictionary
    {
        get { return equipDictionary; }
    }

    public BagFunType CurBagFunType
    {
        get
        {
            return curBagType;
        }
        set
        {
            curBagType = value;
            if (BagTypeChange != null)
            {
                BagTypeChange();
            }
        }
    }

    /// <summary>
    /// The bag counts as full once used slots reach capacity: 50 used of 50 gives true. More used
    /// than capacity also counts as full.
    /// </summary>
    public bool IsBagFull
    {
        get
        {
            return BagSumNum <= BagItemNum;
        }

    }

    /// <summary>
    /// Capacity is level × per-level increment + base size, both read from config. Level 2, an
    /// increment of 5 and a base of 40 give 50.
    /// </summary>
    public int BagSumNum
    {
        get
        {
            return Baglv * AddBagNum + InitBagNum;
        }
    }

    /// <summary>
    /// Equipped and above-10010 items sit in backPackDictionary but take no bag slots, so they are
    /// subtracted. 30 entries with 8 equipped and 2 others give 20 used slots.
    /// </summary>
    public int BagItemNum
    {
        get
        {
            return backPackDictionary.Count - equipDictionary.Count - otherItemsDictionary.Count;
        }
    }

    public int Baglv
    {
        get { return baglv; }
    }



    public List<int> RecastList
    {
        get
        {
            return recastList;
        }
    }

    public PowerPotInfo CurPowerPotInfo
    {
        get { return curPowerPotInfo; }
    }

    protected void InitCurPowerPotInfo(MainPlayerMng _mng)
    {
        if (curPowerPotInfo == null)
        {
            curPowerPotInfo = new PowerPotInfo(_mng);
        }
    }

    public SubGUIType CurOpenStrengType
    {
        get
        {
            return curOpenStrengType;
        }
        set
        {
            // Assigning the current value does nothing. Switching to NONE stores the value without
            // notifying.
            if (curOpenStrengType != value)
            {
                curOpenStrengType = value;
                if (curOpenStrengType != SubGUIType.NONE)
                {
                    if (OnOpenStrengWndTypeChange != null)
                    {
                        OnOpenStrengWndTypeChange();
                    }
                }
            }
        }
    }

    //接收到背包数据
    protected void S2C_OnGotBackPackData(Pt _info)
    {
        // Full snapshot: all three item dictionaries are rebuilt from scratch, and the bag level
        // comes from the same packet.
        pt_item_info_d007 data = _info as pt_item_info_d007;
        if (data != null)
        {
            baglv = (int)data.bag_lev;
            int num = data.item_list.Count;
            if (num >= 0)
            {
                // Because the dictionaries are cleared before filling, items missing from the
                // snapshot disappear locally.
                backPackDictionary.Clear();
                equipDictionary.Clear();
                otherItemsDictionary.Clear();

                for (int i = 0; i < num; i++)
                {
                    EquipmentInfo info = new EquipmentInfo(data.item_list[i], false);
                    // An item at position 0 stays out of every dictionary. For repeated instance
                    // IDs, the first one in the packet wins.
                    if (!backPackDictionary.ContainsKey(info.InstanceID))
                    {
                        if (info.Postion != 0)
                        {
                            backPackDictionary[info.InstanceID] = info;
                        }
                    }

                    // Only the first item reported for a slot is kept; a later duplicate slot in
                    // the same packet is ignored.
                    if (!equipDictionary.ContainsKey(info.Slot))
                    {
                        if (info.Postion >= 10000 && info.Postion <= 10010)
                        {
                            equipDictionary[info.Slot] = info;
                        }
                    }

                    if (!otherItemsDictionary.ContainsKey(info.InstanceID))
                    {
                        if (info.Postion > 10010)
                        {
                            otherItemsDictionary[info.InstanceID] = info;
                        }
                    }
                }
            }
        }

        // These events fire even when the packet could not be cast, so listeners must not assume
        // the dictionaries changed.
        if (OnBackpackUpdate != null)
        {
            OnBackpackUpdate();
        }
        if (OnBetterEquip != null)
        {
            OnBetterEquip();
        }
    }

    //改变背包中的某物品
    protected void S2C_OnGotChangePackData(Pt _info)
    {
        // Incremental update: each listed item overwrites, inserts or removes its entry. One
        // backpack update event then follows for the whole packet.
        pt_item_chg_d008 data = _info as pt_item_chg_d008;
        if (data != null)
        {
            int num = data.item_list.Count;
            if (num >= 0)
            {
                for (int i = 0; i < num; i++)
                {
                    EquipmentInfo info = new EquipmentInfo(data.item_list[i], false);
                    // Must run before the dictionary write below, because the gain is measured
                    // against the stack count still stored for this instance.
                    AddGotEquipTip(info);
                    // Items with OldSort 207 also queue client message 458.
                    if (info.OldSort == 207)
                    {
                        GameCenter.messageMng.AddClientMsg(458);
                    }

                    // A zero-count item is still written here. The next block then removes it, so
                    // the net effect is removal.
                    if (info.Postion != 0)
                    {
                        backPackDictionary[info.InstanceID] = info;
                        if (info.Postion > 10010)
                        {
                            otherItemsDictionary[info.InstanceID] = info;
                        }
                    }

                    // A stack of zero means the item is gone. It leaves the backpack and the
                    // others dictionary, and the equip dictionary too if it occupies a slot under
                    // its own instance ID.
                    if (info.StackCurCount == 0)
                    {
                        if (backPackDictionary.ContainsKey(info.InstanceID))
                        {
                            backPackDictionary.Remove(info.InstanceID);
                        }
                        if (otherItemsDictionary.ContainsKey(info.InstanceID))
                        {
                            if (info.Postion > 10010)
                            {
                                otherItemsDictionary.Remove(info.InstanceID);
                            }
                        }
                        if (equipDictionary.ContainsKey(info.Slot) && equipDictionary[info.Slot].InstanceID == info.InstanceID)
                        {
                            equipDictionary.Remove(info.Slot);
                        }
                    }
                    // An item entering an equip position with a positive stack takes over the
                    // slot, replacing whatever was stored there.
                    if (info.Postion >= 10000 && info.Postion <= 10010 && info.StackCurCount > 0)
                    {
                        //装备栏中的道具都放进字典
                        equipDictionary[info.Slot] = info;
                        if (OnEquipUpdate != null)
                        {
                            OnEquipUpdate();
                        }
                    }
                    else if (equipDictionary.ContainsKey(info.Slot) && equipDictionary[info.Slot].InstanceID == info.InstanceID && info.Postion <= 10000)
                    {
                        equipDictionary.Remove(info.Slot);

                        if (OnEquipUpdate != null)
                        {
                            OnEquipUpdate();
                        }
                    }
                    else if (OnBackpackAddItem != null)
                    {
                        OnBackpackAddItem(info);
                    }
                    // Equipment changes trigger the equippable-item notice unless the pet manager
                    // is in manual devour mode.
                    if (!GameCenter.petMng.IsManualDevour && info.IsEquipment)
                    {
                        if (OnIsEquipUpdate != null)
                        {
                            OnIsEquipUpdate();
                        }
                    }
                }
            }
        }

        if (OnBackpackUpdate != null)
        {
            OnBackpackUpdate();
        }

        if (OnBetterEquip != null)
        {
            OnBetterEquip();
        }
        // Scene code is told only after the backpack listeners have run.
        if (GameCenter.sceneMng != null && GameCenter.sceneMng.OnGetEvent != null)
        {
            GameCenter.sceneMng.OnGetEvent();
        }
    }

    //背包扩充成功
    protected void S2C_OnGotExpandBagDate(Pt _info)
    {
        // Only the level changes here; capacity follows through BagSumNum. Listeners are told even
        // if the cast fails.
        pt_backpack_upgrade_d140 data = _info as pt_backpack_upgrade_d140;
        if (data != null)
        {
            baglv = data.backpack_lev;
        }
        if (OnBackpackUpdate != null)
        {
            OnBackpackUpdate();
        }

    }

    //从箱子中得到东西
    protected void S2C_OnGotBoxItem(Pt _info)
    {
        // Builds preview items from the IDs and counts in the packet. None of them enter the
        // backpack dictionaries, which change only through change packets.
        pt_open_box_get_item_d108 packet = _info as pt_open_box_get_item_d108;
        boxGotItems.Clear();
        foreach (var item in packet.item_list)
        {
            EquipmentInfo info = new EquipmentInfo((int)item.item_id, (int)item.item_num, EquipmentBelongTo.PREVIEW);
            boxGotItems.Add(info);
        }
        // The reward is shown only if the use request that led here marked it as a gift. The flag
        // is then reset, so a later box reply is not shown unless it is set again.
        if (gifttype != GiftType.None)
        {
            PlayGameStage stage = GameCenter.curGameStage as PlayGameStage;
            if (stage != null)
            {
                stage.RandomBoxReward(boxGotItems);
            }
        }
        gifttype = GiftType.None;
    }

    public void C2S_AskForBackPackData()
    {
        pt_action_d002 packet = new pt_action_d002();
        packet.action = 2;
        NetMsgMng.SendMsg(packet);
    }

    public void C2S_ArrangeBag()
    {
        pt_action_d002 packet = new pt_action_d002();
        packet.action = 1010;
        NetMsgMng.SendMsg(packet);
    }

    /// <summary>
    /// Bag expansion costs cost = level × config 14 + config 13 diamonds, or cost / 10 expansion
    /// cards (integer division). With cost 250 and at least 25 cards, the player confirms a card
    /// payment; otherwise the part not covered by cards is asked for in diamonds.
    /// </summary>
    public void C2S_ExpandBag()
    {
        int cardNum = GetNumberByType(1831);
        int cost = (int)((Baglv * ConfigMng.Instance.GetParaRef(14).val + ConfigMng.Instance.GetParaRef(13).val));
        if (cardNum >= cost / 10)
        {
            GameCenter.messageMng.AddClientMsg(266, new string[] { (cost / 10) + "扩充卡", AddBagNum.ToString() },
                                                (object[] args) =>
                                                {
                                                    pt_action_d002 packet = new pt_action_d002();
                                                    packet.action = 1008;
                                                    NetMsgMng.SendMsg(packet);
                                                },
                                                (object[] args) =>
                                                {
                                                }
            );
        }
        else
        {
            // Each owned card covers 10 of the cost: with cost 250 and 12 cards, 250 − 120 = 130
            // diamonds remain. The clamp keeps the value within 0..cost.
            int remainCost = cost - cardNum * 10;
            remainCost = Mathf.Clamp(remainCost, 0, cost);
            // These balances are read when the dialog is built, not when the player confirms.
            int diamond = GameCenter.curMainPlayer.actorInfo.DiamondCount;
            int bandDiamond = GameCenter.curMainPlayer.actorInfo.BindDiamondCount;
            GameCenter.messageMng.AddClientMsg(267, new string[] { remainCost.ToString(), AddBagNum.ToString() },
                                                (object[] args) =>
                                                {
                                                    // Bound and unbound diamonds are pooled for this
                                                    // check. When the player is short, a switch to the
                                                    // recharge window is offered, set to return to the
                                                    // backpack afterwards.
                                                    if (diamond + bandDiamond < remainCost)
                                                    {
                                                        GameCenter.messageMng.AddClientMsg(137,
                                                            (object[] i_args) =>
                                                            {
                                                                InventoryUtility.SetNextWndType(GUIType.BACKPACK, SubGUIType.NONE);
                                                                GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE, GUIType.NONE);
                                                            },
                                                            (object[] i_args) =>
                                                            {
                                                            }
                                                        );
                                                    }
                                                    else
                                                    {
                                                        pt_action_d002 packet = new pt_action_d002();
                                                        packet.action = 1008;
                                                        NetMsgMng.SendMsg(packet);
                                                    }
                                                },
                                                (object[] args) =>
                                                {
                                                }
            );
        }
    }

    /// <summary>
    /// Sends the same expansion request as C2S_ExpandBag, but paid only in diamonds, with no card
    /// option. A missing config entry is logged and counts as 0 in the cost.
    /// </summary>
    public void C2S_ExpandBagForRandomChest()
    {
        float factor = 0f;
        float constant = 0f;

        ParaConfigRef factorRef = ConfigMng.Instance.GetParaRef(14);
        ParaConfigRef constantRef = ConfigMng.Instance.GetParaRef(13);
        if (factorRef != null)
        {
            factor = factorRef.val;
        }
        else
        {
            Debug.LogError("常量表中找不到id为：" + 14 + " 的配置。");
        }
        if (constantRef != null)
        {
            constant = constantRef.val;
        }
        else
        {
            Debug.LogError("常量表中找不到id为：" + 13 + " 的配置。");
        }

        // For example, level 3, a factor of 50 and a constant of 100 give a cost of 250.
        int cost = (int)((Baglv * factor + constant));
        int diamond = GameCenter.curMainPlayer.actorInfo.DiamondCount;
        int bandDiamond = GameCenter.curMainPlayer.actorInfo.BindDiamondCount;

        GameCenter.messageMng.AddClientMsg(336, new string[] { cost.ToString(), AddBagNum.ToString() },
                                    (object[] args) =>
                                    {
                                        if (diamond + bandDiamond < cost)
                                        {
                                            GameCenter.messageMng.AddClientMsg(137,
                                                (object[] i_args) =>
                                                {
                                                    InventoryUtility.SetNextWndType(GUIType.BACKPACK, SubGUIType.NONE);
                                                    GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE, GUIType.NONE);
                                                },
                                                (object[] i_args) =>
                                                {
                                                }
                                            );
                                        }
                                        else
                                        {
                                            pt_action_d002 packet = new pt_action_d002();
                                            packet.action = 1008;
                                            NetMsgMng.SendMsg(packet);
                                        }
                                    },
                                    (object[] args) =>
                                    {
                                    }
        );
    }

    /// <summary>
    /// Sells the whole stack of the given item. For armor or a weapon, the selection is cleared
    /// through the manager held by GameCenter, which raises OnSelectEquip with null.
    /// </summary>
    public void C2S_SellItem(EquipmentInfo _info)
    {
        if (_info.Family == EquipmentFamily.ARMOR || _info.Family == EquipmentFamily.WEAPON)
        {
            GameCenter.inventoryMng.CurSelectEquip = null;
        }
        pt_action_two_int_d012 packet = new pt_action_two_int_d012();
        packet.action = 1007;
        packet.data_One = (ulong)_info.InstanceID;
        packet.data_Two = (ulong)_info.StackCurCount;
        NetMsgMng.SendMsg(packet);
    }

    /// <summary>
    /// Uses _num of the item after a client-side level check. Unlike C2S_UseItem, it leaves
    /// gifttype unchanged.
    /// </summary>
    public void C2S_UseItems(EquipmentInfo _info, int _num)
    {
        int mylv = GameCenter.mainPlayerMng.MainPlayerInfo.Level;
        if (mylv < _info.UseReqLevel)
        {
            GameCenter.messageMng.AddClientMsg("需要玩家" + _info.UseReqLevel + "级使用", true);
        }
        else
        {
            pt_action_two_int_d012 packet = new pt_action_two_int_d012();
            packet.action = 1015;
            packet.data_One = (ulong)_info.InstanceID;
            packet.data_Two = (ulong)_num;
            NetMsgMng.SendMsg(packet);
        }
    }

    /// <summary>
    /// Uses one item. gifttype is set before sending so the box reply handler knows whether to show
    /// the reward; items without an open show are marked None.
    /// </summary>
    public void C2S_UseItem(EquipmentInfo _info)
    {
        int mylv = GameCenter.mainPlayerMng.MainPlayerInfo.Level;
        if (mylv < _info.UseReqLevel)
        {
            GameCenter.messageMng.AddClientMsg("需要玩家" + _info.UseReqLevel + "级使用", true);
        }
        else
        {
            GameCenter.inventoryMng.gifttype = _info.CurOpenShow == OpenShow.None ? GiftType.None : GiftType.WithModel;
            pt_action_two_int_d012 packet = new pt_action_two_int_d012();
            packet.action = 1015;
            packet.data_One = (ulong)_info.InstanceID;
            packet.data_Two = 1;
            NetMsgMng.SendMsg(packet);
        }
    }

    /// <summary>
    /// Same as C2S_UseItem, but the packet carries the item's EID instead of its InstanceID, under
    /// a different action code.
    /// </summary>
    public void C2S_UseItemByItem(EquipmentInfo _info)
    {
        int mylv = GameCenter.mainPlayerMng.MainPlayerInfo.Level;
        if (mylv < _info.UseReqLevel)
        {
            GameCenter.messageMng.AddClientMsg("需要玩家" + _info.UseReqLevel + "级使用", true);
        }
        else
        {
            GameCenter.inventoryMng.gifttype = _info.CurOpenShow == OpenShow.None ? GiftType.None : GiftType.WithModel;
            pt_action_two_int_d012 packet = new pt_action_two_int_d012();
            packet.action = 4062;
            packet.data_One = (ulong)_info.EID;
            packet.data_Two = 1;
            NetMsgMng.SendMsg(packet);
        }
    }

    public void C2S_CallBoss(int _id)
    {
        pt_action_int_d003 packet = new pt_action_int_d003();
        packet.action = 1237;
        packet.data = (ulong)_id;
        NetMsgMng.SendMsg(packet);
    }

    /// <summary>
    /// Returns true whenever the item is the expansion card type, whether or not a card was used.
    /// When enough cards are owned, it spends exactly the number the next level needs.
    /// </summary>
    public bool UseBagCardAddBag(EquipmentInfo _info)
    {
        bool isBagCard = false;
        if (_info.EID == 1831)
        {
            isBagCard = true;
            int cardNum = GetNumberByType(1831);
            // The cost is truncated and then integer-divided by 10: a cost of 255 needs 25 cards.
            int cost = (int)(Baglv * ConfigMng.Instance.GetParaRef(14).val + ConfigMng.Instance.GetParaRef(13).val) / 10;
            if (cardNum >= cost)
            {
                C2S_UseItems(new EquipmentInfo(1831, 1, EquipmentBelongTo.PREVIEW), cost);
            }
            else
            {
                // With too few cards, client message 12 is shown with the item's name.
                GameCenter.messageMng.AddClientMsg(12, new string[] { _info.ItemName });
            }
        }
        return isBagCard;
    }

    public void C2S_GetInheritStateData()
    {
        pt_action_d002 packet = new pt_action_d002();
        packet.action = 4066;
        NetMsgMng.SendMsg(packet);
    }

    public void C2S_ChangeInheritState(int _slot, int _state)
    {
        pt_action_two_int_d012 packet = new pt_action_two_int_d012();
        packet.action = 4067;
        packet.data_One = (ulong)_slot;
        packet.data_Two = (ulong)_state;
        NetMsgMng.SendMsg(packet);
    }

    public void C2S_ReplaceItem(EquipmentInfo _oneInfo, EquipmentInfo _TwoInfo)
    {
        pt_action_two_int_d012 packet = new pt_action_two_int_d012();
        packet.action = 4065;
        packet.data_One = (ulong)_oneInfo.InstanceID;
        packet.data_Two = (ulong)_TwoInfo.InstanceID;
        NetMsgMng.SendMsg(packet);
    }

    /// <summary>
    /// Clears the selection field directly, without raising OnSelectEquip.
    /// </summary>
    public void C2S_TakeOff(int _id)
    {
        curSelectEquip = null;
        pt_action_int_d003 packet = new pt_action_int_d003();
        packet.action = 1016;
        packet.data = (ulong)_id;
        NetMsgMng.SendMsg(packet);
    }

    public void C2S_Streng(int _id)
    {
        pt_action_int_d003 packet = new pt_action_int_d003();
        packet.action = 1019;
        packet.data = (ulong)_id;
        NetMsgMng.SendMsg(packet);
    }

    public void C2S_Break(int _id)
    {
        pt_action_int_d003 packet = new pt_action_int_d003();
        packet.action = 1024;
        packet.data = (ulong)_id;
        NetMsgMng.SendMsg(packet);
    }

    public void C2S_OnceStreng(int _eid, int _part)
    {
        pt_action_two_int_d012 packet = new pt_action_two_int_d012();
        packet.action = 1023;
        packet.data_One = (ulong)_eid;
        packet.data_Two = (ulong)_part;
        NetMsgMng.SendMsg(packet);
    }

    public void C2S_UpStar(int _id)
    {
        pt_action_int_d003 packet = new pt_action_int_d003();
        packet.action = 1020;
        packet.data = (ulong)_id;
        NetMsgMng.SendMsg(packet);
    }

    /// <summary>
    /// Sends every entry of recycleDictionary with its full stack count. The dictionary is cleared
    /// at once, without waiting for the server's answer.
    /// </summary>
    public void C2S_Recycle()
    {
        curSelectEquip = null;
        pt_req_item_recycle_d104 packet = new pt_req_item_recycle_d104();
        packet.recycle_list = new List<recycle_list>();
        foreach (EquipmentInfo info in recycleDictionary.Values)
        {
            recycle_list recycle = new recycle_list();
            recycle.item_id = (uint)info.InstanceID;
            recycle.item_num = (uint)info.StackCurCount;
            packet.recycle_list.Add(recycle);
        }
        NetMsgMng.SendMsg(packet);
        recycleDictionary.Clear();
    }

    /// <summary>
    /// Sends the item and the property values chosen for recasting. The reply lands in recastList
    /// through S2C_OnGotRecast, and C2S_SureRecast confirms the result.
    /// </summary>
    public void C2S_AskRecast(int _id, List<uint> _list)
    {
        pt_item_recoin_d116 packet = new pt_item_recoin_d116();
        packet.item_id = _id;
        packet.item_prop_list = _list;
        NetMsgMng.SendMsg(packet);
    }

    public void C2S_SureRecast(int _id)
    {
        pt_action_int_d003 packet = new pt_action_int_d003();
        packet.action = 1051;
        packet.data = (ulong)_id;
        NetMsgMng.SendMsg(packet);
    }

    public void C2S_AskDetail(int _id)
    {
        pt_action_int_d003 packet = new pt_action_int_d003();
        packet.action = 1082;
        packet.data = (ulong)_id;
        NetMsgMng.SendMsg(packet);
    }

    public void C2S_DoSynthesis(int _id)
    {
        pt_action_int_d003 packet = new pt_action_int_d003();
        packet.action = 1098;
        packet.data = (ulong)_id;
        NetMsgMng.SendMsg(packet);
    }

    public void C2S_DoSynthesisOnce(int _id)
    {
        pt_action_int_d003 packet = new pt_action_int_d003();
        packet.action = 1200;
        packet.data = (ulong)_id;
        NetMsgMng.SendMsg(packet);
    }

    public void C2S_AskItemGroupUse()
    {
        pt_action_d002 packet = new pt_action_d002();
        packet.action = 1223;
        NetMsgMng.SendMsg(packet);
    }

    public void C2S_ReqUseItemToOpenBox(int _id)
    {
        pt_action_int_d003 packet = new pt_action_int_d003();
        packet.action = 4059;
        packet.data = (ulong)_id;
        NetMsgMng.SendMsg(packet);
    }

    //背包中是否有已经装备的物品
    public bool IsEquipInBag(EquipmentInfo info)
    {
        // True when the item is in the backpack dictionary and its stored position is below 10000.
        // That excludes the equip positions and positions above 10010.
        if (backPackDictionary.ContainsKey(info.InstanceID) &&
            backPackDictionary[info.InstanceID].Postion < 10000)
            return true;
        else
            return false;
    }

    //当前最强武器
    public EquipmentInfo GetGreatestEquip()
    {
        // Returns the equipped item with the highest BaseGS. On a tie the one enumerated first
        // stays, and an empty equip dictionary gives null.
        EquipmentInfo returninfo = null;
        foreach (EquipmentInfo info in equipDictionary.Values)
        {
            if (returninfo == null)
            {
                returninfo = info;
            }
            else
            {
                if (returninfo.BaseGS < info.BaseGS)
                {
                    returninfo = info;
                }
            }
        }
        return returninfo;
    }

    //组中有多少可用次数
    public int SurplusUseTime(int group)
    {
        // Remaining uses = config limit − uses recorded for the group, clamped to 0..limit. With a
        // limit of 5, 2 used gives 3 and 7 used gives 0 rather than −2. An unrecorded group gives
        // the full limit.
        int FixationTime = 0; //固定值
        int maxTimes = ConfigMng.Instance.GetUseLimitRef(group).limitTimes + FixationTime;
        int surplus = 0;
        if (itemGroupUseTimes.ContainsKey(group))
        {
            surplus = maxTimes - itemGroupUseTimes[group];
        }
        else
        {
            surplus = maxTimes;
        }
        return Mathf.Clamp(surplus, 0, maxTimes);
    }

    //根据ID获取道具
    public EquipmentInfo GetEquipInfoByID(int ID)
    {
        // The backpack is keyed by InstanceID, so this is a direct keyed lookup that returns null
        // when the ID is absent.
        if (backPackDictionary.ContainsKey(ID))
        {
            return backPackDictionary[ID];
        }
        else
        {
            return null;
        }
    }

    //根据instanceID获取道具
    public EquipmentInfo GetEquipmentInfoByInstanceID(int _instanceID)
    {
        // Scans all values instead of using the key. Since keys equal InstanceID, at most one
        // entry normally matches.
        EquipmentInfo ret = null;
        foreach (var TmpEquipmentInfo in BackPackDictionary)
        {

            if (TmpEquipmentInfo.Value.InstanceID == _instanceID)
            {
                ret = TmpEquipmentInfo.Value;
            }
        }
        return ret;
    }

    //根据类型获取第一个找到的Info
    public EquipmentInfo GetInfoByType(int _type)
    {
        foreach (EquipmentInfo info in backPackDictionary.Values)
        {
            if (info.EID == _type)
            {
                return info;
            }
        }
        return null;
    }

    public int GetInstanceIDByType(int _type)
    {
        // Returns the instance ID of the first matching item in enumeration order, or 0 when no
        // item has that EID.
        int instanceId = 0;
        foreach (var TmpEquipmentInfo in BackPackDictionary)
        {
            if (TmpEquipmentInfo.Value.EID == _type)
            {
                instanceId = TmpEquipmentInfo.Value.InstanceID;
                return instanceId;
            }
        }
        return instanceId;
    }



    //根据类型获取某类物品的总数目
    public int GetNumberByType(int _type)
    {
        // Sums the stack counts of every entry with this EID. Equipped and above-10010 items are
        // included, since they share the dictionary.
        int num = 0;

        foreach (var TmpEquipmentInfo in BackPackDictionary)
        {
            if (TmpEquipmentInfo.Value.EID == _type)
            {
                num += TmpEquipmentInfo.Value.StackCurCount;
            }
        }
        return num;
    }

    //根据ID获取ID物品的数量
    public int GetNumberByID(int ID)
    {
        // ID 0 and IDs missing from the equipment config count as none.
        if (ID == 0)
        {
            return 0;
        }

        int num = 0;
        EquipmentRef currentEquipment = ConfigMng.Instance.GetEquipmentRef(ID);
        if (currentEquipment == null)
        {
            return 0;
        }
        else
        {
            // Items backed by a server resource are read from the player's resource values instead
            // of being counted in the backpack.
            if (currentEquipment.serverResId != 0)
            {
                num = GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource((ActorBaseTag)currentEquipment.serverResId);
            }
            else
            {
                num = GetNumberByType(ID);
            }

            return num;
        }

    }

    //套装中佩戴了多少件
    public int SuitNumb(List<int> suitList)
    {
        // Counts equipped items whose EID appears in suitList. Each equipped item counts once,
        // however often its EID is listed.
        int num = 0;
        foreach (EquipmentInfo info in equipDictionary.Values)
        {
            if (suitList.Contains(info.EID))
            {
                num++;
            }
        }
        return num;
    }

    //添加获得物品飘字
    void AddGotEquipTip(EquipmentInfo info)
    {
        // Works out how much of an item was just gained: a new instance counts its whole stack,
        // and a grown stack counts its increase. Shrinking or unchanged stacks leave paras[0]
        // empty and produce no tip.
        string[] paras = new string[2] { string.Empty, string.Empty };
        int gainedCount = 0;
        if (!backPackDictionary.ContainsKey(info.InstanceID))
        {
            paras[0] = info.ItemStrColor + info.ItemName;
            paras[1] = info.StackCurCount.ToString();
            // A new stack counts as gained whole; below, a grown stack counts its increase.
            gainedCount = info.StackCurCount;
        }
        else if (backPackDictionary[info.InstanceID].StackCurCount < info.StackCurCount)
        {
            paras[0] = info.ItemStrColor + info.ItemName;
            // For example, a stored stack of 3 and an incoming stack of 8 make the tip show 5.
            paras[1] = (info.StackCurCount - backPackDictionary[info.InstanceID].StackCurCount).ToString();
            gainedCount = info.StackCurCount - backPackDictionary[info.InstanceID].StackCurCount;
        }
        if (paras[0] != string.Empty)
        {
            //默认为123四类物品
            //equipmentListString_id数据位置
            EquipmentInfo onlyHasIDInfo = new EquipmentInfo(info.EID, int.Parse(paras[1]), EquipmentBelongTo.PREVIEW);
            // The tip uses a new preview item built from the EID and the gained count, not the
            // incoming item itself.
            GameCenter.messageMng.AddClientMsg(onlyHasIDInfo, 67);

            if (GameCenter.chatMng != null)
            {
                // The chat manager receives the gained count together with the item's instance ID.
                EquipmentInfo calInfo = new EquipmentInfo(info.EID, info.InstanceID, gainedCount, EquipmentBelongTo.PREVIEW);

                //发送Equipment
                if (calInfo != null)
                {
                    GameCenter.chatMng.SendEquipmentinfo(calInfo);
                }
            }

        }
    }

    //判断背包是否还能装下某列表中个数的物品贮存
    public bool JugeBagIsEnough(List<EquipmentInfo> _itemList)
    {
        // Each listed item needs one slot unless it is backed by a server resource; items that
        // might join existing stacks still count. Example: 45 used of 50, with 6 items of which 2
        // are resources, gives 45 + 4 = 49, so there is room.
        int neededSlots = 0;
        for (int i = 0; i < _itemList.Count; i++)
        {
            if (_itemList[i].ServerResID != 0)
            {
                continue;
            }
            neededSlots++;
        }
        int usedSlots = BagItemNum;
        int bagMax = BagSumNum;
        // On failure, client message 18 is shown before false is returned.
        bool enough = (usedSlots + neededSlots <= bagMax);
        if (!enough)
        {
            GameCenter.messageMng.AddClientMsg(18);
        }
        return enough;
    }

    //按种类获取物品列表
    public List<EquipmentInfo> GetItemListByFamily(EquipmentFamily _family)
    {
        List<EquipmentInfo> ret = new List<EquipmentInfo>();
        // Covers the whole backpack dictionary, equipped items included, in enumeration order.
        var em = backPackDictionary.GetEnumerator();
        while (em.MoveNext())
        {
            EquipmentInfo info = em.Current.Value;
            if (info.Family == _family)
            {
                ret.Add(info);
                info = null;
            }
        }
        em.Dispose();
        return ret;
    }

    //根据字典判断背包, 需要转换成list<Equipment> . int 为背包中已经存在的
    public bool JugeBagIsEnoughAlongDic(Dictionary<int, EquipmentInfo> _dic)
    {
        // Same check as JugeBagIsEnough, but over the dictionary's values; the keys play no part.
        int neededSlots = 0;
        foreach (EquipmentInfo info in _dic.Values)
        {
            if (info.ServerResID != 0)
            {
                continue;
            }
            neededSlots++;
        }
        int usedSlots = BagItemNum;
        int bagMax = BagSumNum;
        bool result = (usedSlots + neededSlots <= bagMax);
        if (!result)
        {
            GameCenter.messageMng.AddClientMsg(18);
        }
        return result;
    }

    //角色属性改变
    void ActorBaseChange(ActorBaseTag _tag, int _value, bool _bool)
    {
        // A coin change recomputes all equipment red points, a diamond change only the gem point,
        // and a level change re-checks for boxes that became usable.
        switch (_tag)
        {
            case ActorBaseTag.Coin:
                CheckRedPoint();
                break;
            case ActorBaseTag.Diamond:
                GemIntoRed();
                break;
            case ActorBaseTag.Level:
                LvOpenTreasure();
                break;
        }
    }

    //有的宝箱是以字符串数值来表示玩家等级
    void LvOpenTreasure()
    {
        // OldSort 203 marks the boxes checked here. The loop stops at the first box the player's
        // level allows, even when no listener is attached.
        foreach (EquipmentInfo info in backPackDictionary.Values)
        {
            //判断该装备是宝箱
            if (info.OldSort == 203)
            {
                if (info.UseReqLevel <= GameCenter.curMainPlayer.actorInfo.Level)
                {
                    //可以使用
                    if (OnLvUseTreasure != null)
                    {
                        OnLvUseTreasure(info);
                    }
                    break;
                }
            }
        }
    }

    //判断是否赠送宝箱红点
    public bool JugeIsHaveRewardBox()
    {
        // Returns true only when a listener is attached. A usable box with no listener still
        // yields false.
        foreach (EquipmentInfo info in backPackDictionary.Values)
        {
            //判断该装备是宝箱
            if (info.OldSort == 203)
            {
                if (info.UseReqLevel <= GameCenter.curMainPlayer.actorInfo.Level)
                {
                    //可以使用
                    if (OnBackpackHaveRewardBox != null)
                    {
                        OnBackpackHaveRewardBox(info);
                        return true;
                    }
                    break;
                }
            }
        }
        return false;
    }

    //_info比哪一类道具中最高的还厉害
    public EquipmentInfo IsBetterInCurEquip(EquipmentInfo _info)
    {
        // Starts from _info and scans backpack items of the same slot that the player's profession
        // may use, keeping the one with the highest BaseGS. _info is returned when nothing beats
        // it. Worn items share the dictionary, so they are candidates too.
        EquipmentInfo info = _info;

        foreach (EquipmentInfo tempinfo in backPackDictionary.Values)
        {
            if (_info.Slot == tempinfo.Slot && InventoryUtility.CheckClass(tempinfo, GameCenter.mainPlayerMng.MainPlayerInfo.Prof))
            {
                if (info == null)
                {
                    info = tempinfo;
                }
                else if (info.BaseGS < tempinfo.BaseGS)
                {
                    info = tempinfo;
                }
            }
        }

        return info;
    }

    //背包中是否有比身上装备牛逼的装备
    public bool IsHaveBeterEquipInBag()
    {
        // Looks for a weapon or armor piece worth equipping. A usable item for an empty slot
        // counts at once; otherwise the strongest candidate for the occupied slot is compared with
        // the scanned item. The first positive case raises OnBackpackHaveBetterEquipment and ends
        // the scan.
        bool IsHaveBetter = false;
        //遍历背包中的装备，如果有播放音效。

        EquipmentInfo _betterEquip = null;

        foreach (EquipmentInfo info in backPackDictionary.Values)
        {
            //判断该装备是武器或者衣服
            if (info.Family == EquipmentFamily.ARMOR || info.Family == EquipmentFamily.WEAPON)
            {
                if (InventoryUtility.CheckClass(info, GameCenter.mainPlayerMng.MainPlayerInfo.Prof))
                {
                    if (EquipDictionary.ContainsKey(info.Slot))
                    {
                        // An item with the same GS as the worn one is skipped. This also skips the
                        // worn item itself, since it sits in the backpack dictionary too.
                        if (EquipDictionary[info.Slot].GS == info.GS)
                        {
                            continue;
                        }
                        // The best BaseGS candidate for the worn item's slot, the worn item
                        // included.
                        _betterEquip = IsBetterInCurEquip(EquipDictionary[info.Slot]);
                        
                        // The candidate was picked by BaseGS; here its GS is compared with the GS
                        // of the scanned item.
                        if (_betterEquip.GS > info.GS)
                        {
                            IsHaveBetter = true;
                            if (OnBackpackHaveBetterEquipment != null)
                            {
                                OnBackpackHaveBetterEquipment(_betterEquip);
                            }
                            break;
                        }
                        else
                        {
                            // A later item can still turn this into true; only a break ends the
                            // loop with true.
                            IsHaveBetter = false;
                        }
                    }
                    else
                    {
                        // A usable weapon or armor piece for an empty slot always counts as
                        // better.
                        IsHaveBetter = true;
                        if (OnBackpackHaveBetterEquipment != null)
                        {
                            OnBackpackHaveBetterEquipment(info);
                        }
                        break;
                    }
                }
            }
        }

        return IsHaveBetter;
    }

    //快捷购买
    #region QuickBuy
    public bool quickBuyreminder = true;//免提示 

    public bool QuickBuyreminder
    {
        get { return quickBuyreminder; }
        set
        {
            quickBuyreminder = value;
        }
    }

    public void SetIsNeedTipWhenQuickBuy(bool _flag)
    {
        isNeedTipWhenQuickBuy = _flag;
    }
    /// <summary>
    /// 成功快捷买入
    /// </summary>
    /// <param name="_pt"></param>
    protected void S2C_QuickBuySucces(Pt _pt)
    {
        // Raised without reading the packet's contents.
        if (QuickBuySuccesEvent != null)
        {
            QuickBuySuccesEvent();
        }
    }

    /// <summary>
    /// 请求快捷购买
    /// </summary>
    /// <param name="_infoList"></param>
    public void C2S_AskQuickBuy(List<EquipmentInfo> _infoList)
    {
        //List 里的元素都是相同的
        if (_infoList.Count <= 0)
        {
            return;
        }
        // QuickBuy must hold at least the currency type in [0] and the unit price in [1]. A
        // shorter list only logs an error and sends nothing.
        if (_infoList[0].QuickBuy.Count >= 2)
        {
            int curDiamond = GameCenter.curMainPlayer.actorInfo.DiamondCount;
            int curBindDiamond = GameCenter.curMainPlayer.actorInfo.BindDiamondCount;
            int totalCost = 0;
            int costType = _infoList[0].QuickBuy[0];
            for (int i = 0; i < _infoList.Count; i++)
            {
                // Total = Σ unit price × stack count: three entries of stack 2 at price 10 give
                // 60.
                totalCost += _infoList[i].QuickBuy[1] * _infoList[i].StackCurCount;
            }
            int cureCost = 0;
            // For currency type 5, bound and unbound diamonds are pooled; any other type checks
            // unbound diamonds only.
            if (costType == 5)
            {
                cureCost = curDiamond + curBindDiamond;
            }
            else
            {
                cureCost = curDiamond;
            }
            // When the player is short, a prompt offers the recharge window and no request is
            // sent.
            if (totalCost > cureCost)
            {
                GameCenter.messageMng.AddClientMsg(137, (args) =>
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE, GUIType.NONE);
                }
                 );
                return;
            }
            //物品ID；数量；消耗资源数量；振幅购买次数；货币类型；购买物品ID 必须都为同一件物品
            pt_req_quick_buy_d15d packet = new pt_req_quick_buy_d15d();
            // Only the first entry's EID and stack count are sent. The server is asked for that
            // entry's quantity, not for the list total used in the cost check.
            packet.quick_buy_id = 0;
            packet.quick_buy_item = (uint)_infoList[0].EID;
            packet.quick_buy_num = (uint)_infoList[0].StackCurCount; ;
            NetMsgMng.SendMsg(packet);
        }
        else
        {
            Debug.LogError("该物品快捷购买字段格式不正确请检查！");
        }
    }
    #endregion

    #region 点金手
    /// <summary>
    /// Remaining coin purchases = VIP buy limit − purchases used; an inactive VIP uses the level 0
    /// row. A limit of 5 with 2 used gives 3.
    /// </summary>
    public int Times
    {
        get
        {
            int vipLv = 0;
            if (GameCenter.mainPlayerMng.MainPlayerInfo.VipIsActive)
            {
                vipLv = GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel;
            }
            int buyTimes = 0;
            buyTimes = ConfigMng.Instance.GetVipRef(vipLv).buyGoldTimes;
            int ret = buyTimes - times;
            return ret;
        }
        // The setter stores the used count, not the remaining count the getter returns.
        protected set
        {
            times = value;
        }
    }

    /// <summary>
    /// Works like Times but for experience purchases, and is also limited by the VIP row's
    /// buyGoldTimes.
    /// </summary>
    public int ExpTimes
    {
        get
        {
            int vipLv = 0;
            if (GameCenter.mainPlayerMng.MainPlayerInfo.VipIsActive)
            {
                vipLv = GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel;
            }

            int buyTimes = 0;
            buyTimes = ConfigMng.Instance.GetVipRef(vipLv).buyGoldTimes;

            int ret = buyTimes - expTimes;
            return ret;
        }
        protected set
        {
            expTimes = value;
        }
    }

    public int ExpTime
    {
        get { return expTime; }
        set { expTime = value; }
    }

    public int CionTime
    {
        get { return time; }
        set { time = value; }
    }

    /// <summary>
    /// Returns the config row for the next coin purchase: used + 1 while below the limit, otherwise
    /// the row for the used count. With a limit of 5, 2 used reads row 3 and 5 used reads row 5.
    /// </summary>
    public BuyGoldRef CurBuyGoldRef
    {
        get
        {
            int vipLv = 0;
            if (GameCenter.mainPlayerMng.MainPlayerInfo.VipIsActive)
            {
                vipLv = GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel;
            }
            int buyTimes = 0;
            buyTimes = ConfigMng.Instance.GetVipRef(vipLv).buyGoldTimes;
            int t = times;
            if ((t + 1) > buyTimes)
            {
                return ConfigMng.Instance.GetBuyGoldRef(t);
            }
            else
            {
                return ConfigMng.Instance.GetBuyGoldRef(t + 1);
            }
        }
    }

    public BuyGoldRef CurBuyExpRef
    {
        get
        {
            int vipLv = 0;
            if (GameCenter.mainPlayerMng.MainPlayerInfo.VipIsActive)
            {
                vipLv = GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel;
            }
            int buyTimes = 0;
            buyTimes = ConfigMng.Instance.GetVipRef(vipLv).buyGoldTimes;
            int t = expTimes;
            if ((t + 1) > buyTimes)
            {
                return ConfigMng.Instance.GetBuyGoldRef(t);
            }
            else
            {
                return ConfigMng.Instance.GetBuyGoldRef(t + 1);
            }
        }
    }

    /// <summary>
    /// A free purchase is available when the free timer value is 0 or less and purchases remain.
    /// </summary>
    public bool GoldCanFree
    {
        get
        {
            bool ret = false;
            if (CionTime <= 0 && Times > 0)
            {
                ret = true;
            }
            return ret;
        }
    }

    //请求使用点金手
    public void C2S_DiamondBuyGold(int _type, int _spend)
    {
        pt_action_two_int_d012 packet = new pt_action_two_int_d012();
        packet.action = 4047;
        packet.data_One = (ulong)_type;
        packet.data_Two = (ulong)_spend;
        NetMsgMng.SendMsg(packet);
    }

    public void C2S_DiamondBuyGoldCount()
    {
        pt_action_d002 packet = new pt_action_d002();
        packet.action = 4046;
        NetMsgMng.SendMsg(packet);
    }
    /// <summary>
    /// /成功使用点金手
    /// </summary>
    /// <param name="_pt"></param>
    public void S2C_DiamondBuyGoldSuccess(Pt _pt)
    {
        pt_buy_coin_d163 packet = _pt as pt_buy_coin_d163;
        if (packet != null)
        {
            // The packet carries used counts. Storing them through the setters lets the getters
            // turn them into remaining counts.
            Times = (int)packet.buy_coin_num;
            ExpTimes = (int)packet.buy_exp_num;
            CionTime = (int)packet.coin_freetime;
            ExpTime = (int)packet.exp_freetime;
            if (DiamondBuyGoldSuccessEvent != null)
            {
                DiamondBuyGoldSuccessEvent();
            }
        }
    }

    #endregion

    #region 宝箱星级

    public int Star
    {
        get { return star; }
        protected set
        {
            if (star != value)
            {
                star = value;
                if (OnStarUpdate != null)
                {
                    OnStarUpdate();
                }
            }
        }
    }

    public void C2S_EquipmentStar()
    {
        pt_action_d002 packet = new pt_action_d002();
        packet.action = 1235;
        NetMsgMng.SendMsg(packet);
        // Listeners are told at once, with the previous star value. The new value arrives later
        // through S2C_GetEquipmentStar, which notifies again only if it differs.
        if (OnStarUpdate != null)
        {
            OnStarUpdate();
        }
    }

    protected void S2C_GetEquipmentStar(Pt _pt)
    {
        pt_all_star_d164 packet = _pt as pt_all_star_d164;
        Star = packet.star_num;
    }

    #endregion

    #region 宝箱

    public void C2S_AskTFBoxInfo()
    {
        pt_action_d002 packet = new pt_action_d002();
        packet.action = (int)TFBoxMsgAction.AskTFBoxInfo;
        NetMsgMng.SendMsg(packet);
    }

    public void C2S_AskTFBoxReward(int _id)
    {
        // A full bag stops the claim on the client with message 18 before anything is sent.
        if (IsBagFull)
        {
            GameCenter.messageMng.AddClientMsg(18);
            return;
        }
        pt_action_int_d003 packet = new pt_action_int_d003();
        packet.action = (int)TFBoxMsgAction.AskTFBoxReward;
        packet.data = (ulong)_id;
        NetMsgMng.SendMsg(packet);
    }

    public void C2S_AskStartOpenBox(int _type, int _id, int _fee)
    {
        // Only type 2 is checked here, against bound plus unbound diamonds. When the player is
        // short, the recharge window is offered (set to return to the box window) and nothing is
        // sent.
        if (_type == 2)
        {
            int curDiamond = GameCenter.curMainPlayer.actorInfo.DiamondCount;
            int curBindDiamond = GameCenter.curMainPlayer.actorInfo.BindDiamondCount;
            if (curDiamond + curBindDiamond < _fee)
            {
                GameCenter.messageMng.AddClientMsg(137, (args) =>
                {
                    InventoryUtility.SetNextWndType(GUIType.TFBOX, SubGUIType.NONE);
                    GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE, GUIType.NONE);
                }
                 ,
                (objAources) =>
                {
                });
                return;
            }
        }

        pt_action_two_int_d012 packet = new pt_action_two_int_d012();
        packet.action = (int)TFBoxMsgAction.AskStartOpenBox;
        packet.data_One = (ulong)_id;
        packet.data_Two = (ulong)_type;
        NetMsgMng.SendMsg(packet);
    }

    public SwitchLimit HasSwitchLimit
    {
        get { return hasSwitchLimit; }
        set { hasSwitchLimit = value; }
    }

    public uint RoyalBoxTimeNum
    {
        get { return royalBoxTimeNum; }
        set { royalBoxTimeNum = value; }
    }
    /// <summary>
    /// Merges box data by ID: known boxes are updated in place and new ones appended. Boxes missing
    /// from the packet stay in the list until a success reply removes them.
    /// </summary>
    protected void S2C_GetTFBoxInfo(Pt _pt)
    {
        pt_royal_box_info_d168 packet = _pt as pt_royal_box_info_d168;
        if (packet == null)
        {
            Debug.LogError("pt_royal_box_info_d168拆包失败");
            return;
        }
        HasSwitchLimit = (SwitchLimit)(packet.royal_box_astrict);
        RoyalBoxTimeNum = packet.royal_box_time;
        for (int i = 0; i < packet.royal_box_list.Count; i++)
        {
            TFBoxServerData tempdata = new TFBoxServerData(packet.royal_box_list[i]);
            TFBoxInfo info = tfBoxInfoList.Find(
                (TFBoxInfo temp) =>
                {
                    return temp.serverData.id == tempdata.id;
                }
                );
            if (info != null)
            {
                info.UpdateData(tempdata);
            }
            else
            {
                tfBoxInfoList.Add(new TFBoxInfo(tempdata));
            }
        }
        if (GetTFBoxInfoEvent != null)
        {
            GetTFBoxInfoEvent();
        }
    }

    protected void S2C_GetTFBoxSuccess(Pt _pt)
    {
        // Finds the box by ID. Only if the box is known are its rewards shown with the common
        // effect and the box dropped from the list; GetTFBoxSucces fires either way.
        pt_royal_box_succeed_d169 data = _pt as pt_royal_box_succeed_d169;
        if (data == null)
        {
            Debug.LogError("pt_royal_box_succeed_d169拆包失败");
            return;
        }
        TFBoxInfo info = tfBoxInfoList.Find(
                (TFBoxInfo temp) =>
                {
                    return (long)temp.serverData.id == data.royal_box_id;
                }
                );
        List<EquipmentInfo> tempEquList = new List<EquipmentInfo>();
        //服务器发送的ID和数量
        for (int i = 0; i < data.item_list.Count; i++)
        {
            EquipmentInfo tempEqu = new EquipmentInfo((int)data.item_list[i].item_id, (int)data.item_list[i].item_num, EquipmentBelongTo.PREVIEW);
            // Rewards are collected only for a known box. For an unknown ID the list stays empty
            // and nothing is shown.
            if (info != null && tempEqu != null)
            {
                tempEquList.Add(tempEqu);
            }
        }

        if (info != null)
        {
            GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
            PlayGameStage stage = GameCenter.curGameStage as PlayGameStage;
            if (stage != null)
            {
                stage.RandomBoxReward(tempEquList);
            }
            tfBoxInfoList.Remove(info);
        }

        if (GetTFBoxSucces != null)
        {
            GetTFBoxSucces();
        }
    }

    /// <summary>
    /// Filled and updated by box info replies, drained by success replies, and cleared by UnRegist.
    /// </summary>
    public List<TFBoxInfo> tfBoxInfoList = new List<TFBoxInfo>();

    /// <summary>
    /// Orders boxes by getTime, earlier first. Only the sign of the result matters to a sort.
    /// </summary>
    protected int SortInfo(TFBoxInfo _e1, TFBoxInfo _e2)
    {
        if (_e1.serverData.getTime < _e2.serverData.getTime)
        {
            return int.MinValue;
        }
        else
        {
            return int.MaxValue;
        }
    }


    /// <summary>
    /// Matches by server ID, so a different TFBoxInfo object with the same ID updates the stored
    /// one. Unknown IDs are ignored.
    /// </summary>
    public void SetState(TFBoxInfo _info, TFBoxInfo.State _state)
    {
        TFBoxInfo info = tfBoxInfoList.Find(
                (TFBoxInfo temp) =>
                {
                    return temp.serverData.id == _info.serverData.id;
                }
                );
        if (info != null)
        {
            info.CurState = _state;
        }
    }

    //判断是否已有某宝箱被处理中
    public bool IsHaveOtherProcessingBox()
    {
        // True as soon as any box in the list is in the Processing state.
        bool ret = false;
        for (int i = 0; i < tfBoxInfoList.Count; i++)
        {
            if (tfBoxInfoList[i].CurState == TFBoxInfo.State.Processing)
            {
                return true;
            }
        }
        return ret;
    }

    //判断是否已有某宝箱被处理中\被开启过一次
    public bool IsHaveOtherActionBox()
    {
        // Like IsHaveOtherProcessingBox, but a box in the Open state also counts.
        bool ret = false;
        for (int i = 0; i < tfBoxInfoList.Count; i++)
        {
            if (tfBoxInfoList[i].CurState == TFBoxInfo.State.Processing ||
                tfBoxInfoList[i].CurState == TFBoxInfo.State.Open)
            {
                return true;
            }
        }
        return ret;
    }

    /// <summary>
    /// Returns the first box in the Processing state, or null if none is.
    /// </summary>
    public TFBoxInfo GetCurProccingBox()
    {
        TFBoxInfo ret = null;
        for (int i = 0; i < tfBoxInfoList.Count; i++)
        {
            if (tfBoxInfoList[i].CurState == TFBoxInfo.State.Processing)
            {
                return tfBoxInfoList[i];
            }
        }
        return ret;
    }


    /// <summary>
    /// 根据装备栏位置获取背包里对应物品list
    /// </summary>
    /// <param name="_slot"></param>
    /// <returns></returns>
    public List<EquipmentInfo> GetItemListByEquiSlot(EquipSlot _slot)
    {
        // Includes the worn item of that slot, since worn items share the backpack dictionary.
        List<EquipmentInfo> equipList = new List<EquipmentInfo>();
        foreach (var kv in backPackDictionary)
        {
            if (kv.Value.Slot == _slot)
            {
                equipList.Add(kv.Value);
            }
        }
        return equipList;
    }

    #endregion

    #region 城外领取经验
    //你想开启城外领取经验的接口需要开放的等级
    public int CityExpOpenLevel
    {
        get
        {
            // Defaults to 55 when config entry 867 is missing.
            int Openlevel = 55;
            ParaConfigRef temppara = ConfigMng.Instance.GetParaRef(867);
            if (temppara != null)
            {
                Openlevel = (int)temppara.val;
            }
            return Openlevel;
        }
    }

    public bool CityExpIsOpen
    {
        get
        {
            int curLevel = GameCenter.mainPlayerMng.MainPlayerInfo.Level;
            return curLevel >= CityExpOpenLevel;
        }
    }

    public int CurUseMaxCount
    {
        get
        {
            //城外开启的次数
            int curCityExpChancal = 5;

            // The 5 above is overwritten at once by the remaining uses of group 1.
            curCityExpChancal = SurplusUseTime(1);
            return curCityExpChancal;
        }
    }

    public int CurCityExpUseMaxTime
    {
        get
        {
            //免费的次数
            int freeUseCount = 5;

            // Defaults to 5 free uses when config entry 868 is missing.
            ParaConfigRef tempPara = ConfigMng.Instance.GetParaRef(868);
            if (tempPara != null)
            {
                freeUseCount = (int)tempPara.val;
            }

            return freeUseCount;
        }
    }

    public List<EquipmentInfo> CityExpInfoList()
    {
        List<EquipmentInfo> TempCityExpList = new List<EquipmentInfo>();
        foreach (EquipmentInfo TempInfo in BackPackDictionary.Values)
        {
            // Collects backpack items whose EID is one of these three values, in enumeration
            // order.
            if (TempInfo.EID == 70007 ||
                TempInfo.EID == 70008 ||
                TempInfo.EID == 70009)
            {
                TempCityExpList.Add(TempInfo);
            }
        }
        return TempCityExpList;
    }

    protected bool isCityExp = false;// 关闭城外获取

    public bool IsCityExp
    {
        get { return isCityExp; }
    }

    //标记是否为自动挂机状态
    public void SetIsCityExp(bool _isCityExp)
    {
        // Raises StartCityExpEvent when the flag is set and EndCityExpEvent when it is cleared, on
        // every call, even if the value did not change.
        isCityExp = _isCityExp;
        if (isCityExp)
        {
            if (StartCityExpEvent != null)
            {
                StartCityExpEvent();
            }
        }
        else
        {
            if (EndCityExpEvent != null)
            {
                EndCityExpEvent();
            }
        }
    }

    public System.Action StartCityExpEvent;
    public System.Action EndCityExpEvent;

    public void C2S_AskStartCityExp(int _itemID)
    {
        pt_action_int_d003 packet = new pt_action_int_d003();
        packet.action = 1278;
        packet.data = (ulong)_itemID;
        NetMsgMng.SendMsg(packet);
        // The state is switched locally right after sending, without waiting for a server reply.
        S2C_StartCityExp();
    }

    /// <summary>
    /// Only sends the stop request; isCityExp keeps its value until SetIsCityExp(false) is called.
    /// </summary>
    public void C2S_StopCityExp()
    {
        pt_action_d002 packet = new pt_action_d002();
        packet.action = 1279;
        NetMsgMng.SendMsg(packet);
    }

    protected void S2C_StartCityExp()
    {
        SetIsCityExp(true);
    }
    #endregion
    #region 聚灵炉

    public void C2S_OpenPowerPot(int _id)
    {
        pt_action_int_d003 packet = new pt_action_int_d003();
        packet.action = 1282;
        packet.data = (ulong)_id;
        NetMsgMng.SendMsg(packet);
    }

    public void C2S_UpPowerPotLevel(int _id)
    {
        pt_action_int_d003 packet = new pt_action_int_d003();
        packet.action = 1283;
        packet.data = (ulong)_id;
        NetMsgMng.SendMsg(packet);
    }

    public void C2S_AskPowerPotServerData()
    {
        pt_action_d002 packet = new pt_action_d002();
        packet.action = 1281;
        NetMsgMng.SendMsg(packet);
    }

    public System.Action OpenPowerPotEvent;
    public System.Action UpPowerPotLevelEvent;

    /// <summary>
    /// Hands the packet to the PowerPotInfo holder, then fires both pot events, since one reply
    /// serves opening and levelling alike.
    /// </summary>
    protected void S2C_GetPowerPotList(Pt _pt)
    {
        pt_strength_oven_info_d186 data = _pt as pt_strength_oven_info_d186;
        if (data != null)
        {
            if (CurPowerPotInfo != null)
            {
                CurPowerPotInfo.GetPowerPotListSerData(data);
                if (OpenPowerPotEvent != null)
                {
                    OpenPowerPotEvent();
                }
                if (UpPowerPotLevelEvent != null)
                {
                    UpPowerPotLevelEvent();
                }
            }
            else
            {
                Debug.LogError("CurPowerPotInfo == null");
            }
        }
        else
        {
            Debug.LogError("pt_strength_oven_info_d186拆箱失败");
        }
    }
    #endregion

    /// <summary>
    /// Hooked to OnBackpackUpdate by Init, so it runs after every snapshot, change packet and
    /// expansion reply.
    /// </summary>
    void ItemNumbChange()
    {
        CheckRedPoint();
        EquRecastRed();
    }

    void CheckRedPoint()
    {
        //添加红点
        List<EquipmentInfo> tempequList = new List<EquipmentInfo>();
        // Copies the equipped items into a list that the three passes below read.
        foreach (EquipmentInfo tempequ in equipDictionary.Values)
        {
            tempequList.Add(tempequ);
        }

        // All three tags are cleared first and re-added only when some equipped item qualifies, so
        // a point disappears once nothing qualifies.
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Strenge);
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.StarUp);
        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Inlay);

        //强化 
        for (int i = 0; i < tempequList.Count; i++)
        {
            if (tempequList[i].IsSatisfyStreng)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Strenge);
                break;
            }
        }
        //升星
        for (int i = 0; i < tempequList.Count; i++)
        {
            if (tempequList[i].IsSatisfyStarUp)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.StarUp);
                break;
            }
        }
        //镶嵌
        for (int i = 0; i < tempequList.Count; i++)
        {
            if (tempequList[i].IsInlayCanUpdate)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Inlay);
                break;
            }
        }
        // The gem point is recomputed together with the others.
        GemIntoRed();

    }

    /// <summary>
    /// Applies the same clear-then-add pattern to the gem tag, based on IsCanIntoGem of any
    /// equipped item.
    /// </summary>
    public void GemIntoRed()
    {
        //宝石界面
        List<EquipmentInfo> tempequList = new List<EquipmentInfo>();
        foreach (EquipmentInfo tempequ in equipDictionary.Values)
        {
            tempequList.Add(tempequ);
        }

        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.GemInto);

        for (int i = 0; i < tempequList.Count; i++)
        {
            //钻石数量和背包中锻造石数量
            if (tempequList[i].IsCanIntoGem)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.GemInto);
                break;
            }
        }
    }

    /// <summary>
    /// The recast point shows when something is equipped and the count of EID 7 items reaches
    /// config 149's value. A missing config entry makes the threshold 0, so any equipped item shows
    /// the point.
    /// </summary>
    private void EquRecastRed()
    {
        if (equipDictionary.Count > 0)
        {
            ParaConfigRef para = ConfigMng.Instance.GetParaRef(149);
            int recastStone = para != null ?(int)para.val : 0;
            int cardNum = GetNumberByType(7);
            if (cardNum >= recastStone)
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.EquRecast);
            }
            else
            {
                GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.EquRecast);
            }
        }
        else
        {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.EquRecast);
        }
    }

    /// <summary>
    /// 根据装备类型，需要材料数量，以及最大和最小品质，得到相应的材料列表
    /// _minQuality=最小品质
    /// _maxQuality=最大品质
    /// </summary>
    /// <param name="_family"></param>
    /// <param name="_needCount"></param>
    public List<EquipmentInfo> GetMergeListByQuality(EquipmentFamily _family, int _needCount, int _maxQuality, int _minQuality)
    {
        // tempList is never null here, so null is returned only for a bad quality range: a minimum
        // above the maximum or a negative bound.
        List<EquipmentInfo> tempList = GetItemListByFamily(_family);

        if (tempList == null || _minQuality > _maxQuality || _minQuality < 0 || _maxQuality < 0)
        {
            return null;
        }

        // One counter per quality from 0 to _maxQuality, so info.Quality can index it directly.
        // Qualities outside the range are skipped below.
        List<int> qualityNumbers = new List<int>();

        //初始化品质数量
        for (int i = 0; i <= _maxQuality; i++)
        {
            qualityNumbers.Add(0);
        }
        //计算各个品质的数量
        for (int i = 0; i < tempList.Count; i++)
        {
            EquipmentInfo info = tempList[i];
            if (info == null)
            {
                continue;
            }
            if (info.Quality < _minQuality || info.Quality > _maxQuality)
            {
                continue;
            }
            qualityNumbers[info.Quality]++;
        }

        //素材列表
        List<EquipmentInfo> tempListQ = new List<EquipmentInfo>();

        //使用单一品质素材凑数

        for (int i = _minQuality; i <= _maxQuality; i++)
        {
            // First tries a single quality, lowest first, that has enough on its own. Needing 3
            // with two items of quality 2 and four of quality 3 picks three of quality 3.
            if (qualityNumbers[i] >= _needCount)
            {
                tempListQ = GetItemListByQuality(tempList, i);
                if (qualityNumbers[i] > _needCount)
                {
                    // Trims to _needCount, keeping the items in backpack enumeration order.
                    tempListQ.RemoveRange(_needCount, tempListQ.Count - _needCount);
                }

                return tempListQ;
            }
        }

        //多种品质凑数
        int countWithoutChange = 0;
        // Otherwise whole qualities are added from the lowest up until the total suffices. Needing
        // 5 with two of quality 2 and four of quality 3 gives 2 + 4 = 6, trimmed to two of quality
        // 2 and three of quality 3.
        for (int i = _minQuality; i <= _maxQuality; i++)
        {
            countWithoutChange += qualityNumbers[i];
            tempListQ.AddRange(GetItemListByQuality(tempList, i));

            if (countWithoutChange >= _needCount)
            {
                if (countWithoutChange > _needCount)
                {
                    tempListQ.RemoveRange(_needCount, tempListQ.Count - _needCount);
                }

                return tempListQ;
            }
        }
        // If the whole range does not suffice, every matching item is returned, fewer than
        // requested, so callers must check the count.
        return tempListQ;
    }

    /// <summary>
    /// 根据品质获取某品质全部实例
    /// </summary>
    /// <param name="_sourceList"></param>
    /// <param name="_quality"></param>
    /// <returns></returns>
    protected List<EquipmentInfo> GetItemListByQuality(List<EquipmentInfo> _sourceList, int _quality)
    {
        // Keeps the source order and skips null entries.
        List<EquipmentInfo> retList = new List<EquipmentInfo>();

        for (int i = 0; i < _sourceList.Count; i++)
        {
            EquipmentInfo info = _sourceList[i];
            if (info == null)
            {
                continue;
            }
            if (info.Quality == _quality)
            {
                retList.Add(info);
            }
        }

        return retList;
    }

    public void SetFirstLoginJugeGiftCanUse(bool _flag)
    {
        // LvOpenTreasure runs before the flag is stored, so its listeners still see the previous
        // value.
        LvOpenTreasure();
        firstLoginJugeGiftCanUse = _flag;
    }

    #region 部件

    /// <summary>
    /// Creates or updates one PartInfo per part ID, then recomputes red points before telling
    /// listeners.
    /// </summary>
    protected void S2C_GetPartInfo(Pt _pt)
    {
        pt_part_info_d423 packet = _pt as pt_part_info_d423;

        if (packet != null)
        {
            for (int i = 0; i < packet.part_list.Count; i++)
            {
                EquipSlot temp_part_ID = (EquipSlot)packet.part_list[i].part_id;
                if (!partDic.ContainsKey(temp_part_ID))
                {
                    PartInfo partInfo = new PartInfo(packet.part_list[i]);
                    partDic[temp_part_ID] = partInfo;
                }
                else
                {
                    PartInfo partInfo = partDic[temp_part_ID];
                    if (partInfo != null)
                        partInfo.UpdatePartInfo(packet.part_list[i]);
                }
            }

            CheckRedPoint();

            if (OnPartUpdate != null)
            {
                OnPartUpdate();
            }
        }
    }

    #endregion

    //继承
    protected void S2C_GetEquipInheritState(Pt _pt)
    {
        // Overwrites the state for each slot in the packet. Slots not listed keep their previous
        // state.
        pt_equ_inherit_state_d532 packet = _pt as pt_equ_inherit_state_d532;
        if (packet != null)
        {
            for (int i = 0; i < packet.inherit_state.Count; i++)
            {
                inherit_state item = packet.inherit_state[i];
                equipInheritDic[(EquipSlot)item.equ_pos] = (int)item.state;
            }
            if (OnGetEquipInheritEvent != null)
                OnGetEquipInheritEvent();
        }
    }

    protected void S2C_OnGotRecast(Pt _info)
    {
        pt_item_recoin_return_d117 packet = _info as pt_item_recoin_return_d117;
        // The previous recast values are dropped before the new ones are copied in.
        recastList.Clear();

        foreach (var item in packet.item_prop_list)
        {
            recastList.Add((int)item);
        }

        if (GetRecast != null)
        {
            GetRecast();
        }
    }

    protected void S2C_OnGotEquipDetail(Pt _info)
    {
        pt_item_info_return_d129 packet = _info as pt_item_info_return_d129;
        if (packet != null)
        {
            for (int i = 0; i < packet.item_list.Count; i++)
            {
                // Each item is built with the detail flag set and passed to listeners one at a
                // time. The backpack dictionaries are not changed.
                EquipmentInfo infoDetail = new EquipmentInfo(packet.item_list[i], true);
                if (OnUpdateDetailItem != null)
                {
                    OnUpdateDetailItem(infoDetail);
                }
            }
        }
    }

    protected void S2C_GetUsingItem(Pt _pt)
    {
        pt_item_model_d136 packet = _pt as pt_item_model_d136;
        if (packet != null)
        {
            // When the random chest window is open, the gain window opens with that window as its
            // return target.
            if (GameCenter.uIMng.CurOpenType == GUIType.RANDCHEST)
            {
                GameCenter.uIMng.SwitchToUI(GUIType.NEWTHINGSGET, GUIType.RANDCHEST);
            }
            else
            {
                GameCenter.uIMng.SwitchToUI(GUIType.NEWTHINGSGET, GUIType.NONE);
            }

            if (OnGetItemWithModelEvent != null)
            {
                OnGetItemWithModelEvent(packet.item_id);
            }
        }
    }

    protected void S2C_GetSynthesisItem(Pt _pt)
    {
        pt_ptc_item_compound_succeed_d143 packet = _pt as pt_ptc_item_compound_succeed_d143;
        if (packet != null)
        {
            // Reuses boxGotItems, so items from an earlier box reply are dropped.
            boxGotItems.Clear();
            for (int i = 0; i < packet.get_success_list.Count; i++)
            {
                // Each entry is resolved to the item it synthesises, and only results of quality 4
                // or above are kept for display.
                EquipmentInfo info = new EquipmentInfo((int)packet.get_success_list[i].success_data, EquipmentBelongTo.PREVIEW);
                EquipmentInfo final = new EquipmentInfo(info.SynthesisItemID, EquipmentBelongTo.PREVIEW);
                if (final.Quality >= 4)
                {
                    boxGotItems.Add(final);
                }
            }
            // With no result of that quality, no reward display appears, but OnSynthesisSuccess
            // still fires.
            if (boxGotItems.Count > 0)
            {
                GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
                PlayGameStage stage = GameCenter.curGameStage as PlayGameStage;
                if (stage != null)
                {
                    stage.RandomBoxReward(boxGotItems);
                }
            }
            if (OnSynthesisSuccess != null)
            {
                OnSynthesisSuccess();
            }
        }
    }

    protected void S2C_GetItemUseTimes(Pt _pt)
    {
        pt_use_item_groupId_d154 packet = _pt as pt_use_item_groupId_d154;
        if (packet != null)
        {
            for (int i = 0; i < packet.use_item_groupId.Count; i++)
            {
                // Counts are replaced, not added. Groups not in the packet keep their old count.
                itemGroupUseTimes[(int)packet.use_item_groupId[i].group_id] = (int)packet.use_item_groupId[i].group_id_time;
            }
            if (OnUseLimitUpdate != null)
            {
                OnUseLimitUpdate();
            }
        }
    }

    /// <summary>
    /// Reset to false by UnRegist.
    /// </summary>
    public bool isWarehouseWnd = false;

    //仓库
    #region 仓库
    protected int warehouselv = 0;
    public System.Action OnWarehouseEvent;
    public System.Action<bool> OnOpenWarehouseUpdate;
    public Dictionary<int, EquipmentInfo> WarehouseDictionary
    {
        get { return warehouseDictionary; }
    }
    /// <summary>
    /// Keyed by InstanceID. Warehouse snapshots fill it and warehouse change packets patch it.
    /// </summary>
    protected Dictionary<int, EquipmentInfo> warehouseDictionary = new Dictionary<int, EquipmentInfo>();  //仓库字典

    /// <summary>
    /// Full warehouse snapshot: level and contents are both replaced, and for a repeated instance
    /// ID the first item wins.
    /// </summary>
    protected void S2C_OnGotWarehouseData(Pt _info)
    {
        pt_store_house_info_d602 packet = _info as pt_store_house_info_d602;
        if (packet != null)
        {
            warehouselv = (int)packet.expand_lv;
            int num = packet.item_list.Count;
            if (num >= 0)
            {
                warehouseDictionary.Clear();

                for (int i = 0; i < num; i++)
                {
                    EquipmentInfo info = new EquipmentInfo(packet.item_list[i], false);
                    if (!warehouseDictionary.ContainsKey(info.InstanceID))
                    {
                            warehouseDictionary[info.InstanceID] = info;
                    }
                }
            }
            if (OnWarehouseEvent != null)
            {
                OnWarehouseEvent();
            }
        }
    }

    protected void S2C_OnGotChangeWarehouse(Pt _info)
    {
        pt_store_house_item_chg_d601 packet = _info as pt_store_house_item_chg_d601;
        if (packet != null)
        {
            int num = packet.item_list.Count;
            if (num >= 0)
            {
                for (int i = 0; i < num; i++)
                {
                    EquipmentInfo info = new EquipmentInfo(packet.item_list[i], false);

                    // A zero-count item is written and then removed, so the net effect is
                    // deletion.
                    warehouseDictionary[info.InstanceID] = info;
                    if (info.StackCurCount == 0)
                    {
                        if (warehouseDictionary.ContainsKey(info.InstanceID))
                        {
                            warehouseDictionary.Remove(info.InstanceID);
                        }
                    }
                }
            }

            if (OnWarehouseEvent != null)
            {
                OnWarehouseEvent();
            }
        }
    }

    protected void S2C_OnGotWarehouseLevUpdate(Pt _info)
    {
        pt_store_house_lv_update_d603 packet = _info as pt_store_house_lv_update_d603;
        if (packet != null)
        {
            // Only the level changes; the capacity checked by C2S_WarehouseTakeIn follows from it.
            warehouselv = packet.lv;

            if (OnWarehouseEvent != null)
            {
                OnWarehouseEvent();
            }
        }
    }

    public void C2S_WarehouseData()
    {
        pt_action_d002 packet = new pt_action_d002();
        packet.action = 10003;
        NetMsgMng.SendMsg(packet);
    }

    public void C2S_ArrangeWarehouse()
    {
        pt_action_d002 packet = new pt_action_d002();
        packet.action = 10004;
        NetMsgMng.SendMsg(packet);
    }

    /// <summary>
    /// Below the config maximum, expansion costs (level − 1) × config 1103 unbound diamonds: at
    /// level 3 with a factor of 20, that is 40. At the maximum, message 1121 is shown instead.
    /// </summary>
    public void C2S_ExpandWarehouse()
    {
        if (Warehouselv < WarehouseMaxLv)
        {
            int cost = (int)((Warehouselv - 1) * ConfigMng.Instance.GetParaRef(1103).val);

            // Unlike bag expansion, only unbound diamonds count here. The balance is read when the
            // dialog is built.
            int diamond = GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount;

            GameCenter.messageMng.AddClientMsg(1120, new string[] { cost.ToString(), AddBagNum.ToString() },
                                        (object[] args) =>
                                        {
                                            if (diamond < cost)
                                            {
                                                GameCenter.messageMng.AddClientMsg(137,
                                                    (object[] i_args) =>
                                                    {
                                                        GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE, GUIType.NONE);
                                                    },
                                                    (object[] i_args) =>
                                                    {
                                                    }
                                                );
                                            }
                                            else
                                            {
                                                pt_action_d002 packet = new pt_action_d002();
                                                packet.action = 10002;
                                                NetMsgMng.SendMsg(packet);
                                            }
                                        },
                                        (object[] args) =>
                                        {
                                        }
            );
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(1121);
        }
    }

    /// <summary>
    /// Capacity is level × AddBagNum: at level 2 with 5 per level, 10 items fit. When the warehouse
    /// is full, the expansion prompt opens instead of sending the store request.
    /// </summary>
    public void C2S_WarehouseTakeIn(int id)
    {
        if (Warehouselv * AddBagNum > WarehouseDictionary.Count)
        {
            pt_action_int_d003 packet = new pt_action_int_d003();
            packet.action = 10000;
            packet.data = (ulong)id;
            NetMsgMng.SendMsg(packet);
        }
        else
        {
            C2S_ExpandWarehouse();
        }
    }

    public void C2S_WarehouseTakeout(int id)
    {
        pt_action_int_d003 packet = new pt_action_int_d003();
        packet.action = 10001;
        packet.data = (ulong)id;
        NetMsgMng.SendMsg(packet);
    }

    /// <summary>
    /// Fixed at 5 per level and independent of AddBagNum, which is what C2S_WarehouseTakeIn checks
    /// against.
    /// </summary>
    public int InitWarehouseNum
    {
        get
        {
            return Warehouselv * 5;
        }
    }

    public int Warehouselv
    {
        get { return warehouselv; }
    }

    public int WarehouseMaxLv
    {
        get
        {
            return (int)ConfigMng.Instance.GetParaRef(1101).val;
        }
    }

    /// <summary>
    /// True only for a stored warehouse entry whose position is 0.
    /// </summary>
    public bool IsInWarehouse(EquipmentInfo info)
    {
        if (warehouseDictionary.ContainsKey(info.InstanceID) &&
            warehouseDictionary[info.InstanceID].Postion == 0)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    #endregion

    #region 数字与ID,装备槽的数字，非装备的ID 判断
    /// <summary>
    /// Base bag size from config entry 2; AddBagNum below reads config entry 3. Both are read again
    /// on each access.
    /// </summary>
    public int InitBagNum
    {
        get { return (int)ConfigMng.Instance.GetParaRef(2).val; }
    }

    public int AddBagNum
    {
        get { return (int)ConfigMng.Instance.GetParaRef(3).val; }
    }

    public int AddCardNum
    {
        get
        {
            return GetNumberByType(1831);
        }
    }
    /// <summary>
    /// The same card count UseBagCardAddBag spends: the expansion cost divided by 10 after
    /// truncation.
    /// </summary>
    public int NeedAddCardNum
    {
        get
        {
            return (int)((Baglv * ConfigMng.Instance.GetParaRef(14).val + ConfigMng.Instance.GetParaRef(13).val) / 10);
        }
    }

    public bool CanExpansion
    {
        get
        {
            return AddCardNum >= NeedAddCardNum;
        }
    }

    /// <summary>
    /// The result depends only on the slot being set and occupied; the instance ID is not
    /// consulted.
    /// </summary>
    public bool IsArm(EquipSlot _slot, int _instanceID)
    {
        return _slot != EquipSlot.None && EquipDictionary.ContainsKey(_slot);
    }

    /// <summary>
    /// Worn items are in the backpack dictionary too, so this also returns true for them.
    /// </summary>
    public bool IsInBag(int _instanceID)
    {
        return BackPackDictionary.ContainsKey(_instanceID);
    }
    #endregion
}
