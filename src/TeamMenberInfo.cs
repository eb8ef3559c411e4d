/*
 * Wraps server team data for the client: a team member's snapshot with a change callback, a nearby
 * team's summary, and a teammate's map position. NearTeamInfo copies the server team record into
 * plain fields and turns each member record into a SingleMember. TeamMapInfo holds the server
 * record it was built with and overwrites only its coordinates on later updates, notifying
 * listeners when the position moves.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
public class TeamMenberInfo {
    public st.net.NetBase.team_member_list baseInfo;
    public Action OnBaseInfoUpdate;
    public TeamMenberInfo(st.net.NetBase.team_member_list _baseInfo) {
        baseInfo = _baseInfo;
    }
    /// <summary>
    /// Replaces the whole snapshot and invokes OnBaseInfoUpdate whenever a subscriber exists, even
    /// if the new data matches the old.
    /// </summary>
    public void SetBaseInfo(st.net.NetBase.team_member_list _baseInfo) {
        baseInfo = _baseInfo;
        if (OnBaseInfoUpdate != null) {
            OnBaseInfoUpdate();
        }
    }
}
public class NearTeamInfo {
    public int teamID;
    public ulong leaderID;
    public int maxPlayer;
    public int fight;
    public int teamCamp;
    public List<SingleMember> memberList;

    /// <summary>
    /// The tid and fighting values are cast to int, and members are copied in server order into new
    /// SingleMember objects.
    /// </summary>
    public NearTeamInfo(st.net.NetBase.team_info _info) {
        teamID = (int)_info.tid;
        leaderID = _info.leader_id;
        maxPlayer = _info.max_plys;
        fight = (int)_info.fighting;
        teamCamp = _info.camp;

        memberList = new List<SingleMember>();
        for (int i = 0; i < _info.members.Count; ++i) {
            SingleMember member = new SingleMember(_info.members[i]);
            memberList.Add(member);
        }
    }
}
public class SingleMember {
    public ulong serverInstanceID;
    public int Level;
    public string Name;

    public SingleMember(st.net.NetBase.member_info _info) {
        serverInstanceID = _info.id;
        Level = _info.lev;
        Name = _info.name;
    }
}

//地图上的组队信息
public class TeamMapInfo {
    protected st.net.NetBase.atlas_team_list serverData;
    public Action OnPositionUpdate;

    public TeamMapInfo(st.net.NetBase.atlas_team_list _data) {
        serverData = _data;
    }

    /// <summary>
    /// Only x and z are compared and copied, and other fields of _data are ignored. For example, x
    /// 10→10 with z 5→6 fires OnPositionUpdate, while an identical position fires nothing.
    /// </summary>
    public void Update(st.net.NetBase.atlas_team_list _data) {
        if (serverData.teammate_x != _data.teammate_x || serverData.teammate_z != _data.teammate_z) {
            serverData.teammate_x = _data.teammate_x;
            serverData.teammate_z = _data.teammate_z;

            if (OnPositionUpdate != null) {
                OnPositionUpdate();
            }
        }
    }

    public float PosX
    {
        get { return (float)serverData.teammate_x; }
    }
    public float PosZ
    {
        get { return (float)serverData.teammate_z; }
    }
}
