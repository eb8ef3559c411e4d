/*
 * Holds the daily activity list and the reward box list built from the config tables, and applies
 * the server's activity packets to them. The constructor fills both lists, keeping only activity
 * rows for the player's camp or camp 0. Packet handlers update per-activity counts, mark claimed
 * boxes as Got and push the total activity value into every box so each recomputes whether it can
 * be claimed. The getters turn the total into text and a progress rate capped by the last box's
 * requirement, report pending claims and in-progress activities, and reorder the activity list for
 * display.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

// 每日活跃度_服务器数据
public class ActivityEveryDaysRewardSerData
{
    public ActivityEveryDaysRewardSerData()
    { 
    
    }
}
// 每日活跃度奖励_静态表ActRewardsData
public class ActivityEveryDaysRewardData
{
    // 状态
    public enum State
    {
        /// <summary>
        /// A box stays None until UpdateCurActivityCount or UpdateCurStateIsGot is first called.
        /// </summary>
        None,
        // 还没有领取--活跃度没有达到
        CannotGet,
        // 可以领取
        CanGet,
        // 已经领取
        Got,
    }
    // 策划配的表
    protected ActRewardsRef curRef;
    // 服务器发的的数据
    protected ActivityEveryDaysRewardSerData curSerData;
    /// <summary>
    /// Current claim state: Got is sticky, while CannotGet and CanGet are recomputed from the total
    /// on each update.
    /// </summary>
    protected State curState;
    protected int curActivityCount;
    // ---------------------------------------------------------
    public ActivityEveryDaysRewardData(ActRewardsRef _curRef)
    {
        // 初始化静态表数据
        curRef = _curRef;
        curSerData = new ActivityEveryDaysRewardSerData();
    }
    // 服务器数据
    public ActivityEveryDaysRewardSerData CurSerData
    {
        get
        {
            return curSerData;
        }
    }
    // ID
    public int ID
    {
        get { return curRef == null ? 0 : curRef.id; }
    }
    // 需要的活跃度
    public int NeedActiviyDot
    {
        get { return curRef == null ? 0 : curRef.requireAct; }
    }
    // 状态
    public State CurState
    {
        get { return curState; }
    }
    /// <summary>
    /// Marks the box claimed; later count updates leave this state untouched.
    /// </summary>
    public void UpdateCurStateIsGot()
    {
        curState = State.Got;
    }
    public void UpdateCurActivityCount(int _curActivityCount)
    {
        curActivityCount = _curActivityCount;
        // Claimed boxes keep Got even though the total still meets their requirement.
        if (curState != State.Got)
        {
            // Example: a box needing 40 reads CannotGet at 30 and CanGet at 40 or more.
            curState = curActivityCount >= NeedActiviyDot ? State.CanGet : State.CannotGet;
        }
    }
    // 领取奖励ID
    public int ActRewardItemID
    {
        get { return curRef.actRewardItemID; }
    }
    // 领取奖励num    
    public int ActRewardItemNum
    {
        get { return curRef.actRewardItemNum; }
    }
    public List<EquipmentInfo> RewardList
    {
        get
        {
            int itemId = ActRewardItemID;
            int itemNum = ActRewardItemNum;
            // A single preview item built from the row's reward id and count, wrapped in a new
            // list on each access.
            EquipmentInfo item = new EquipmentInfo(itemId, itemNum, false, EquipmentBelongTo.PREVIEW);
            List<EquipmentInfo> equipInfos = new List<EquipmentInfo>();
            equipInfos.Add(item);
            return equipInfos;
        }
    }


}

// 每日活跃度_服务器的总数据
public class ActivityEveryDaysInfo
{
    // 每日活跃度_静态表ActivitiesData
    public List<ActivityEveryDaysData> ActivityEveryDaysDataList = new List<ActivityEveryDaysData>();
    // 每日活跃度_静态表ActRewardsData
    public List<ActivityEveryDaysRewardData> ActivityEveryDaysRewardDataList = new List<ActivityEveryDaysRewardData>();
    // 当前进度
    protected int curProcessActiviyNum;
    // 进度的最大值
    protected int maxProcessActiviyNum;
    // 是否是第一次登录
    protected bool isFirstLogin = true;
    // ---------------------------------------------------------
    public ActivityEveryDaysInfo(MainPlayerMng mng)
    {
        // Set before the lists are filled so the first UpdateNewFuntion pass takes the snapshot.
        IsFirstLog = true;
        if (ActivityEveryDaysDataList.Count <= 0)
            InitActivityEveryDaysDataList(mng);
        if (ActivityEveryDaysRewardDataList.Count <= 0)
            InitActivityEveryDaysRewardDataList();
    }
    // 初始化每日任务
    protected void InitActivityEveryDaysDataList(MainPlayerMng mng)
    {
        // Without a manager the camp is -1, so only rows with camp 0 pass the filter below.
        int camp = mng != null ? mng.MainPlayerInfo.Camp : -1;
        FDictionary activitieRefDic = ConfigMng.Instance.GetActivitiesRefTable();
        if (activitieRefDic != null)
        {
            foreach (System.Object obj in activitieRefDic.Values)
            {
                ActivitiesRef curRef = obj as ActivitiesRef;
                if (curRef != null)
                {
                    ActivityEveryDaysData singleData = new ActivityEveryDaysData(curRef);
                    if (singleData != null)
                    {
                        // Camp 0 rows are shared by all camps; other rows must match the player's
                        // camp exactly.
                        if (singleData.Camp == camp || singleData.Camp == 0)
                        {
                            ActivityEveryDaysDataList.Add(singleData);
                        }
                    }
                }
            }
        }
        else
        {
            Debug.LogError("获取到的每日活跃度静态表为Null");
        }
    }
    // 初始化每日奖励
    protected void InitActivityEveryDaysRewardDataList()
    {
        FDictionary actRewardsRefDic = ConfigMng.Instance.GetActRewardsRefTable();
        if (actRewardsRefDic != null)
        {
            foreach (System.Object obj in actRewardsRefDic.Values)
            {
                ActRewardsRef curRef = obj as ActRewardsRef;
                if (curRef != null)
                {
                    ActivityEveryDaysRewardData singleData = new ActivityEveryDaysRewardData(curRef);
                    if (singleData != null)
                    {
                        // Boxes are added in the order the table's Values enumerate;
                        // MaxActivityProcess relies on the last one added.
                        ActivityEveryDaysRewardDataList.Add(singleData);
                    }
                }
            }
        }
        else
        {
            Debug.LogError("获取到的每日活跃度静态表为Null");
        }
    }
    // D/5/0_1:更新每日任务 初始化每日任务
    public void UpdateActivityEveryDaysDataList(pt_activity_info_d106 _data)
    {
        for (int i = 0; i < _data.activity_info.Count; i++)
        {
            // Each entry carries an activity id and its completion count; the count is handed to
            // that activity's server data.
            int activityId = (int)_data.activity_info[i].activity_id;
            int activityCount = (int)_data.activity_info[i].activity_time;
            // in  1,activityId 目标值  
            // out 2,静态表中的活功能跃度的对象 
            ActivityEveryDaysData curRef = ActivityEveryDaysDataList.Find((ActivityEveryDaysData temp) => { return temp.ID == activityId; });
            if (curRef != null)
            {
                // 更新服务器的数据
                if (curRef.CurSerData != null)
                    curRef.CurSerData.UpdateCurActivityDot(activityCount);
                else
                    Debug.LogError("curRef.CurSerData为NULL");
            }
            else
            {
                // Ids the server sends that were filtered out by camp or are missing from the
                // table only log an error.
                Debug.LogError("找不到索引为" + activityId + "的静态表数据");
            }
        }
        // 更新新功能新开功能状态
        UpdateNewFuntion();
    }
    // 更新新功能新开功能状态
    protected void UpdateNewFuntion()
    {
        for (int i = 0; i < ActivityEveryDaysDataList.Count; i++)
        {
			// Called after every activity packet, but each activity records its openness only
			// while IsFirstLog is true. Once the loop reaches the last index the flag is cleared,
			// so later packets skip the snapshot and IsNewFunction then flags activities opened
			// since. With an empty list the flag is never cleared.
			if (ActivityEveryDaysDataList[i] != null && IsFirstLog)
            {
                ActivityEveryDaysDataList[i].UpdateNewFuntion();
            }
            if (i == ActivityEveryDaysDataList.Count - 1)
            {
                IsFirstLog = false;
            }
        }
    }
    // E/5/0_1:更新每日任务奖励状态--领取过后的奖励
    public void UpdateActivityEveryDaysRewardDataList(pt_activity_info_d106 _data)
    {
        for (int i = 0; i < _data.activity_rewards.Count; i++)
        {
            // Each value is a reward box id the server reports as already claimed.
            int index = (int)_data.activity_rewards[i];
            // in  1,activityId 目标值  
            // out 2,静态表中的活功能跃度的对象 
            ActivityEveryDaysRewardData curRef = ActivityEveryDaysRewardDataList.Find((ActivityEveryDaysRewardData temp) => { return temp.ID == index; });
            if (curRef != null)
            {
                curRef.UpdateCurStateIsGot();
            }
            else
            {
                Debug.LogError("找不到索引为" + index + "的静态表数据");
            }
        }
    }
    // D2：更新总的当前活跃度
    public void UpdateCurActivityCount(pt_activity_info_d106 _data)
    {
        // The total is stored and then pushed into every box; boxes already Got keep that state,
        // so this can run before or after the claimed list is applied.
        curProcessActiviyNum = (int)_data.activity_val;
        for (int i = 0; i < ActivityEveryDaysRewardDataList.Count; i++)
        {
            if (ActivityEveryDaysRewardDataList[i] != null)
            {
                ActivityEveryDaysRewardDataList[i].UpdateCurActivityCount(curProcessActiviyNum);
            }
        }
    }
    // 领取每日奖励成功
    public void UpdateGetRewardSuccess(pt_activity_success_d14a _data)
    {
        for (int i = 0; i < _data.get_success_list.Count; i++)
        {
            int index = (int)_data.get_success_list[i].success_data;
            // in  1,activityId 目标值  
            // out 2,静态表中的活功能跃度的对象 
            ActivityEveryDaysRewardData curRef = ActivityEveryDaysRewardDataList.Find((ActivityEveryDaysRewardData temp) => { return temp.ID == index; });
            if (curRef != null)
            {
                // Marks the box claimed, then plays the box reward animation with its item only
                // when the current game stage is a PlayGameStage.
                curRef.UpdateCurStateIsGot();
                GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
                // 播放动画 --- 使用的活跃度奖励
                PlayGameStage curBattleGameStage = GameCenter.curGameStage as PlayGameStage;
                if (curBattleGameStage != null) curBattleGameStage.RandomBoxReward(curRef.RewardList);

            }
            else
            {
                Debug.LogError("找不到索引为" + index + "的静态表数据");
            }
        }
    }
    // 当前活跃度值--Int
    public int CurActivityProcess
    {
        get
        {
            return curProcessActiviyNum;
        }
    }
    // 最大活跃度值--Int
    public int MaxActivityProcess
    {
        get
        {
            // The last box in list order is taken as the maximum; with boxes needing 20, 40, up to
            // 100 in that order this is 100, and with no boxes 0.
            maxProcessActiviyNum = ActivityEveryDaysRewardDataList.Count > 0 ? ActivityEveryDaysRewardDataList[ActivityEveryDaysRewardDataList.Count - 1].NeedActiviyDot : 0;
            return maxProcessActiviyNum;
        }
    }
    // 当前活跃度值--String
    public string CurActivityProcessText
    {
        get
        {
            return CurActivityProcess.ToString();
        }
    }
    // 当前进度的百分比
    public float CurActivityProcessRate
    {
        get
        {
            float curProcessValue = 0;
            // Example: current 50 against max 100 gives 0.5; a total above the max clamps to 1.
            curProcessValue = Mathf.Clamp01((float)CurActivityProcess / (float)MaxActivityProcess); ;
            return curProcessValue;
        }
    }
    // 是否是第一次登录，第一次登录不显示动画，后续显示
    public bool IsFirstLog
    {
        get { return isFirstLogin; }
        set { isFirstLogin = value; }
    }
    // 是否有可以领取的奖励
    public bool IsHaveRewardCanGet
    {
        get
        {
            for (int i = 0; i < ActivityEveryDaysRewardDataList.Count; i++)
            {
                // Returns as soon as any box is CanGet.
                if (ActivityEveryDaysRewardDataList[i].CurState == ActivityEveryDaysRewardData.State.CanGet)
                {
                    return true;
                }
            }
            return false;
        }
    }
    // 是否有活跃度
    public bool IsHaveActivityDays
    {
        get
        {
            for (int i = 0; i < ActivityEveryDaysDataList.Count; i++)
            {
                // Only Process counts; Finish and NotOpen activities do not.
                if (ActivityEveryDaysDataList[i].CurState == ActivityEveryDaysData.State.Process)
                {
                    return true;
                }
            }
            return false;
        }
    }
    // 对列表排序
    public void SortActivityEveryDaysDataList()
    {
        // Activities are split into three buckets by state, each bucket sorted, then joined so the
        // remaining states (in practice Process) come first, then Finish, then NotOpen.
        List<ActivityEveryDaysData> tempList1_Other = new List<ActivityEveryDaysData>();
        List<ActivityEveryDaysData> tempList2_Finish = new List<ActivityEveryDaysData>();
        List<ActivityEveryDaysData> tempList3_NotOpen = new List<ActivityEveryDaysData>();
        for (int i = 0; i < ActivityEveryDaysDataList.Count; i++)
        {
            if (ActivityEveryDaysDataList[i].CurState == ActivityEveryDaysData.State.NotOpen)
            {
                tempList3_NotOpen.Add(ActivityEveryDaysDataList[i]);
            }
            else if (ActivityEveryDaysDataList[i].CurState == ActivityEveryDaysData.State.Finish)
            {
                tempList2_Finish.Add(ActivityEveryDaysDataList[i]);
            }
            else
            {
                tempList1_Other.Add(ActivityEveryDaysDataList[i]);
            }
        }
        tempList2_Finish.Sort(SortList);
        tempList3_NotOpen.Sort(SortList);
        tempList1_Other.Sort(SortList);
        tempList2_Finish.AddRange(tempList3_NotOpen);
        tempList1_Other.AddRange(tempList2_Finish);
        // The field is replaced with a new list object; a reference taken before sorting keeps the
        // old order.
        ActivityEveryDaysDataList = tempList1_Other;
    }
    /// <summary>
    /// Within one bucket all states match, so only the IndexID difference decides, e.g. IndexID 3
    /// against 5 gives -2 and 3 comes first. Across states the lower numeric State value (Process
    /// 1, NotOpen 2, Finish 3) sorts first, returned as int.MinValue or int.MaxValue.
    /// </summary>
    protected int SortList(ActivityEveryDaysData _e1, ActivityEveryDaysData _e2)
    {
        if ((int)_e1.CurState < (int)_e2.CurState)
        {
            return int.MinValue;
        }
        if (_e1.CurState == _e2.CurState)
        {
            return _e1.IndexID - _e2.IndexID;
        }
        return int.MaxValue;
    }
}
