/*
 * Keeps progress for each achievement ID in achieveDic, fed by the per-achievement message
 * (0xE11A) and the totals message (0xE11B), and derives from it the claimable counts per type, the
 * achievement closest to done, and the red point. Init registers both handlers and then asks the
 * server for data. CreateNew on an existing instance unregisters and clears all state first. Each
 * reported entry updates the current item of one chain and marks every earlier item in that chain
 * as rewarded. A reward claim stores askRewardID so that the next totals message can mark that
 * item as rewarded.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 成就管理器：各项成就进度(E11A)、成就总览(E11B)，领奖与成就升级请求，红点与达成展示。
/// 服务端报的是每条成就链当前那一项的进度，链上它之前的成就(preAchieve)都已领奖。
/// </summary>
public class AchievementMng
{
    #region 事件与数据
    /// <summary> 成就总览(等级、点数)更新 </summary>
    public Action GetAchieveTotalDatEvent;
    /// <summary> 各项成就进度更新 </summary>
    public Action GetSingleAchieveDataEvent;
    /// <summary> 各类可领奖数量更新 </summary>
    public Action UpdateCanGetRewardAchieveDicEvent;
    /// <summary> 最接近达成的成就更新 </summary>
    public Action UpdateCurAlmostGetedAchieveEvent;
    /// <summary> 各类成就中可领奖的数量 </summary>
    public Dictionary<AchieveTotalInfo.Type, int> canGetRewardAchieveDic = new Dictionary<AchieveTotalInfo.Type, int>();
    /// <summary> 新达成、待展示的成就，展示界面显示最后一项 </summary>
    public List<AchieveSingleInfo> curShowInfoList = new List<AchieveSingleInfo>();

    /// <summary> 成就ID -> 成就数据 </summary>
    protected Dictionary<int, AchieveSingleInfo> achieveDic = new Dictionary<int, AchieveSingleInfo>();
    /// <summary>
    /// Starts as an empty AchieveTotalInfo, so CurAchieveTotalInfo is never null before the server
    /// data arrives.
    /// </summary>
    protected AchieveTotalInfo curAchieveTotalInfo = new AchieveTotalInfo();
    /// <summary>
    /// Stays null when no achievement is in Process with progress above 0.
    /// </summary>
    protected AchieveSingleInfo curAlmostGetedAchieve = null;
    /// <summary> 首次成就数据到达前的进度变化不算新达成 </summary>
    protected bool hasGotAchieveData = false;
    /// <summary> 已请求领奖、等待服务端确认的成就ID </summary>
    protected int askRewardID = 0;
    #endregion

    #region 构造
    public static AchievementMng CreateNew()
    {
        if (GameCenter.achievementMng == null)
        {
            AchievementMng achievementMng = new AchievementMng();
            achievementMng.Init();
            return achievementMng;
        }
        GameCenter.achievementMng.UnRegist();
        GameCenter.achievementMng.Init();
        return GameCenter.achievementMng;
    }

    protected void Init()
    {
        MsgHander.Regist(0xE11A, S2C_GetAchieveData);
        MsgHander.Regist(0xE11B, S2C_GetAchieveTotalData);
        // The request is sent after both handlers are registered, so the reply has a handler
        // waiting for it.
        C2S_AskAchieveData();
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xE11A, S2C_GetAchieveData);
        MsgHander.UnRegist(0xE11B, S2C_GetAchieveTotalData);
        achieveDic.Clear();
        canGetRewardAchieveDic.Clear();
        curShowInfoList.Clear();
        curAchieveTotalInfo = new AchieveTotalInfo();
        curAlmostGetedAchieve = null;
        hasGotAchieveData = false;
        askRewardID = 0;
    }
    #endregion

    #region 属性
    /// <summary> 当前成就等级信息，数据到达前为0级 </summary>
    public AchieveTotalInfo CurAchieveTotalInfo
    {
        get { return curAchieveTotalInfo; }
    }

    /// <summary> 下一成就等级信息，满级为null </summary>
    public AchieveTotalInfo NexturAchieveTotalInfo
    {
        get
        {
            AchieveLevelRef next = curAchieveTotalInfo.NextAchieveLevelRef;
            // Builds a new AchieveTotalInfo from the next level number on every read; callers do
            // not get a shared object.
            return next == null ? null : new AchieveTotalInfo(next.level);
        }
    }

    /// <summary> 经验已满且未满级时可升级 </summary>
    public bool CurAchieveCanUpLevel
    {
        get { return curAchieveTotalInfo.NextAchieveLevelRef != null && curAchieveTotalInfo.CurAchieveLevelExpProcessRate >= 1; }
    }

    /// <summary> 进行中且进度最高的成就 </summary>
    public AchieveSingleInfo CurAlmostGetedAchieve
    {
        get { return curAlmostGetedAchieve; }
    }
    #endregion

    #region 查询
    /// <summary>
    /// 某类成就列表：已报进度的和各链的首项；可领奖在前，进行中其次，已领奖最后，同状态按ID
    /// </summary>
    public List<AchieveSingleInfo> GetAchieveSingleInfoList(AchieveTotalInfo.Type _type)
    {
        List<AchieveSingleInfo> list = new List<AchieveSingleInfo>();
        // Every config row of the requested type is visited. Rows with no stored progress are
        // shown only if they head a chain (preAchieve 0). Those heads are added to achieveDic as
        // fresh entries, so later counts and refreshes include them.
        foreach (AchievementRef item in ConfigMng.Instance.GetAchievementRefTable().Values)
        {
            if (item.type != (int)_type) continue;
            AchieveSingleInfo info;
            if (!achieveDic.TryGetValue(item.id, out info))
            {
                if (item.preAchieve != 0) continue;
                info = new AchieveSingleInfo(item);
                achieveDic[item.id] = info;
            }
            list.Add(info);
        }
        list.Sort(SortAchieve);
        return list;
    }

    protected int SortAchieve(AchieveSingleInfo _a, AchieveSingleInfo _b)
    {
        // Example: a claimable item with ID 9 sorts before an in-progress item with ID 2. Within
        // the same state, the lower config ID comes first.
        int a = StateOrder(_a.CurState), b = StateOrder(_b.CurState);
        if (a != b) return a - b;
        return _a.achievementRef.id - _b.achievementRef.id;
    }

    protected static int StateOrder(AchieveSingleInfo.State _state)
    {
        switch (_state)
        {
            case AchieveSingleInfo.State.FinishCanGetReward: return 0;
            case AchieveSingleInfo.State.Process: return 1;
            case AchieveSingleInfo.State.FinishGotReward: return 3;
            // Any state not listed gets 2, which places it between in-progress items (1) and
            // rewarded items (3).
            default: return 2;
        }
    }

    /// <summary> 某类成就已领奖数量占该类总数的比例 </summary>
    public float GetCurAchieveTypeProcessRate(AchieveTotalInfo.Type _type)
    {
        int got, total;
        CountType(_type, out got, out total);
        // An empty type returns 0 rather than dividing by zero. For example, 3 rewarded out of 12
        // gives 0.25.
        return total == 0 ? 0 : UnityEngine.Mathf.Clamp01((float)got / total);
    }

    public string GetCurAchieveTypeProcess(AchieveTotalInfo.Type _type)
    {
        int got, total;
        CountType(_type, out got, out total);
        // The result carries the [b] label markup, for example "[b]3/12".
        return "[b]" + got + "/" + total;
    }

    protected void CountType(AchieveTotalInfo.Type _type, out int _got, out int _total)
    {
        _got = 0;
        _total = 0;
        // The total counts every config row of the type. The rewarded count includes only stored
        // entries whose state is rewarded, so chain items never created count as not rewarded.
        foreach (AchievementRef item in ConfigMng.Instance.GetAchievementRefTable().Values)
        {
            if (item.type != (int)_type) continue;
            _total++;
            AchieveSingleInfo info;
            if (achieveDic.TryGetValue(item.id, out info) && info.CurState == AchieveSingleInfo.State.FinishGotReward)
                _got++;
        }
    }
    #endregion

    #region 收到服务端数据
    /// <summary> 各项成就进度 </summary>
    protected void S2C_GetAchieveData(Pt _pt)
    {
        pt_ret_achieves_e11a msg = _pt as pt_ret_achieves_e11a;
        if (msg == null) return;
        bool newFinish = false;
        for (int i = 0; i < msg.achieves.Count; i++)
        {
            achieve data = msg.achieves[i];
            AchieveSingleInfo info;
            // The entry's type field is used as the achievement ID for both the lookup and the
            // key.
            if (!achieveDic.TryGetValue((int)data.type, out info))
            {
                info = new AchieveSingleInfo(data);
                // Entries with no matching config are skipped and never stored.
                if (info.achievementRef == null) continue;
                achieveDic[(int)data.type] = info;
            }
            AchieveSingleInfo.State oldState = info.CurState;
            info.UpdateProcess((int)data.num);
            // 登录后首次下发不算新达成，之后由进行中变为可领奖的弹出展示
            if (hasGotAchieveData && oldState != AchieveSingleInfo.State.FinishCanGetReward && info.CurState == AchieveSingleInfo.State.FinishCanGetReward)
            {
                curShowInfoList.Add(info);
                newFinish = true;
            }
            // Runs for every entry, including ones that did not change state, so earlier chain
            // items are re-marked on each update.
            SetPreAchieveGot(info);
        }
        // Set only after the whole loop, so every entry of the first batch counts as initial data
        // and shows no popup.
        hasGotAchieveData = true;
        RefreshAchieveState();
        if (GetSingleAchieveDataEvent != null) GetSingleAchieveDataEvent();
        // The show window is generated only when this batch has at least one new completion.
        if (newFinish) GameCenter.uIMng.GenGUI(GUIType.ACHIEVESHOW, true);
    }

    /// <summary> 成就总览：等级、点数、完成数、经验 </summary>
    protected void S2C_GetAchieveTotalData(Pt _pt)
    {
        pt_ret_total_achieve_e11b msg = _pt as pt_ret_total_achieve_e11b;
        if (msg == null) return;
        // Totals are replaced as a whole on each message.
        curAchieveTotalInfo = new AchieveTotalInfo(msg);
        // 领奖后服务端下发新的总览，被领取的成就即为已领奖(链尾成就没有后续项来表明)
        AchieveSingleInfo info;
        // The last item of a chain has no later item to mark it rewarded. So only the claimed ID,
        // if it is still claimable, gets SetState here, the same call SetPreAchieveGot makes on
        // rewarded predecessors.
        if (askRewardID != 0 && achieveDic.TryGetValue(askRewardID, out info) && info.CurState == AchieveSingleInfo.State.FinishCanGetReward)
        {
            info.SetState();
            RefreshAchieveState();
            if (GetSingleAchieveDataEvent != null) GetSingleAchieveDataEvent();
        }
        // Cleared on every totals message, whether or not this message answered the claim.
        askRewardID = 0;
        if (GetAchieveTotalDatEvent != null) GetAchieveTotalDatEvent();
        // Called even when nothing above changed, because level-up eligibility depends on the new
        // totals.
        UpdateAchieveRedPoint();
    }

    /// <summary> 链上在此成就之前的成就均已领奖 </summary>
    protected void SetPreAchieveGot(AchieveSingleInfo _info)
    {
        FDictionary refTable = ConfigMng.Instance.GetAchievementRefTable();
        // AdvaneceAchieveTargetID is used as the ID of the previous item in the chain.
        int preID = _info.AdvaneceAchieveTargetID;
        // 以表长限定步数，防止配置成环
        for (int i = 0; preID > 0 && i < refTable.Count && refTable.ContainsKey(preID); i++)
        {
            AchieveSingleInfo pre;
            if (!achieveDic.TryGetValue(preID, out pre))
            {
                // Predecessors that were never reported are created from config so they can be
                // marked and counted.
                pre = new AchieveSingleInfo(refTable[preID] as AchievementRef);
                achieveDic[preID] = pre;
            }
            pre.SetState();
            preID = pre.AdvaneceAchieveTargetID;
        }
    }

    /// <summary> 重算各类可领奖数量与最接近达成的成就 </summary>
    protected void RefreshAchieveState()
    {
        // Both results are rebuilt from scratch over all stored entries.
        canGetRewardAchieveDic.Clear();
        curAlmostGetedAchieve = null;
        foreach (AchieveSingleInfo info in achieveDic.Values)
        {
            if (info.CurState == AchieveSingleInfo.State.FinishCanGetReward)
            {
                int num;
                canGetRewardAchieveDic.TryGetValue(info.CurType, out num);
                canGetRewardAchieveDic[info.CurType] = num + 1;
            }
            else if (info.CurState == AchieveSingleInfo.State.Process && info.curAchieveProcess > 0)
            {
                // The comparison is strictly greater, so on equal rates the entry met first in
                // dictionary order is kept.
                if (curAlmostGetedAchieve == null || info.ProcessRate > curAlmostGetedAchieve.ProcessRate)
                    curAlmostGetedAchieve = info;
            }
        }
        if (UpdateCanGetRewardAchieveDicEvent != null) UpdateCanGetRewardAchieveDicEvent();
        if (UpdateCurAlmostGetedAchieveEvent != null) UpdateCurAlmostGetedAchieveEvent();
        UpdateAchieveRedPoint();
    }
    #endregion

    #region 红点
    /// <summary> 成就功能已开启且有可领奖成就或可升级时显示红点 </summary>
    public void UpdateAchieveRedPoint()
    {
        MainPlayerMng mainPlayerMng = GameCenter.mainPlayerMng;
        // Without the player manager or its function list, the method returns early and the red
        // point is left unchanged.
        if (mainPlayerMng == null || mainPlayerMng.OpenFunctionList == null) return;
        int num = 0;
        // Claimable counts are summed across all types.
        foreach (int count in canGetRewardAchieveDic.Values) num += count;
        if (mainPlayerMng.IsOpenFun(FunctionType.Achievement) && (num > 0 || CurAchieveCanUpLevel))
            mainPlayerMng.AddRedPoint(FunctionTipTag.Achievement);
        else
            mainPlayerMng.DeleteRedPoint(FunctionTipTag.Achievement);
    }
    #endregion

    #region 向服务端发送请求
    /// <summary> 请求各项成就数据 </summary>
    protected void C2S_AskAchieveData()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)MsgAcitonType.AchievementData });
    }

    /// <summary> 领取成就奖励 </summary>
    public void C2S_GetAchieveReward(ulong _id)
    {
        // The ID is kept as an int so the next totals message can match it against achieveDic
        // keys.
        askRewardID = (int)_id;
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)MsgAcitonType.AchieveReward, data = _id });
    }

    /// <summary> 成就升级(领取累积奖励) </summary>
    public void C2S_AskUpAchieveLevel()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)MsgAcitonType.AchieveTotalData });
    }
    #endregion
}
