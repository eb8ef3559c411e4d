/*
 * Built from one config row: up to two reward items are copied into parallel id and count lists,
 * skipping slots whose id is 0. Every other value is read from the row on demand, and HasTimes is
 * the only field that changes later.
 */
using System.Collections.Generic;

/// <summary>
/// 搬砖活动（一个接任务的NPC）：可接次数、已接次数、对应任务、奖励物品与四档品质倍数
/// </summary>
public class MoveSandInfo
{
    protected MoveSandRef refData;
    protected List<int> itemIds = new List<int>();
    protected List<int> itemNums = new List<int>();
    /// <summary>
    /// 已接次数（服务器数据）
    /// </summary>
    public int HasTimes = 0;

    public MoveSandInfo(MoveSandRef _ref)
    {
        // _ref is dereferenced right away, so it must not be null.
        refData = _ref;
        // Example: with itemIdOne 0 and itemIdTwo 5, only item 5 is kept, so index 0 refers to the
        // second slot.
        if (_ref.itemIdOne != 0) { itemIds.Add(_ref.itemIdOne); itemNums.Add(_ref.numOne); }
        if (_ref.itemIdTwo != 0) { itemIds.Add(_ref.itemIdTwo); itemNums.Add(_ref.numTwo); }
    }

    public int NpcID { get { return refData.npcID; } }
    public int Times { get { return refData.times; } }
    public int TaskId { get { return refData.taskid; } }
    public int TaskStep { get { return refData.taskstep; } }
    public int QualityOne { get { return refData.qualityOne; } }
    public int QualityTwo { get { return refData.qualityTwo; } }
    public int QualityThree { get { return refData.qualityThree; } }
    public int QualityFour { get { return refData.qualityFour; } }

    /// <summary>
    /// 奖励物品种数
    /// </summary>
    public int OneCount { get { return itemIds.Count; } }

    /// <summary>
    /// 第 _index 种奖励的图标
    /// </summary>
    public string OneIcon(int _index)
    {
        // _index must be below OneCount; the lists are indexed directly.
        EquipmentRef item = ConfigMng.Instance.GetEquipmentRef(itemIds[_index]);
        return item == null ? string.Empty : item.item_res;
    }

    /// <summary>
    /// 第 _index 种奖励的基础数量
    /// </summary>
    public int OneDes(int _index)
    {
        return itemNums[_index];
    }
}
