/*
 * Keeps client state for three draw features in step with server messages. Init registers eight
 * handlers and clears the data. CreateNew either builds a fresh manager or unregisters and
 * re-inits the existing GameCenter instance. Each S2C handler replaces its part of the state and
 * then raises its Action for windows to redraw. The C2S methods only send action requests and
 * change nothing locally. Wheel results arrive as config ids and are turned into slot positions
 * through the sorted NewRewardIDList.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 随机宝箱与转盘: the summon chests (宝箱召唤), the totem wheel (图腾召唤: a big and a small wheel
/// of eight slots each, its jackpot and reward bag) and the wheel of fate (命运之轮, 翻牌).
/// </summary>
public class RandomChestMng
{
    /// <summary>Page the chest window opens on.</summary>
    public JacketPotType JacketPotOpenType = JacketPotType.RANDCHEST;

    #region 宝箱
    /// <summary>
    /// Rebuilt whole from each 0xD128 message, in the order the server sent.
    /// </summary>
    public List<RandomChestInfo> randomChestInfoList = new List<RandomChestInfo>();
    /// <summary>VIP十连半价 is on</summary>
    public bool CanHalfPrice = false;
    /// <summary>
    /// Set to Limit only when the message byte equals Limit's value; any other byte counts as
    /// NotLimit.
    /// </summary>
    public SwitchLimit HasSwitchLimit = SwitchLimit.NotLimit;
    /// <summary>
    /// Raised after the chest list has been rebuilt.
    /// </summary>
    public Action AcumulativeNumChangeEvent;
    #endregion

    #region 转盘
    /// <summary>Wheel activity open and end (server seconds).</summary>
    public int OpenTime = 0;
    public int EndTime = 0;
    public Action UpdateOpenActivity;
    /// <summary>Slots 0-7 are the big wheel, 8-15 the small wheel.</summary>
    public List<NewBigLuckWheelRef> NewRewardIDList = new List<NewBigLuckWheelRef>();
    /// <summary>Wheel config ids of the last draw.</summary>
    public List<int> rewardIDList = new List<int>();
    /// <summary>转盘背包, by item id</summary>
    public Dictionary<int, EquipmentInfo> circleDic = new Dictionary<int, EquipmentInfo>();
    /// <summary>
    /// The jackpot amount and both diamond prices come from the last 0xE128 message.
    /// </summary>
    public int CurJackPotCount = 0;
    public int OneCostDiamondNum = 0;
    public int TenCostDiamondNum = 0;
    /// <summary>
    /// Item id whose bag count CurItemCount reports, taken from wheel info.
    /// </summary>
    protected int costItem = 0;
    /// <summary>
    /// Replaced by each record reply; null until the first one arrives.
    /// </summary>
    public PlayCircleInfo CurPlayCircleRecordInfo = null;
    public Action GetPlayCircleDataEvent;
    public Action GetPlayCirclePoolDataEvent;
    public Action GetPlayCircleRewardEvent;
    public Action OnPlayCheckRecordEvent;
    #endregion

    #region 命运之轮
    /// <summary>
    /// Last fate-wheel info as received; null until one arrives and again after Init.
    /// </summary>
    public pt_ret_gamble_info_e124 towerInfo = null;
    /// <summary>Server time the activity ends, from the time left in the last info.</summary>
    protected int luckyCircleEndTime = 0;
    public Action<pt_ret_gamble_info_e124> LuckyCircleTimesOn;
    public Action<List<id_list>, int> TowerRewardOn;
    #endregion

    public static RandomChestMng CreateNew(MainPlayerMng _main)
    {
        if (GameCenter.randomChestMng == null)
        {
            RandomChestMng mng = new RandomChestMng();
            mng.Init();
            return mng;
        }
        // Returning the same instance keeps references already held elsewhere valid. UnRegist runs
        // first, so Init's registration does not add each handler a second time.
        GameCenter.randomChestMng.UnRegist();
        GameCenter.randomChestMng.Init();
        return GameCenter.randomChestMng;
    }

    protected void Init()
    {
        // Each id is paired with its handler; UnRegist must list the same pairs for re-init to
        // work.
        MsgHander.Regist(0xD128, S2C_RandomChestData);
        MsgHander.Regist(0xD25F, S2C_WheelConfig);
        MsgHander.Regist(0xD260, S2C_WheelTime);
        MsgHander.Regist(0xE128, S2C_WheelInfo);
        MsgHander.Regist(0xE126, S2C_CircleBag);
        MsgHander.Regist(0xE12A, S2C_CircleRecord);
        MsgHander.Regist(0xE124, S2C_GambleInfo);
        MsgHander.Regist(0xE125, S2C_GambleReward);
        randomChestInfoList.Clear();
        NewRewardIDList.Clear();
        rewardIDList.Clear();
        circleDic.Clear();
        // The chained assignment zeroes all seven ints. CanHalfPrice, HasSwitchLimit,
        // JacketPotOpenType and the events keep their values.
        OpenTime = EndTime = luckyCircleEndTime = CurJackPotCount = OneCostDiamondNum = TenCostDiamondNum = costItem = 0;
        CurPlayCircleRecordInfo = null;
        towerInfo = null;
    }

    /// <summary>
    /// Only removes handlers; the data is cleared by Init.
    /// </summary>
    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD128, S2C_RandomChestData);
        MsgHander.UnRegist(0xD25F, S2C_WheelConfig);
        MsgHander.UnRegist(0xD260, S2C_WheelTime);
        MsgHander.UnRegist(0xE128, S2C_WheelInfo);
        MsgHander.UnRegist(0xE126, S2C_CircleBag);
        MsgHander.UnRegist(0xE12A, S2C_CircleRecord);
        MsgHander.UnRegist(0xE124, S2C_GambleInfo);
        MsgHander.UnRegist(0xE125, S2C_GambleReward);
    }

    #region 查询
    /// <summary>命运之轮 time left (seconds)</summary>
    public int HereTime
    {
        // Negative once the end has passed. It is also negative right after Init, when the end
        // mark is 0.
        get { return luckyCircleEndTime - GameCenter.mainPlayerMng.CurTime; }
    }

    /// <summary>How many of the wheel's cost item the bag holds.</summary>
    public string CurItemCount
    {
        // Counts the bag anew on each read and returns the count as label text.
        get { return GameCenter.inventoryMng.GetNumberByType(costItem).ToString(); }
    }

    /// <summary>Slot (0-7) of the big wheel where the last draw stopped.</summary>
    public int BigCircleLastSelect()
    {
        return LastSelect(0);
    }

    /// <summary>Slot (0-7) of the small wheel where the last draw stopped.</summary>
    public int SmallCircleLastSelect()
    {
        return LastSelect(8);
    }

    /// <summary>The last draw also hit the small wheel.</summary>
    public bool IsCanStartSmallCricle()
    {
        // A slot index of 8 or more is on the small wheel. Ids missing from the list give -1 and
        // are skipped.
        for (int i = 0; i < rewardIDList.Count; i++)
        {
            if (NewRewardIDList.FindIndex(x => x.id == rewardIDList[i]) >= 8) return true;
        }
        return false;
    }

    /// <summary>
    /// Scans the draw ids from last to first and returns the first slot that falls in [_first,
    /// _first + 8), as an offset from _first. For example, ids in slots 3, 10, 5 give 5 for the big
    /// wheel and 10 − 8 = 2 for the small one. Returns 0 when nothing matches, which is the same as
    /// slot 0.
    /// </summary>
    protected int LastSelect(int _first)
    {
        for (int i = rewardIDList.Count - 1; i >= 0; i--)
        {
            // FindIndex returns -1 for an unknown id, and -1 fails the lower bound for both
            // wheels.
            int index = NewRewardIDList.FindIndex(x => x.id == rewardIDList[i]);
            if (index >= _first && index < _first + 8) return index - _first;
        }
        return 0;
    }
    #endregion

    #region S2C
    protected void S2C_RandomChestData(Pt _pt)
    {
        pt_draw_times_d128 msg = _pt as pt_draw_times_d128;
        if (msg == null) return;
        // Any nonzero byte turns the VIP half price on.
        CanHalfPrice = msg.half_price != 0;
        HasSwitchLimit = msg.switch_limit == (byte)SwitchLimit.Limit ? SwitchLimit.Limit : SwitchLimit.NotLimit;
        // The whole list is replaced. Each info starts with empty reward lists, so a repeated
        // message does not append rewards twice.
        randomChestInfoList.Clear();
        for (int i = 0; i < msg.draws.Count; i++)
        {
            pt_draw_times_d128.draw_info data = msg.draws[i];
            RandomChestInfo info = new RandomChestInfo();
            info.ID = (int)data.id;
            info.randomChestType = (RandomChestType)data.type;
            info.NeedItem = (int)data.need_item;
            info.NeedItemNum = (int)data.need_num;
            info.TemNeedItemNum = (int)data.ten_need_num;
            // free_time is seconds left; it becomes an absolute Time.time mark, and 0 stays 0,
            // meaning free now. For example, 300 received at Time.time 12.9 gives 312.
            info.CountTimer = data.free_time == 0 ? 0 : (int)Time.time + (int)data.free_time;
            info.HasCanFree = data.has_free != 0;
            info.CanHalfPrice = data.half_price != 0;
            info.OneTimes = (int)data.one_times;
            info.TenTimes = (int)data.ten_times;
            for (int j = 0; j < data.expensive.Count; j++) info.ExpensiveList.Add((int)data.expensive[j].id);
            for (int j = 0; j < data.ten_box.Count; j++) info.TenDrawBoxId.Add((int)data.ten_box[j].id);
            randomChestInfoList.Add(info);
        }
        // Raised once, after the full list is built.
        if (AcumulativeNumChangeEvent != null) AcumulativeNumChangeEvent();
    }

    /// <summary>转盘格子: big wheel first, each wheel in id order.</summary>
    protected void S2C_WheelConfig(Pt _pt)
    {
        pt_turning_wheel_config_d25f msg = _pt as pt_turning_wheel_config_d25f;
        if (msg == null) return;
        // The sort works on a copy and leaves msg.data untouched. Ordering by wheelType and then
        // config_id puts the lower wheelType first, so with eight slots per wheel it fills indexes
        // 0-7 and the other wheel fills 8-15.
        List<turning_wheel_config_list> list = new List<turning_wheel_config_list>(msg.data);
        list.Sort((a, b) => a.wheelType != b.wheelType ? a.wheelType.CompareTo(b.wheelType) : a.config_id.CompareTo(b.config_id));
        NewRewardIDList.Clear();
        for (int i = 0; i < list.Count; i++)
        {
            NewBigLuckWheelRef slot = new NewBigLuckWheelRef();
            slot.id = (int)list[i].config_id;
            slot.item = list[i].item;
            slot.itemNum = list[i].num;
            NewRewardIDList.Add(slot);
        }
    }

    protected void S2C_WheelTime(Pt _pt)
    {
        pt_turning_wheel_hide_d260 msg = _pt as pt_turning_wheel_hide_d260;
        if (msg == null) return;
        OpenTime = (int)msg.start_time;
        EndTime = (int)msg.end_time;
        if (UpdateOpenActivity != null) UpdateOpenActivity();
    }

    /// <summary>Jackpot and prices; with ids it is the result of a draw and the wheels turn.</summary>
    protected void S2C_WheelInfo(Pt _pt)
    {
        pt_ret_wheel_info_e128 msg = _pt as pt_ret_wheel_info_e128;
        if (msg == null) return;
        CurJackPotCount = (int)msg.pool;
        costItem = (int)msg.cost_item;
        OneCostDiamondNum = (int)msg.one_cost;
        TenCostDiamondNum = (int)msg.ten_cost;
        // The pool event fires on every wheel info, before the draw ids are handled.
        if (GetPlayCirclePoolDataEvent != null) GetPlayCirclePoolDataEvent();
        // Only a message with ids replaces the last draw. A plain info update keeps rewardIDList,
        // so LastSelect still refers to the previous draw.
        if (msg.ids.Count > 0)
        {
            rewardIDList.Clear();
            for (int i = 0; i < msg.ids.Count; i++) rewardIDList.Add((int)msg.ids[i].id);
            if (GetPlayCircleDataEvent != null) GetPlayCircleDataEvent();
        }
    }

    protected void S2C_CircleBag(Pt _pt)
    {
        pt_ret_items_buffer_e126 msg = _pt as pt_ret_items_buffer_e126;
        if (msg == null) return;
        // The bag is rebuilt, not merged. If an item_id repeats, only the last entry's count is
        // kept.
        circleDic.Clear();
        for (int i = 0; i < msg.items.Count; i++)
        {
            circleDic[(int)msg.items[i].item_id] = new EquipmentInfo((int)msg.items[i].item_id, (int)msg.items[i].item_num, EquipmentBelongTo.PREVIEW);
        }
        if (GetPlayCircleRewardEvent != null) GetPlayCircleRewardEvent();
    }

    protected void S2C_CircleRecord(Pt _pt)
    {
        pt_ret_gamble_record_e12a msg = _pt as pt_ret_gamble_record_e12a;
        if (msg == null) return;
        // The previous record is dropped and replaced by a wrapper around this message.
        CurPlayCircleRecordInfo = new PlayCircleInfo(msg);
        if (OnPlayCheckRecordEvent != null) OnPlayCheckRecordEvent();
    }

    protected void S2C_GambleInfo(Pt _pt)
    {
        pt_ret_gamble_info_e124 msg = _pt as pt_ret_gamble_info_e124;
        if (msg == null) return;
        towerInfo = msg;
        // left_time becomes an end mark on the player manager's clock, so HereTime can count down.
        // For example, 600 left at CurTime 1000 gives 1600.
        luckyCircleEndTime = GameCenter.mainPlayerMng.CurTime + (int)msg.left_time;
        if (LuckyCircleTimesOn != null) LuckyCircleTimesOn(msg);
    }

    protected void S2C_GambleReward(Pt _pt)
    {
        pt_ret_gamble_price_e125 msg = _pt as pt_ret_gamble_price_e125;
        if (msg == null) return;
        // Passes the reward ids and the count straight to listeners; nothing is stored.
        if (TowerRewardOn != null) TowerRewardOn(msg.ids, (int)msg.num);
    }
    #endregion

    #region C2S
    /// <summary>宝箱, 转盘 and 命运之轮 info</summary>
    public void C2S_RandomChestData()
    {
        // Three payload-free requests sent one after another. The replies are applied by the S2C
        // handlers as they arrive.
        NetMsgMng.SendMsg(new pt_action_d002() { action = 4161 });
        NetMsgMng.SendMsg(new pt_action_d002() { action = 4162 });
        NetMsgMng.SendMsg(new pt_action_d002() { action = 4163 });
    }

    /// <summary>宝箱召唤: chest id and 1 or 10 draws</summary>
    public void C2S_AskSelectChest(int _id, int _num)
    {
        // The chest id and the draw count travel as the two data fields, widened to ulong.
        NetMsgMng.SendMsg(new pt_action_two_int_d012() { action = 4164, data_One = (ulong)_id, data_Two = (ulong)_num });
    }

    /// <summary>图腾召唤: 0 with the cost item, 1 or 10 draws with diamonds</summary>
    public void C2S_AskPlayCircle(int _type)
    {
        // The draw type travels as the single data value.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 4165, data = (ulong)_type });
    }

    /// <summary>取出转盘背包的全部物品</summary>
    public void C2S_AskAllCircleBagReward()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 4166 });
    }

    /// <summary>图腾召唤记录</summary>
    public void C2S_RecordPlayCircle()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 4167 });
    }

    /// <summary>命运之轮: 翻一张塔牌</summary>
    public void C2S_AskTurnAround()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 4168 });
    }
    #endregion
}
