/*
 * Receives ranking boards from the server and keeps the latest one in three views: the full list,
 * camp 1 and camp 2. Each board message builds new lists instead of clearing the old ones. The
 * full list is also cached in newRankDic under its type, so earlier boards stay readable after a
 * new one arrives. C2S_RequestRankDate asks for a board by type, and S2C_GetRankList raises
 * OnRankUpdate once a board is stored.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 排行榜: the last board received, split by camp, and every board received so far by type.
/// </summary>
public class RankingMng
{
    /// <summary>
    /// Board the ranking window opens on; callers set it before opening the window.
    /// </summary>
    public NewRankType needOpenRankType = NewRankType.FIGHTTOTAL;
    /// <summary>
    /// Own place on the last board received, 0 when not on it.
    /// </summary>
    public int MyRanking = 0;
    /// <summary>
    /// Replaced, not cleared, by each message, so a list a window still holds keeps its old rows.
    /// </summary>
    public List<RankingInfo> curRankList = new List<RankingInfo>();
    public List<RankingInfo> curOneRankList = new List<RankingInfo>();
    public List<RankingInfo> curTwoRankList = new List<RankingInfo>();
    /// <summary>
    /// Holds one entry per board type, overwritten when that type arrives again. The stored list is
    /// the same object as curRankList was at that time.
    /// </summary>
    public Dictionary<NewRankType, List<RankingInfo>> newRankDic = new Dictionary<NewRankType, List<RankingInfo>>();

    public Action<List<RankingInfo>> OnRankUpdate;

    public static RankingMng CreateNew()
    {
        if (GameCenter.rankingMng == null)
        {
            RankingMng mng = new RankingMng();
            mng.Init();
            return mng;
        }
        // The handler is unregistered before Init, so it is not added twice to the same instance.
        GameCenter.rankingMng.UnRegist();
        GameCenter.rankingMng.Init();
        return GameCenter.rankingMng;
    }

    protected void Init()
    {
        MsgHander.Regist(0xD120, S2C_GetRankList);
        needOpenRankType = NewRankType.FIGHTTOTAL;
        // Re-init also sends the window back to the FIGHTTOTAL board and clears the own rank.
        MyRanking = 0;
        curRankList.Clear();
        curOneRankList.Clear();
        curTwoRankList.Clear();
        newRankDic.Clear();
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD120, S2C_GetRankList);
    }

    protected void S2C_GetRankList(Pt _pt)
    {
        pt_ranklist_d120 msg = _pt as pt_ranklist_d120;
        if (msg != null)
        {
            NewRankType type = (NewRankType)msg.type;
            MyRanking = (int)msg.my_rank;
            curRankList = new List<RankingInfo>();
            curOneRankList = new List<RankingInfo>();
            curTwoRankList = new List<RankingInfo>();
            for (int i = 0; i < msg.ranks.Count; i++)
            {
                pt_ranklist_d120.rank_info data = msg.ranks[i];
                // Rank is the position in the message plus one, so the server's order decides
                // places: the third entry is rank 3.
                RankingInfo info = new RankingInfo(type, i + 1, data.uid, data.name, (int)data.prof, (int)data.camp, (int)data.lev, (int)data.value, (int)data.other_id, data.other_name);
                curRankList.Add(info);
                // Camps other than 1 and 2 go into the full list only.
                if (data.camp == 1)
                {
                    curOneRankList.Add(info);
                }
                else if (data.camp == 2)
                {
                    curTwoRankList.Add(info);
                }
            }
            newRankDic[type] = curRankList;
            if (OnRankUpdate != null)
            {
                OnRankUpdate(curRankList);
            }
        }
    }

    /// <summary>
    /// 请求排行榜
    /// </summary>
    public void C2S_RequestRankDate(NewRankType _type)
    {
        // The board type travels as the action's data value.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 4151, data = (ulong)_type });
    }
}
