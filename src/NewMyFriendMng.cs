/*
 * Keeps the player's friend, enemy, blacklist, recommended and praise-history data, refreshed from
 * server messages and changed by action requests. Init registers four handlers with MsgHander;
 * each handler rebuilds its data from the message and then fires its update callback, and the UI
 * fills lists such as recommendList and historyList from that data. CreateNew reuses the instance
 * on MainPlayerMng, clearing it and removing its handlers before registering them again. Choosing
 * a current friend, enemy or blacklist entry also records which list it came from.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 好友管理器：好友、仇人、黑名单、推荐好友、点赞与点赞历史
/// </summary>
public class NewMyFriendMng
{
    public List<MyFriendsInfo> myFriendsList = new List<MyFriendsInfo>();
    public List<MyFriendsInfo> myEnemyList = new List<MyFriendsInfo>();
    public List<MyFriendsInfo> blackList = new List<MyFriendsInfo>();

    /// <summary>推荐好友，以玩家ID为键，值为RecommendData</summary>
    public FDictionary recommendFriendsDic = new FDictionary();
    public FDictionary RecommendFriendsDic
    {
        get { return recommendFriendsDic; }
    }
    /// <summary>推荐好友(由界面从recommendFriendsDic整理)</summary>
    public List<RecommendData> recommendList = new List<RecommendData>();

    /// <summary>给我点过赞的玩家，以玩家ID为键</summary>
    protected Dictionary<ulong, HistoryData> historyDictionary = new Dictionary<ulong, HistoryData>();
    /// <summary>
    /// Keyed by uid, so a player who praises again replaces the older entry instead of adding a
    /// second one.
    /// </summary>
    public Dictionary<ulong, HistoryData> HistoryDictionary
    {
        get { return historyDictionary; }
    }
    /// <summary>历史(由界面从HistoryDictionary整理)</summary>
    public List<HistoryData> historyList = new List<HistoryData>();
    /// <summary>有新的历史记录(主界面提示)</summary>
    public bool HasHistory = false;
    /// <summary>历史界面里选中的玩家</summary>
    public ulong CurChosenHistoryUid = 0;

    /// <summary>自己被点赞的次数</summary>
    public int MyselfPraise = 0;
    /// <summary>今天已点赞的次数</summary>
    public int MyPraiseNum = 0;
    /// <summary>好友列表最近一次的变化(增加、删除、更新)</summary>
    public OperationStateType OperationState = OperationStateType.UPDATE;

    /// <summary>
    /// Setting one of these does not clear the other two; CurRelationType says which one was set
    /// last.
    /// </summary>
    protected MyFriendsInfo curFriend;
    protected MyFriendsInfo curEnemy;
    protected MyFriendsInfo curBlack;
    /// <summary>当前选中玩家所在的列表</summary>
    public MyRelationType CurRelationType = MyRelationType.FRIEND;

    /// <summary>当前选中的好友(选中后CurRelationType为好友)</summary>
    public MyFriendsInfo CurFriend
    {
        get { return curFriend; }
        set { curFriend = value; CurRelationType = MyRelationType.FRIEND; }
    }
    /// <summary>当前选中的仇人</summary>
    public MyFriendsInfo CurEnemy
    {
        get { return curEnemy; }
        set { curEnemy = value; CurRelationType = MyRelationType.ENEMY; }
    }
    /// <summary>当前选中的黑名单玩家</summary>
    public MyFriendsInfo CurBlack
    {
        get { return curBlack; }
        set { curBlack = value; CurRelationType = MyRelationType.BLACKLIST; }
    }

    /// <summary>
    /// Each is fired by its handler after the data is rebuilt, and is skipped when null.
    /// </summary>
    public Action OnMyFriendsInfoUpdate;
    public Action OnMyEnemyInfoUpdate;
    public Action OnBlackListInfoUpdate;
    public Action OnRecommendFriendsUpdate;
    public Action OnHistoryInfoUpdate;
    /// <summary>有人给我点赞(新的历史)</summary>
    public Action OnGotNewFriend;

    /// <summary>
    /// The first call makes a new instance; later calls reset and reuse the one already on
    /// MainPlayerMng.
    /// </summary>
    public static NewMyFriendMng CreateNew(MainPlayerMng _main)
    {
        if (_main.newMyFriendMng == null)
        {
            NewMyFriendMng mng = new NewMyFriendMng();
            mng.Init();
            return mng;
        }
        // Removes the old handlers and clears the old data before Init registers the handlers
        // again.
        _main.newMyFriendMng.UnRegist();
        _main.newMyFriendMng.Init();
        return _main.newMyFriendMng;
    }

    protected void Init()
    {
        MsgHander.Regist(0xD107, S2C_FriendsInfo);//好友与仇人
        MsgHander.Regist(0xD109, S2C_RecommendFriends);//推荐好友
        MsgHander.Regist(0xD181, S2C_BlackList);//黑名单
        MsgHander.Regist(0xD332, S2C_WhoPraiseMe);//给我点赞的人
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD107, S2C_FriendsInfo);
        MsgHander.UnRegist(0xD109, S2C_RecommendFriends);
        MsgHander.UnRegist(0xD181, S2C_BlackList);
        MsgHander.UnRegist(0xD332, S2C_WhoPraiseMe);
        // Every list and count is cleared, so old data is not shown before the server sends it
        // again.
        myFriendsList.Clear();
        myEnemyList.Clear();
        blackList.Clear();
        recommendFriendsDic.Clear();
        recommendList.Clear();
        historyDictionary.Clear();
        historyList.Clear();
        HasHistory = false;
        MyselfPraise = 0;
        MyPraiseNum = 0;
        curFriend = curEnemy = curBlack = null;
    }

    #region 查询
    public bool CheckPlayerIsMyFriends(string _name)
    {
        // Names are compared exactly and case-sensitively; an empty list gives false.
        return myFriendsList.Exists(x => x.FriendsName == _name);
    }

    public bool CheckPlayerIsMyFriendsByID(ulong _uid)
    {
        return myFriendsList.Exists(x => x.FriendsID == _uid);
    }

    public bool CheckPlayerIsBalckList(string _name)
    {
        return blackList.Exists(x => x.BlackListName == _name);
    }

    public bool CheckPlayerIsBalckListByID(ulong _uid)
    {
        return blackList.Exists(x => x.BlackListID == _uid);
    }
    #endregion

    #region S2C
    protected void S2C_FriendsInfo(Pt _pt)
    {
        // A message of any other type is ignored and the lists are left as they were.
        pt_friends_info_d107 msg = _pt as pt_friends_info_d107;
        if (msg == null) return;
        // The old count decides the change type below: 10 to 11 friends gives ADD, 11 to 9 gives
        // DELETE.
        int oldCount = myFriendsList.Count;
        myFriendsList.Clear();
        for (int i = 0; i < msg.friends_info.Count; i++)
        {
            myFriendsList.Add(new MyFriendsInfo(msg.friends_info[i]));
        }
        myEnemyList.Clear();
        for (int i = 0; i < msg.enemy_info.Count; i++)
        {
            myEnemyList.Add(new MyFriendsInfo(msg.enemy_info[i]));
        }
        MyselfPraise = msg.by_thumb_up;
        MyPraiseNum = msg.thumb_up;
        // Only the counts are compared, so swapping one friend for another keeps the count and
        // reads as UPDATE.
        if (myFriendsList.Count > oldCount) OperationState = OperationStateType.ADD;
        else if (myFriendsList.Count < oldCount) OperationState = OperationStateType.DELETE;
        else OperationState = OperationStateType.UPDATE;
        // 历史里的玩家是否已是好友(1为还不是好友，可以添加)
        foreach (HistoryData data in historyDictionary.Values)
        {
            // Checked again on each friend refresh, so a history entry turns to 0 once that player
            // is a friend and back to 1 after removal.
            data.friendState = CheckPlayerIsMyFriendsByID(data.uid) ? 0 : 1;
        }
        // Both callbacks fire because one message carries both lists.
        if (OnMyFriendsInfoUpdate != null) OnMyFriendsInfoUpdate();
        if (OnMyEnemyInfoUpdate != null) OnMyEnemyInfoUpdate();
    }

    protected void S2C_RecommendFriends(Pt _pt)
    {
        pt_recommend_friends_list_d109 msg = _pt as pt_recommend_friends_list_d109;
        if (msg == null) return;
        // Replaces the whole recommendation set; if one message has the same uid twice, the last
        // entry is kept.
        recommendFriendsDic.Clear();
        for (int i = 0; i < msg.relation_info.Count; i++)
        {
            recommendFriendsDic[msg.relation_info[i].uid] = new RecommendData(msg.relation_info[i]);
        }
        if (OnRecommendFriendsUpdate != null) OnRecommendFriendsUpdate();
    }

    protected void S2C_BlackList(Pt _pt)
    {
        pt_blacklist_info_d181 msg = _pt as pt_blacklist_info_d181;
        if (msg == null) return;
        blackList.Clear();
        for (int i = 0; i < msg.blacklist_list.Count; i++)
        {
            blackList.Add(new MyFriendsInfo(msg.blacklist_list[i]));
        }
        if (OnBlackListInfoUpdate != null) OnBlackListInfoUpdate();
    }

    protected void S2C_WhoPraiseMe(Pt _pt)
    {
        pt_who_thump_up_by_me_d332 msg = _pt as pt_who_thump_up_by_me_d332;
        if (msg == null) return;
        // Entries are merged into the history instead of replacing it, so earlier praisers stay
        // until UnRegist.
        for (int i = 0; i < msg.who_thump_up.Count; i++)
        {
            who_thump_up_list who = msg.who_thump_up[i];
            // The praiser's fields are copied into a relation_info, which is the type HistoryData
            // takes.
            relation_info info = new relation_info() { uid = who.by_uid, prof = who.by_prof, name = who.by_name, lev = who.by_lev, vip = who.by_vip_lev };
            // Friend state 0 means already a friend and 1 means the player can be added, checked
            // against the current friend list.
            historyDictionary[who.by_uid] = new HistoryData(info, CheckPlayerIsMyFriendsByID(who.by_uid) ? 0 : 1);
        }
        // Stays true while any entry is kept, even when this message had none.
        HasHistory = historyDictionary.Count > 0;
        if (OnHistoryInfoUpdate != null) OnHistoryInfoUpdate();
        // Fires on every such message, even one with no entries.
        if (OnGotNewFriend != null) OnGotNewFriend();
    }
    #endregion

    #region C2S
    /// <summary>
    /// 不带参数的好友请求(好友列表、好友场景、推荐列表、忽略历史)
    /// </summary>
    public void C2S_RequestFriends(MyFriendActionType _type)
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = (int)_type });
    }

    /// <summary>
    /// 请求仇人信息
    /// </summary>
    public void C2S_AskEnemyDate()
    {
        C2S_RequestFriends(MyFriendActionType.AskForEnemyInfo);
    }

    /// <summary>
    /// 添加好友
    /// </summary>
    public void C2S_RequestAddFriend(ulong _uid)
    {
        // Adding shares the per-player message with deleting; only the action number differs.
        C2S_RequestDelFriend(_uid, MyFriendActionType.AskForAddFriend);
    }

    /// <summary>
    /// 对一个玩家的请求(删除好友、删除仇人、移出黑名单、点赞、加好友并点赞)
    /// </summary>
    public void C2S_RequestDelFriend(ulong _uid, MyFriendActionType _type)
    {
        // The uid goes in the data field, and the action number tells the server what to do with
        // it.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = (int)_type, data = _uid });
    }

    /// <summary>
    /// 按名字查找并添加好友
    /// </summary>
    public void C2S_RequestAddSearch(string _name)
    {
        // Actions by name use the string message instead of the uid message.
        NetMsgMng.SendMsg(new pt_action_string_d004() { action = (int)MyFriendActionType.AskForAddSearchFriend, data = _name });
    }

    /// <summary>
    /// 加为仇人
    /// </summary>
    public void C2S_AskAddEnemy(ulong _uid)
    {
        C2S_RequestDelFriend(_uid, MyFriendActionType.AskAddEnemy);
    }

    public void C2S_AddBlackListForId(ulong _uid)
    {
        C2S_RequestDelFriend(_uid, MyFriendActionType.AddBlackListForId);
    }

    public void C2S_AddBlackListForName(string _name)
    {
        NetMsgMng.SendMsg(new pt_action_string_d004() { action = (int)MyFriendActionType.AddBlackListForName, data = _name });
    }
    #endregion
}
