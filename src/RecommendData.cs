/*
 * Copies one relation_info record from the server into a flat friend-recommendation entry, casting
 * level, profession, VIP and fighting power to int so list code can read them without conversion.
 */
using st.net.NetBase;

/// <summary>
/// 推荐好友
/// </summary>
public class RecommendData
{
    public ulong recommendFriendsID;
    public string recommendFriendsName = string.Empty;
    public int recommendFriendsLev;
    public int recommendFriendsProp;
    public int recommendFriendsVip;
    public int recommendFriendsGS;

    public RecommendData(relation_info _info)
    {
        recommendFriendsID = _info.uid;
        recommendFriendsName = _info.name;
        recommendFriendsLev = (int)_info.lev;
        recommendFriendsProp = (int)_info.prof;
        recommendFriendsVip = (int)_info.vip;
        recommendFriendsGS = (int)_info.fighting;
    }
}
