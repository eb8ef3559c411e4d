/*
 * Keeps the client-side state for the angel sword and its dimensity stone: the sword level, the
 * culture level of each weapon, the equipped stone's id and level, and two red-point flags. Init
 * clears state, registers three server message handlers and two backpack-update handlers, then
 * asks the server for stone data; CreateNew reuses the GameCenter instance by unregistering and
 * re-running Init. Sword messages store the level, look up its config row, pick a weapon model by
 * profession and push it onto the main player. Stone messages store the stone id and level and
 * re-run the stone red-point check. Backpack updates re-evaluate both red points, and the stone
 * check can also queue weaker stones for recycling and request equipping a stronger one.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using st.net.NetBase;
public class AngelSwordMng
{
    #region 变量
    /// <summary>
    /// Only Init resets this, to false; nothing else in this class writes it, so it turns true only
    /// through the setter.
    /// </summary>
    protected bool angelSwordCanUp = false;
    public bool AngelSwordCanUp
    {
        get { return angelSwordCanUp; }
        set { angelSwordCanUp = value; }
    }

    /// <summary>
    /// Reset to false in Init; nothing in this class sets it true.
    /// </summary>
    protected bool angelSwordIsNeedBreak = false;
    /// <summary>
    /// 主界面出现最强武器突破提示判断
    /// </summary>
    public bool IsNeedBreak
    {
        get { return angelSwordIsNeedBreak; }
        set { angelSwordIsNeedBreak = value; }
    }

    protected bool angelSwordCanBreak = false;
    /// <summary>
    /// 判断最强武器是否达到突破条件
    /// </summary>
    public bool AngelSwordCanBreak
    {
        get { return angelSwordCanBreak; }
        set { angelSwordCanBreak = value; }
    }

    /// <summary>
    /// Neither Init nor UnRegist touches this, so it keeps its value when CreateNew re-initialises
    /// the manager.
    /// </summary>
    protected int breakDungeonId = 0;
    public int BreakDungeonId
    {
        get { return breakDungeonId; }
        set { breakDungeonId = value; }
    }

    /// <summary>
    /// Written only by the upgrade reply and the login info message; Refresh maps it to a config
    /// row.
    /// </summary>
    protected int angelSwordLev = 0;
    public int AngelSwordLev
    {
        get{ return angelSwordLev; }
    }
    /// <summary>
    /// Raised after each of the two sword messages, once Refresh has updated the order and model.
    /// </summary>
    public System.Action OnAngelSwordLevUpdate;

    protected int curReadyUpWeaponId = 0;
    /// <summary>
    ///当前准备升级武器的id
    /// </summary>
    public int CurReadyUpWeaponId
    {
        get { return curReadyUpWeaponId; }
        set { curReadyUpWeaponId = value; }
    }

    /// <summary>
    /// Maps weapon item id to AngelSwordData. Only upgrade replies fill it, replacing entries that
    /// have the same id, and Init clears it.
    /// </summary>
    protected FDictionary angelSwordCultureDic = new FDictionary();
    public FDictionary AngelSwordCultureDic {
        get { return angelSwordCultureDic; }
    }
    /// <summary>
    /// Returns null when the weapon has no entry, and the culture red-point check then counts that
    /// weapon as not upgradable.
    /// </summary>
    public AngelSwordData AngelSwordDataByWeaponId(int weaponId) {
        if (angelSwordCultureDic.ContainsKey(weaponId))
        {
            return angelSwordCultureDic[weaponId] as AngelSwordData;
        }
        return null;
    }

    /// <summary>
    /// The default of 300 is overwritten from config parameter 1003 in InitAngelSwordModelList when
    /// that row exists. The material check in MagicStoneRedPoint runs only while the level is below
    /// this cap.
    /// </summary>
    protected int dimensityMaxLev = 300;
    public int DimensityMaxLev{
        get { return dimensityMaxLev; }
    }
    protected int dimensityLev = 0;
    public int DimensityLev{
        get{ return dimensityLev; }
    }
    public System.Action OnDimensityLevUpdate;
    /// <summary>
    /// Last stone id announced through OnDimensityIdUpdate. C2S_ReqReplaceDimensity sets
    /// dimensityId but not this field, so the next stone message still raises the event for the new
    /// id.
    /// </summary>
    private int dimensityUpdateId = 0;
    protected int dimensityId = 0;
    public int DimensityId
    {
        get{ return dimensityId; }
    }
    public System.Action OnDimensityIdUpdate;
    /// <summary>
    /// True until the first stone message after Init, which passes the id to UpdateMagicIdLogin
    /// once.
    /// </summary>
    private bool isFirstLogin = true;
    /// <summary>
    /// Set when a replace request goes out while no stone is equipped. The next EquipmentRefresh
    /// then skips its check once and clears the flag.
    /// </summary>
    private bool isFirstEquipDimensity = false;
    /// <summary>
    /// Read from the equipment config row of the current stone. It is 0 when there is no row, for
    /// example while dimensityId is 0.
    /// </summary>
    public int DimensityFighting
    {
        get { 
            EquipmentRef equipmentRef = ConfigMng.Instance.GetEquipmentRef(DimensityId);
            if (equipmentRef != null)
            {
                return equipmentRef.gs;
            }
            return 0;
        }
    }
    /// <summary>
    /// The market value of the equipped stone; MagicStoneRedPoint compares it with the MarketNum
    /// keys of magicFightingDic.
    /// </summary>
    public int DimensityMarket
    {
        get
        {
            EquipmentRef equipmentRef = ConfigMng.Instance.GetEquipmentRef(DimensityId);
            if (equipmentRef != null)
            {
                return equipmentRef.market;
            }
            return 0;
        }
    }

    /// <summary>
    /// Id of the config row for the current level. It starts at 1, and Init does not reset it.
    /// </summary>
    protected int curOrder = 1;
    public int CurOrder
    {
        get { return curOrder; }
    }
    /// <summary>
    /// The model chosen by profession in RefModel; newWeaponId holds the last model pushed to the
    /// player, so that only a change triggers an update.
    /// </summary>
    protected int weaponId = 0;
    public int WeaponId{
        get { return weaponId; }
    }

    protected int newWeaponId = 0;
    public System.Action OnWeaponModelUpdate;

    /// <summary>
    /// One entry per row of the model table. Its index is the key used in clutureUpTipDic.
    /// </summary>
    public List<ResRef> angelSwordModelList = new List<ResRef>();
    /// <summary>
    /// True only when the stone check comes from a backpack update; MagicLevRef clears it, so the
    /// backpack scan and recycling run only after backpack changes.
    /// </summary>
    private bool isEquipmentUpdate = false;
    /// <summary>
    /// Scratch map from MarketNum to the strongest stone item found during one backpack scan,
    /// cleared at the end of that scan.
    /// </summary>
    private Dictionary<int, EquipmentInfo> magicFightingDic = new Dictionary<int, EquipmentInfo>();
    /// <summary>
    /// Cleared only at the start of a backpack-triggered check. A check triggered by a server stone
    /// message keeps the previous value, so the red point stays lit.
    /// </summary>
    private bool fightRed = false;

    /// <summary>
    /// Set by an upgrade request made when the level is a multiple of 6. RefModel uses it on the
    /// next model change to show the new-item UI once, then clears it.
    /// </summary>
    private bool isGetPriview = false;

    /// <summary>
    /// Index into angelSwordModelList mapped to whether that weapon has enough material to be
    /// cultured.
    /// </summary>
    public Dictionary<int, bool> clutureUpTipDic = new Dictionary<int, bool>();
    protected bool canUpCluture = false;
    protected bool canUp = false;
    #endregion

    /// <summary>
    /// The first call builds and initialises a new manager. Later calls unregister the existing one
    /// before Init, so its handlers are not registered twice.
    /// </summary>
    public static AngelSwordMng CreateNew()
    {
        if (GameCenter.angelSwordMng == null)
        {
           AngelSwordMng mng = new AngelSwordMng();
           mng.Init();
           return mng;
        }
        GameCenter.angelSwordMng.UnRegist();
        GameCenter.angelSwordMng.Init();
        return GameCenter.angelSwordMng;
    }

    /// <summary>
    /// Dimensity level, curOrder and BreakDungeonId are not reset here. The stone request goes out
    /// last, after isFirstLogin is true again, so its reply takes the first-login path.
    /// </summary>
    private void Init()
    {
        angelSwordCanUp = false;
        angelSwordIsNeedBreak = false;
        angelSwordCanBreak = false;
        isGetPriview = false;
        angelSwordLev = 0;
        weaponId = 0;
        newWeaponId = 0;
        dimensityId = 0;
        dimensityUpdateId = 0;
        angelSwordCultureDic.Clear();
        InitAngelSwordModelList();
        magicFightingDic.Clear();
        this.isEquipmentUpdate = false;
        this.isFirstEquipDimensity = false;
        this.isFirstLogin = true;
        MsgHander.Regist((int)GameMessageType.PT_SRESP_MAGIC_WEAPONS, S2C_GotUpAngelAword);
        MsgHander.Regist((int)GameMessageType.PT_SRESP_SELF_MAGIC_WEAPONS_INFO, S2C_GotLoginAngelAword);
        MsgHander.Regist((int)GameMessageType.PT_SRESP_MAGIC_STONE, S2C_GotDimensityLevel);
        // Without an inventory manager, the two red-point checks never run on backpack updates.
        if (GameCenter.inventoryMng != null)
        {
            GameCenter.inventoryMng.OnBackpackUpdate += EquipmentRefresh;
            GameCenter.inventoryMng.OnBackpackUpdate += AngelSwordClutureRedPoint;
        }
        C2S_ReqDimensityLev();
    }

    /// <summary>
    /// Removes the same delegates Init added, so a later Init does not leave handlers registered
    /// twice.
    /// </summary>
    private void UnRegist()
    {
        MsgHander.UnRegist((int)GameMessageType.PT_SRESP_MAGIC_WEAPONS, S2C_GotUpAngelAword);
        MsgHander.UnRegist((int)GameMessageType.PT_SRESP_SELF_MAGIC_WEAPONS_INFO, S2C_GotLoginAngelAword);
        MsgHander.UnRegist((int)GameMessageType.PT_SRESP_MAGIC_STONE, S2C_GotDimensityLevel);
        if (GameCenter.inventoryMng != null)
        {
            GameCenter.inventoryMng.OnBackpackUpdate -= EquipmentRefresh;
            GameCenter.inventoryMng.OnBackpackUpdate -= AngelSwordClutureRedPoint;
        }
        angelSwordModelList.Clear();
        angelSwordLev = 0;
        weaponId = 0;
        newWeaponId = 0;
        dimensityId = 0;
    }

    /// <summary>
    /// Rebuilds the model list from config on every Init, then reads the stone level cap.
    /// </summary>
    private void InitAngelSwordModelList()
    {
        angelSwordModelList.Clear();
        FDictionary fd = ConfigMng.Instance.GetAngelSwordModelTable();
        foreach (ResRef up in fd.Values)
        {
            angelSwordModelList.Add(up);
        }
        ParaConfigRef paraRef = ConfigMng.Instance.GetParaRef(1003);
        if (paraRef != null)
        {
            dimensityMaxLev = (int)paraRef.val;
        }
    }

    #region 响应网络
    /// <summary>
    /// Entries are added or replaced by weaponItemId, and weapons missing from the message keep
    /// their old entries. The culture red point is recomputed after Refresh so that it uses the new
    /// levels.
    /// </summary>
    protected void S2C_GotUpAngelAword(Pt info){
        pt_magic_weapons_d418 msg = info as pt_magic_weapons_d418;
        if(msg != null){
            angelSwordLev = (int)msg.magic_weapons_lev;
            for (int i = 0; i < msg.sword_list.Count; i++)
            {
                AngelSwordData up = new AngelSwordData(msg.sword_list[i]);
                if (!angelSwordCultureDic.ContainsKey(up.weaponItemId))
                {
                    angelSwordCultureDic.Add(up.weaponItemId, up);
                }
                else
                {
                    angelSwordCultureDic[up.weaponItemId] = up;
                }
            }
            Refresh();
            AngelSwordClutureRedPoint();
            if (OnAngelSwordLevUpdate != null)
            {
                OnAngelSwordLevUpdate();
            }
        }
    }

    /// <summary>
    /// Carries only the sword level, so the culture dictionary and the culture red point are left
    /// as they were.
    /// </summary>
    protected void S2C_GotLoginAngelAword(Pt info) {
		pt_init_magic_weapons_info_d420 msg = info as pt_init_magic_weapons_info_d420;
		if (msg != null){
            angelSwordLev = (int)msg.magic_weapons_lev;
            Refresh();
            if (OnAngelSwordLevUpdate != null)
            {
                OnAngelSwordLevUpdate();
            }
		}
	}

    protected void S2C_GotDimensityLevel(Pt info)
    {
        pt_magic_stone_d419 msg = info as pt_magic_stone_d419;
        if (msg != null)
        {
            // Overwrites any id set ahead of time by C2S_ReqReplaceDimensity.
            dimensityId = (int)msg.magic_stone_id;
            dimensityLev = (int)msg.magic_stone_lev;
            if (isFirstLogin)
            {
                isFirstLogin = false;
                GameCenter.mainPlayerMng.MainPlayerInfo.UpdateMagicIdLogin(dimensityId);
            }
            // Example: when the id goes from 0 to 5 the event fires; a second message with id 5
            // does not fire it.
            if (dimensityUpdateId != dimensityId)
            {
                dimensityUpdateId = dimensityId;
                if (OnDimensityIdUpdate != null)
                {
                    OnDimensityIdUpdate();
                }
            }
            MagicLevRef();
        }
    }
    #endregion

    #region 请求网络
    /// <summary>
    /// 重新请求天使剑等级数据
    /// </summary>
    public void C2S_ReqAngelSwordLev()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)ActionType.REFLUSH_MAGIC_WEAPONS
        });
    }
	/// <summary>
	/// 天使武器升级
	/// </summary>
	public void C2S_ReqUpAngelSword(){
		NetMsgMng.SendMsg(new pt_action_d002(){
			action = (int)ActionType.UP_MAGIC_WEAPONS
		});
        // Tests the level held before the server replies, including 0. Level 12 sets the preview
        // flag; level 13 does not.
        if (AngelSwordLev % 6 == 0)
        {
            isGetPriview = true;
        }
	}

    public void C2S_ReqDimensityLev()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)ActionType.GET_MAGIC_STONE
        });
    }

    public void C2S_ReqReplaceDimensity(int id, int instanceId)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003()
        {
            action = (int)ActionType.EOUIP_MAGIC_STONE,
            data = (ulong)id
        });
        // An equip with no stone currently worn marks the next backpack refresh to be skipped.
        if (dimensityId == 0)
        {
            isFirstEquipDimensity = true;
        }
        // Set right away, without waiting for the server's stone message.
        dimensityId = id;
    }

    public void C2S_ReqUpDimensity()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)ActionType.UP_MAGIC_STONE
        });
    }

    public void C2S_ReqCultureAngelSword(int weaponId)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003()
        {
            action = (int)ActionType.RIFINE_UP_WEAPONS,
            data = (ulong)weaponId
        });
    }
    #endregion

    #region 天使武器响应事件
    private void Refresh()
    {
        // If there is no config row for the level, curOrder and the model stay unchanged.
        AngelSwordRef asRef = ConfigMng.Instance.GetAngelSwordRef(this.AngelSwordLev);
        if (asRef != null)
        {
            curOrder = asRef.id;
            RefModel(asRef);
        }
    }

    private void RefModel(AngelSwordRef angelSwordRef)
    {
        if (angelSwordRef != null)
        {
            int prod = GameCenter.mainPlayerMng.MainPlayerInfo.Prof;
            // Professions other than 1, 3, 6 and 9 keep the previous weaponId.
            switch (prod)
            {
                case 1:
                    weaponId = angelSwordRef.resOne;
                    break;
                case 3:
                    weaponId = angelSwordRef.resTwo;
                    break;
                case 6:
                    weaponId = angelSwordRef.resThree;
                    break;
                case 9:
                    weaponId = angelSwordRef.resFour;
                    break;
                default:
                    break;
            }
        }
        // Example: the level reaches a row with a new model, so the player's equipment is updated;
        // if the level changes within the same row, nothing happens.
        if (newWeaponId != weaponId)
        {
            newWeaponId = weaponId;
            UpdateAngelSword(newWeaponId);
            // The new-item UI shows only when the model changes after a flagged upgrade request.
            if (isGetPriview)
            {
                GameCenter.uIMng.SwitchToUI(GUIType.NEWTHINGSGET, GUIType.NONE);
                if (GameCenter.inventoryMng.OnGetItemWithModelEvent != null)
                {
                    GameCenter.inventoryMng.OnGetItemWithModelEvent(newWeaponId);
                }
                isGetPriview = false;
            }
        }
    }

    protected void UpdateAngelSword(int _itemId)
    {
        if (GameCenter.mainPlayerMng != null && GameCenter.mainPlayerMng.MainPlayerInfo != null)
        {
            GameCenter.mainPlayerMng.MainPlayerInfo.UpdateEquipment(_itemId, true);
        }
    }
    #endregion

    #region 红点处理
    private void MagicLevRef()
    {
        // A server stone message computes only the material red point; it does not rescan the
        // backpack.
        this.isEquipmentUpdate = false;
        MagicStoneRedPoint();
    }

    private void EquipmentRefresh()
    {
        // The skip happens only once, because the flag is cleared on both paths.
        if (!this.isFirstEquipDimensity)
        {
            this.isEquipmentUpdate = true;
            fightRed = false;
            MagicStoneRedPoint();
        }
        this.isFirstEquipDimensity = false;
    }

    private void MagicStoneRedPoint()
    {
        bool cando = false;
        // With no stone equipped, neither check runs, but the red point is still cleared and the
        // event still fires.
        if (DimensityId != 0)
        {
            if (DimensityMaxLev > DimensityLev)
            {
                DimensityRef dimensityRef = ConfigMng.Instance.GetDimensityRef(DimensityLev);
                if (dimensityRef != null)
                {
                    // Only the first material of the level's config row is checked. Example: the
                    // row needs 10 and the backpack holds 12, so cando becomes true.
                    int haveNum = GameCenter.inventoryMng.GetNumberByType(dimensityRef.itemList[0].itemId);
                    if (haveNum >= dimensityRef.itemList[0].itemNum)
                    {
                        cando = true;
                    }
                }
            }

            if (isEquipmentUpdate)
            {
                // Stones are grouped by MarketNum, and the one with the highest BaseGS is kept.
                // Example: two stones share a group with BaseGS 100 and 150; the 100 one moves to
                // recycleDictionary and the 150 one is kept.
                foreach (var id in GameCenter.inventoryMng.BackPackDictionary.Keys)
                {
                    if (GameCenter.inventoryMng.BackPackDictionary[id].Slot == EquipSlot.Dimensity)
                    {
                        if (!magicFightingDic.ContainsKey(GameCenter.inventoryMng.BackPackDictionary[id].MarketNum))
                        {
                            magicFightingDic[GameCenter.inventoryMng.BackPackDictionary[id].MarketNum] = GameCenter.inventoryMng.BackPackDictionary[id];
                        }
                        else
                        {
                            if (magicFightingDic[GameCenter.inventoryMng.BackPackDictionary[id].MarketNum].BaseGS < GameCenter.inventoryMng.BackPackDictionary[id].BaseGS)
                            {
                                GameCenter.inventoryMng.recycleDictionary[id] = magicFightingDic[GameCenter.inventoryMng.BackPackDictionary[id].MarketNum];
                                magicFightingDic[GameCenter.inventoryMng.BackPackDictionary[id].MarketNum] = GameCenter.inventoryMng.BackPackDictionary[id];
                            }
                            else
                            {
                                // A weaker stone is queued only if it is not already queued, is
                                // not the kept instance and has a stack count above zero.
                                if (!GameCenter.inventoryMng.recycleDictionary.ContainsKey(id) && magicFightingDic[GameCenter.inventoryMng.BackPackDictionary[id].MarketNum].InstanceID != id && GameCenter.inventoryMng.BackPackDictionary[id].StackCurCount > 0)
                                {
                                    GameCenter.inventoryMng.recycleDictionary[id] = GameCenter.inventoryMng.BackPackDictionary[id];
                                }
                            }
                        }
                    }
                }
                foreach (var key in magicFightingDic.Keys)
                {
                    // In the equipped stone's group, a stronger stone triggers an equip request,
                    // and a weaker one is queued for recycling. In other groups, a stronger stone
                    // only lights the red point.
                    if (key == DimensityMarket)
                    {
                        if (DimensityFighting < magicFightingDic[key].BaseGS)
                        {
                            C2S_ReqReplaceDimensity(magicFightingDic[key].EID, magicFightingDic[key].InstanceID);
                        }
                        else
                        {
                            if (!GameCenter.inventoryMng.recycleDictionary.ContainsKey(magicFightingDic[key].InstanceID) && magicFightingDic[key].StackCurCount > 0)
                            {
                                GameCenter.inventoryMng.recycleDictionary[magicFightingDic[key].InstanceID] = magicFightingDic[key];
                            }
                        }
                    }
                    else
                    {
                        if (DimensityFighting < magicFightingDic[key].BaseGS)
                        {
                            fightRed = true;
                        }
                    }
                }
                // Any entry in the queue triggers a recycle request and client message 1099,
                // including entries that were already queued before this scan.
                if (GameCenter.inventoryMng.recycleDictionary.Count > 0)
                {
                    GameCenter.inventoryMng.C2S_Recycle();
                    GameCenter.messageMng.AddSpecialClientMsg(1099);
                }
                // Clearing the map makes the next scan start fresh.
                magicFightingDic.Clear();

            }
        }
        if (cando || fightRed)
        {
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.MagicStone);
        }
        else
        {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.MagicStone);
        }
        // Raised on every call, whether or not anything changed.
        if (OnDimensityLevUpdate != null)
        {
            OnDimensityLevUpdate();
        }
    }

    private void AngelSwordClutureRedPoint() {
        // Resets both flags and the table so that no result from a previous call remains.
        canUp = false;
        canUpCluture = false;
        clutureUpTipDic.Clear();
        for (int i = 0; i < angelSwordModelList.Count; i++)
        {
            canUp = false;
            int angelSwordId = 0;
            // Each model entry gives a weapon id for the player's profession. Any other profession
            // leaves the id at 0.
            switch (GameCenter.mainPlayerMng.MainPlayerInfo.Prof)
            {
                case 1:
                    angelSwordId = angelSwordModelList[i].resOne;
                    break;
                case 3:
                    angelSwordId = angelSwordModelList[i].ressThree;
                    break;
                case 6:
                    angelSwordId = angelSwordModelList[i].ressSix;
                    break;
                case 9:
                    angelSwordId = angelSwordModelList[i].ressNine;
                    break;
            }
            AngelSwordData asData = AngelSwordDataByWeaponId(angelSwordId);
            // A weapon counts as upgradable only if it has culture data, a config row for its
            // current star level and enough material in the backpack.
            if (asData != null) {
                AngelSwordcultureRef asRef = ConfigMng.Instance.GetAngelSwordcultureRef(angelSwordId, asData.weaponClutureLv);
                if (asRef != null)
                {
                    int haveNum = GameCenter.inventoryMng.GetNumberByType(asRef.materialName);
                    int num = asRef.materialQuantity;
                    if (haveNum >= num)
                    {
                        canUp = true;
                    }
                }
            }
            // Keys run from 0 to Count-1 in order, which the index loop below relies on.
            clutureUpTipDic.Add(i, canUp);
        }
        // The red point lights if at least one weapon can be upgraded.
        for (int i = 0; i < clutureUpTipDic.Count; i++)
        {
            if (clutureUpTipDic[i])
            {
                canUpCluture = true;
            }
        }
        if (canUpCluture)
        {
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.AngelSwordCluture);
        }
        else {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.AngelSwordCluture);
        }
            
    }

    #endregion
}

public class AngelSwordData
{
    public int weaponItemId = 0;
    public int weaponClutureLv = 0;
    /// <summary>
    /// Copies one server sword entry: the sword id becomes the weapon id and the star becomes the
    /// culture level.
    /// </summary>
    public AngelSwordData(sword_list info) {
        weaponItemId = (int)info.sword_id;
        weaponClutureLv = (int)info.star;
    }
}
