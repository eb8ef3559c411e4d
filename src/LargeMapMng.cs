/*
 * Keeps one LargeMapInfo per world-map location, keyed by table id, and recomputes each location's
 * unlocked flag from the main player's level. CreateNew hands back the existing GameCenter
 * instance if there is one, after clearing its dictionary, so AllMapAdd rebuilds the entries on
 * its next call. AllMapAdd fires UpdateLargeMap when it finishes, and C2S_AskFlyMapPoint sends a
 * teleport request with no local checks.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 世界地图：各地点(大地图表)与是否已解锁，传送到地点的请求
/// </summary>
public class LargeMapMng
{
    protected Dictionary<int, LargeMapInfo> largeMapDic = new Dictionary<int, LargeMapInfo>();

    /// <summary>
    /// 地点刷新
    /// </summary>
    public Action UpdateLargeMap;

    public static LargeMapMng CreateNew(MainPlayerMng _mng)
    {
        if (GameCenter.largeMapMng == null)
        {
            LargeMapMng largeMapMng = new LargeMapMng();
            largeMapMng.Init(_mng);
            return largeMapMng;
        }
        else
        {
            // Reuse clears the dictionary, so stale locations never survive into the next session.
            GameCenter.largeMapMng.UnRegist(_mng);
            GameCenter.largeMapMng.Init(_mng);
            return GameCenter.largeMapMng;
        }
    }

    protected void Init(MainPlayerMng _mng)
    {
    }

    protected void UnRegist(MainPlayerMng _mng)
    {
        largeMapDic.Clear();
    }

    /// <summary>
    /// 地点表，键为地点ID(从1起，对应世界地图上的位置)
    /// </summary>
    public Dictionary<int, LargeMapInfo> LargeMapDic
    {
        get { return largeMapDic; }
    }

    /// <summary>
    /// 从大地图表建立全部地点，按主角等级定是否解锁，然后通知
    /// </summary>
    public void AllMapAdd()
    {
        // Entries are built only while the dictionary is empty, so later calls just refresh unlock
        // flags; a repeated table id keeps the last row.
        if (largeMapDic.Count == 0)
        {
            List<BigMapRef> refs = ConfigMng.Instance.GetAllLargeMap();
            for (int i = 0; i < refs.Count; i++)
            {
                largeMapDic[refs[i].id] = new LargeMapInfo(refs[i]);
            }
        }
        int level = GameCenter.mainPlayerMng.MainPlayerInfo.Level;
        foreach (LargeMapInfo info in largeMapDic.Values)
        {
            // Recomputed on every call, so a level-up is picked up by calling this again. For
            // example, at level 30 a location with UnlockValue 30 is unlocked and one with 31 is
            // not.
            info.HadUnLock = level >= info.UnlockValue;
        }
        if (UpdateLargeMap != null) UpdateLargeMap();
    }

    /// <summary>
    /// 请求传送到世界地图上的地点
    /// </summary>
    public void C2S_AskFlyMapPoint(int _mapID)
    {
        // The location id goes in the generic data field of action 4221; the id is not checked
        // against the dictionary or the unlock flag.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 4221, data = (ulong)_mapID });
    }
}
