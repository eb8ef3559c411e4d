/*
 * Typed lookups over a GameStage's object registry. Each getter passes a fixed ObjectType and
 * converts with as, so a missing, destroyed or differently typed object comes back as null. List
 * getters return only objects of the requested class. GetTeammates narrows the Player list to the
 * ids found in the team manager's teammate table.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 从阶段登记的场景物体里按类型查找的工具方法。阶段为空时查不到（返回 null 或空表）。
/// cutScenePendings：过场动画里还没加载完的内容数，加载前加一，回调里减一。
/// </summary>
public static class GameStageUtility
{
    public static int cutScenePendings = 0;

    public static OtherPlayer GetOtherPlayer(GameStage _stage, ulong _id)
    {
        return _stage == null ? null : _stage.GetObject(ObjectType.Player, _id) as OtherPlayer;
    }

    public static NPC GetNPC(GameStage _stage, ulong _id)
    {
        return _stage == null ? null : _stage.GetObject(ObjectType.NPC, _id) as NPC;
    }

    public static DropItem GetDropItem(GameStage _stage, ulong _id)
    {
        return _stage == null ? null : _stage.GetObject(ObjectType.DropItem, _id) as DropItem;
    }

    public static List<NPC> GetNPCs(GameStage _stage)
    {
        return _stage == null ? new List<NPC>() : _stage.GetObjects<NPC>(ObjectType.NPC);
    }

    public static List<Monster> GetMobs(GameStage _stage)
    {
        return _stage == null ? new List<Monster>() : _stage.GetObjects<Monster>(ObjectType.MOB);
    }

    public static List<FlyPoint> GetFlypoints(GameStage _stage)
    {
        return _stage == null ? new List<FlyPoint>() : _stage.GetObjects<FlyPoint>(ObjectType.FlyPoint);
    }

    /// <summary>
    /// 场景里同队的其他玩家（在 teamMng.TeammatesDic 里的）。
    /// </summary>
    public static List<OtherPlayer> GetTeammates(GameStage _stage)
    {
        List<OtherPlayer> list = new List<OtherPlayer>();
        // A missing team manager gives an empty list rather than an error.
        if (_stage == null || GameCenter.teamMng == null)
        {
            return list;
        }
        foreach (OtherPlayer player in _stage.GetObjects<OtherPlayer>(ObjectType.Player))
        {
            // Matches on the object id, which is the key the teammate table is checked with.
            if (GameCenter.teamMng.TeammatesDic.ContainsKey(player.id))
            {
                list.Add(player);
            }
        }
        return list;
    }

    /// <summary>
    /// 候选位置能不能用：场景没有可走区域的数据，只排除与 _from 重合的位置（按地面坐标 x、z 比较）。
    /// </summary>
    public static bool CheckPosition(Vector3 _from, Vector3 _to)
    {
        // Exact float comparison that ignores height: (1, 0, 2) against (1, 5, 2) fails, while (1,
        // 0, 2.01) passes.
        return _from.x != _to.x || _from.z != _to.z;
    }
}
