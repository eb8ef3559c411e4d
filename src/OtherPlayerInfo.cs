/*
 * Wraps an OtherPlayerData from the server as a player actor. Both the constructor and Update
 * store the data in the shared sc field and rerun ProcessServerData. Update then also refreshes
 * the alive state and raises level and HP change events.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 其他玩家（场景里看到的玩家、阵营雕像等）的实体数据
/// </summary>
public class OtherPlayerInfo : PlayerBaseInfo
{
    public OtherPlayerInfo(OtherPlayerData _data)
    {
        actorType = ObjectType.Player;
        serverData = _data;
        ProcessServerData(serverData);
    }

    protected new OtherPlayerData serverData
    {
        get { return sc as OtherPlayerData; }
        set { sc = value; }
    }

    /// <summary>
    /// 场景里同一玩家的数据再次到来：替换数据并刷新外观，再通知数值变化
    /// </summary>
    public void Update(OtherPlayerData _data)
    {
        if (_data == null) return;
        serverData = _data;
        ProcessServerData(serverData);
        UpdateAlive(CurHP > 0);
        if (OnBaseUpdate != null)
        {
            OnBaseUpdate(ActorBaseTag.Level, Level, false);
            OnBaseUpdate(ActorBaseTag.CurHP, CurHP, false);
        }
    }

    /// <summary>
    /// Gives zero both when there is no data and when the player has no team, so IsInTeam needs a
    /// positive id.
    /// </summary>
    public int TeamID { get { return serverData == null ? 0 : serverData.teamID; } }
    public bool IsInTeam { get { return TeamID > 0; } }
    public override bool IsCampModel { get { return serverData != null && serverData.isCampModel; } }
}
