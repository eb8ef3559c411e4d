/*
 * Keeps the client's copy of the treasure-hunt task board and sends the player's treasure-hunt
 * requests to the server. CreateNew either builds an instance or re-initialises the one held by
 * GameCenter, and Init registers the two server handlers and asks for the board. The task-list
 * handler rebuilds the shared dictionary and list, stores the refresh count, updates the function
 * tip and raises UpdataSearchTreasureInfoEvent. The reward handler turns drawn items into preview
 * equipment for GetChestEvent and may open the dungeon window. Read-only properties then derive
 * counts and display strings from the list, the refresh count and the player's VIP config.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class SearchTreasureMng
{
    public SearchTreasureInfo curAdventureInfo;//打开寻宝界面时可能有一任务，如果该值不为空则要设置为该任务
    /// <summary>
    /// Both collections hold the same SearchTaskData objects: the dictionary is keyed by task id
    /// and the list is in packet order. S2C_GetSearchTreasureInfo clears and refills them together,
    /// so they must stay in step.
    /// </summary>
    protected FDictionary searchTaskDic = new FDictionary();//任务字典（便于查找）
    protected List<SearchTaskData> searchTaskDataList = new List<SearchTaskData>();//任务列表（便于排序）
    protected uint sceneId;//副本场景id

    protected int playerProf;//玩家自身的职业
    public System.Action UpdataSearchTreasureInfoEvent;//寻宝信息更新时点击事件（eg.寻宝任务一接收则立即更新）
    public System.Action<List<EquipmentInfo>> GetChestEvent;///获得宝箱里的物品   //适用于已通关的背包（翠狼宝藏和探索发现，寻宝通关和发现）
    protected int refreshTimes;//寻宝刷新次数

    public FDictionary SearchTaskDic
    {
        get
        {
            return searchTaskDic;
        }
    }

    public List<SearchTaskData> SearchTaskDataList
    {
        get
        {
            return searchTaskDataList;
        }
    }

    /// <summary>
    /// Returns null when the id is not on the current board, which includes the time before the
    /// first server reply.
    /// </summary>
    public SearchTaskData GetSearchTaskDicById(int _id)
    {
        if (searchTaskDic.ContainsKey(_id))
            return searchTaskDic[_id] as SearchTaskData;
        return null;
    }
    ///************************************************************
    ///副本场景id
    ///**************************************************************/
    public uint SceneId
    {
        get
        {
            return sceneId;
        }
    }

    /// <summary>
    /// This branch tests GameCenter.searchTreasureMng, so the reuse path runs only when an
    /// existing searchTreasureMng is present.
    /// </summary>
    public static SearchTreasureMng CreateNew(MainPlayerMng _mng)
    {
        if (GameCenter.searchTreasureMng == null)
        {
            SearchTreasureMng temp = new SearchTreasureMng();
            temp.Init(_mng);
            return temp;
        }
        else
        {
            // UnRegist runs first so the reused instance does not register the same two handlers
            // again. It also clears curAdventureInfo, so the Init that follows always sends the
            // board request.
            GameCenter.searchTreasureMng.UnRegist();
            GameCenter.searchTreasureMng.Init(_mng);
            return GameCenter.searchTreasureMng;
        }
    }

    protected void Init(MainPlayerMng _mng)
    {
        // The profession is captured here and passed into each SearchTaskData and
        // SearchTreasureInfo built later, so a change is picked up only by the next Init.
        this.playerProf = _mng.MainPlayerInfo.Prof;
        MsgHander.Regist((int)NetMsg.MSG_ARCHAEOLOGY_SELECT_TASK_SEND, S2C_GetSearchTreasureInfo);
        MsgHander.Regist((int)NetMsg.MSG_ARCHAEOLOGY_COMPLETE_SEND, S2C_GetSearchTreasureReward);
        searchTaskDic.Clear();
        searchTaskDataList.Clear();

        // Through CreateNew this is null in both branches, either a fresh instance or cleared by
        // UnRegist, so the request goes out each time the manager is created or reused.
        if (this.curAdventureInfo == null)
        {
            C2S_AskSearchTreasureFirst();
        }
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist((int)NetMsg.MSG_ARCHAEOLOGY_SELECT_TASK_SEND, S2C_GetSearchTreasureInfo);
        MsgHander.UnRegist((int)NetMsg.MSG_ARCHAEOLOGY_COMPLETE_SEND, S2C_GetSearchTreasureReward);
        curAdventureInfo = null;
    }
    /// <summary>
    /// 协议回调
    /// </summary>
    /// <param name="_pt"></param>
    protected void S2C_GetSearchTreasureInfo(Pt _pt)
    {
        pt_archaeology_d130 data = _pt as pt_archaeology_d130;
        // When archaeology_id is 0 the previous curAdventureInfo is kept rather than cleared; only
        // the reward handler and UnRegist set it back to null.
        if (data.archaeology_id > 0)
        {
            curAdventureInfo = new SearchTreasureInfo((int)data.archaeology_id, (int)data.archaeology_time, playerProf, (int)data.add_rewards_time, (int)data.add_rewards_succeed);
        }
        searchTaskDic.Clear();
        searchTaskDataList.Clear();
        //和探索相同的代码，暂时不提出需要保持稳定性（要用的时候在提出）
        for (int i = 0; i < data.archaeology_list.Count; i++)
        {
            archaeology_list archi = data.archaeology_list[i];
            // A task id repeated in the packet keeps only its first entry, so the list never holds
            // two objects for one id.
            if (!searchTaskDic.ContainsKey((int)archi.task_id))
            {
                searchTaskDic[(int)archi.task_id] = new SearchTaskData(archi, playerProf);
                searchTaskDataList.Add(searchTaskDic[(int)archi.task_id] as SearchTaskData);
            }

        }
        // The count is stored before the tip update and the event, so subscribers read the new
        // value. The tip then receives the number of tasks no longer in the None state out of a
        // fixed 9; for example, 9 tasks with 3 still None give 9 - 3 = 6 of 9.
        refreshTimes = (int)data.refresh_time;

        //更新寻宝任务红点
        GameCenter.mainPlayerMng.UpdateFunProcess(FunctionTipTag.SearchTreasure, 9 - HowManySearchReceive, 9);
        if (UpdataSearchTreasureInfoEvent != null)
            UpdataSearchTreasureInfoEvent();

    }
    /// <summary>
    /// 领取奖励
    /// </summary>
    /// <param name="_pt"></param>
    protected void S2C_GetSearchTreasureReward(Pt _pt)
    {
        pt_archaeology_reward_d131 data = _pt as pt_archaeology_reward_d131;
        if (data != null)
        {
            // The current task is cleared first, so listeners of the events below see no active
            // task and GoToPoint becomes a no-op.
            curAdventureInfo = null;
            List<EquipmentInfo> tempList = new List<EquipmentInfo>();
            for (int i = 0; i < data.draw_item_list.Count; i++)
            {
                int itemType = (int)data.draw_item_list[i].draw_item_type;
                int itemNum = (int)data.draw_item_list[i].draw_item_num;
                int id = (int)data.draw_item_list[i].draw_item_id;
                // Each drawn item is wrapped as a PREVIEW EquipmentInfo built from its type, id
                // and count, only for the list handed to GetChestEvent.
                EquipmentInfo info = new EquipmentInfo(itemType, id, itemNum, EquipmentBelongTo.PREVIEW);
                if (info != null)
                {
                    tempList.Add(info);
                }
            }
            // gifttype is set before GetChestEvent fires, so a listener showing the items finds
            // the common effect type already in place.
            GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
            // GetChestEvent runs before sceneId is updated, so its listeners still read the
            // SceneId from the previous reward.
            if (GetChestEvent != null)
                GetChestEvent(tempList);
            //如果有副本场景则进入副本
            sceneId = data.scene_id;
            // A zero scene id opens no dungeon window. The value is kept until the next reward
            // packet, so SceneId keeps reporting the last reward's scene.
            if (sceneId > 0)
            {
                GameCenter.uIMng.GenGUI(GUIType.SEARCHDUNGEON, true);
            }
            if (UpdataSearchTreasureInfoEvent != null)
                UpdataSearchTreasureInfoEvent();
        }
    }
    /// <summary>
    /// 请求寻宝等信息
    /// </summary>
    public void C2S_AskSearchTreasureFirst()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = 4012;
        NetMsgMng.SendMsg(pt);
    }
    /// <summary>
    /// 请求聘请团队
    /// </summary>
    public void C2S_HireSearchTreasureTeam()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = (int)ACTION_ID.ACTION_ARCHAEOLOGY_ADD_TEAM;
        NetMsgMng.SendMsg(pt);
    }
    /// <summary>
    /// 请求重新组队
    /// </summary>
    public void C2S_ReloadSearchTreasure()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = (int)ACTION_ID.ACTION_ARCHAEOLOGY_REFRESH_TEAM;
        NetMsgMng.SendMsg(pt);
    }
    /// <summary>
    /// 点击刷新按钮
    /// </summary>
    public void C2S_RefreshSearchTreasure()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = (int)ACTION_ID.ACTION_ARCHAEOLOGY_INITIATIVE_REFESH;
        NetMsgMng.SendMsg(pt);
    }
    /// <summary>
    /// 点击刷新剩余时间按钮
    /// </summary>
    public void C2S_RefreshSurplusSearchTreasure()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = (int)ACTION_ID.ACTION_ARCHAEOLOGY_REFRESH_REWARD;
        NetMsgMng.SendMsg(pt);
    }
    /// <summary>
    /// 领取寻宝奖励
    /// </summary>
    public void C2S_AskSearchTreasureReward()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = (int)ACTION_ID.ACTION_ARCHAEOLOGY_DRAW_REWARD;
        NetMsgMng.SendMsg(pt);
    }

    /// <summary>
    /// 请求寻宝奖励翻倍
    /// </summary>
    public void C2S_AskRewardMultiple()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = (int)ACTION_ID.ACTION_ARCHAEOLOGY_ADD_REWARD;
        NetMsgMng.SendMsg(pt);
    }
    /// <summary>
    /// 打开一个寻宝任务
    /// </summary>
    /// <param name="id"></param>
    public void C2S_AskGetSearchTask(int id)
    {
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = (int)ACTION_ID.ACTION_ARCHAEOLOGY_INTO_TASK;
        pt.data = (ulong)id;
        NetMsgMng.SendMsg(pt);
    }
    /// <summary>
    /// 请求进入副本
    /// </summary>
    /// <param name="id"></param>
    public void C2S_AskIntoSearchDungeon(uint id)
    {
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = (int)ACTION_ID.ACTION_ARCHAEOLOGY_INTO_ARCHAEOLOGY;
        pt.data = (ulong)id;
        NetMsgMng.SendMsg(pt);
    }
    /// <summary>
    /// 前往点击
    /// </summary>
    public void GoToPoint()
    {
        // Without a current task there is no target scene or map point, so the call does nothing.
        if (curAdventureInfo == null)
            return;
        GameCenter.curMainPlayer.TraceToArchaeologyPos(curAdventureInfo.SceneID, curAdventureInfo.MapPoint, ActionTypeAfterReach.WildeTreature);
    }
    /// <summary>
    /// 寻宝刷新次数
    /// </summary>
    public string RefreshTimes
    {
        get
        {
            // The allowed refreshes come from the VIP config only while VIP is active; otherwise
            // the limit is 0. For example, refreshTimes 2 with an active VIP whose exArchTimes is
            // 5 gives "2/5", and with VIP inactive it gives "2/0".
            int curVip = GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel;
            int sum = 0;
            if (GameCenter.mainPlayerMng.MainPlayerInfo.VipIsActive)
            {
                sum = ConfigMng.Instance.GetVipRef(curVip).exArchTimes;
            }
            return refreshTimes + "/" + sum;
        }
    }
    /// <summary>
    /// 可刷新次数是否足够
    /// </summary>
    public bool CanRefreshTimeIsEnough
    {
        get
        {
            int curVip = GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel;
            int sum = 0;
            if (GameCenter.mainPlayerMng.MainPlayerInfo.VipIsActive)
            {
                sum = ConfigMng.Instance.GetVipRef(curVip).exArchTimes;
            }
            // Uses the same limit as RefreshTimes and returns true only while the used count is
            // strictly below it. With VIP inactive it is therefore false for any non-negative
            // count.
            return sum > refreshTimes;
        }
    }
    /// <summary>
    /// 寻宝任务都已完成
    /// </summary>
    /// <returns></returns>
    public bool IsFinishSearch
    {
        get
        {
            // An empty list returns true, so before the first server reply the hunt reads as
            // finished.
            for (int i = 0; i < searchTaskDataList.Count; i++)
            {
                if (searchTaskDataList[i].state != SearchTaskType.Finish)
                    return false;
            }
            return true;
        }
    }
    /// <summary>
    /// 是否有未接收的寻宝任务
    /// </summary>
    public bool IsCanReceiveSearch
    {
        get
        {
            // Returns false on an empty list; a single task still in the None state is enough for
            // true.
            for (int i = 0; i < searchTaskDataList.Count; i++)
            {
                if (searchTaskDataList[i].state == SearchTaskType.None)
                    return true;
            }
            return false;
        }
    }

    /// <summary>
    /// 还有几个任务可以领取
    /// </summary>
    public int HowManySearchReceive
    {
        get
        {
            // Counts the tasks in the None state; the task-list handler and CurAdventureNum
            // subtract this from a fixed 9.
            int sum = 0;
            for (int i = 0; i < searchTaskDataList.Count; i++)
            {
                if (searchTaskDataList[i] .state ==SearchTaskType.None )
                    sum = sum + 1 ;
            }
            return sum ;
        }
    }


    /// <summary>
    /// 当前探索的次数
    /// </summary>
    public string CurAdventureNum
    {
        get
        {
            // The shown count is 9 minus the tasks still in None. The first format is used while
            // that count is below 9 and the second once it reaches 9. For example, 3 tasks in None
            // give "[ff3334]6[-]/[33ff34]9[-]", and none in None give "[33ff34]9/9[-]".
            if ((9  - HowManySearchReceive) <    9 )
                return "[ff3334]" + (9 - HowManySearchReceive) + "[-]" + "/" + "[33ff34]" +9+ "[-]";
            return "[33ff34]" + (9 - HowManySearchReceive) + "/" +  9 + "[-]";

        }
    }
}
