/*
 * Turns one friend, enemy or blacklist entry from a server message into a single shape. Each
 * constructor copies only the fields its source carries, so blacklist entries keep default camp,
 * online state, scene and praise data, and enemy entries keep default praise data. Three sets of
 * getters read the same fields under friend, enemy and blacklist names, so callers use the set
 * that matches the list the object was built for.
 */
using st.net.NetBase;

/// <summary>
/// 好友、仇人或黑名单中的一个玩家（按来源填对应的一组数据）
/// </summary>
public class MyFriendsInfo
{
    protected ulong uid;
    /// <summary>
    /// Starts as an empty string; every constructor then overwrites it with the name from its
    /// source.
    /// </summary>
    protected string name = string.Empty;
    protected int lev;
    protected int camp;
    protected int prof;
    protected int vip;
    protected int gs;
    protected bool online;
    protected int sceneID;
    protected bool praised;
    protected int praiseNum;

    /// <summary>
    /// 好友
    /// </summary>
    public MyFriendsInfo(friends_info _info)
    {
        uid = _info.uid;
        name = _info.name;
        lev = _info.lev;
        camp = _info.camp;
        prof = _info.prof;
        vip = _info.vip;
        gs = (int)_info.fighting;
        // Only state 1 counts as online; any other value, such as 0 or 2, reads as offline.
        online = _info.state == 1;
        sceneID = (int)_info.scene_id;
        // Any positive thumb_up marks the friend as already praised, so 1 and 3 both give true.
        praised = _info.thumb_up > 0;
        praiseNum = _info.by_thumb_up;
    }

    /// <summary>
    /// 仇人
    /// </summary>
    public MyFriendsInfo(enemy_info _info)
    {
        uid = _info.uid;
        name = _info.name;
        lev = _info.lev;
        camp = _info.camp;
        prof = _info.prof;
        vip = _info.vip;
        gs = (int)_info.fighting;
        // Same rule as for friends: only state 1 is online.
        online = _info.state == 1;
        sceneID = (int)_info.scene_id;
    }

    /// <summary>
    /// 黑名单
    /// </summary>
    public MyFriendsInfo(blacklist_list _info)
    {
        // Blacklist rows carry no camp, state, scene or praise data, so those fields stay at camp
        // 0, offline, scene 0 and not praised.
        uid = _info.blacklist_uid;
        name = _info.blacklist_name;
        lev = _info.blacklist_lev;
        prof = _info.blacklist_prof;
        vip = _info.vip;
        gs = (int)_info.fighting;
    }

    /// <summary>
    /// Friend getters, meant for objects built from friends_info.
    /// </summary>
    public ulong FriendsID { get { return uid; } }
    public string FriendsName { get { return name; } }
    public int FriendsLev { get { return lev; } }
    public int FriendsCamp { get { return camp; } }
    public int FriendsProp { get { return prof; } }
    public int FriendsVIP { get { return vip; } }
    public int FriendsGS { get { return gs; } }
    /// <summary>
    /// 是否在线
    /// </summary>
    public bool FriendsState { get { return online; } }
    public int FriendsSceneID { get { return sceneID; } }
    /// <summary>
    /// 已点过赞（不能再点）
    /// </summary>
    public bool FriendsPraise { get { return praised; } }
    /// <summary>
    /// 被点赞数
    /// </summary>
    public int FriendsPraiseNum { get { return praiseNum; } }

    /// <summary>
    /// Enemy getters read the same fields as the friend getters; state and scene are only filled
    /// for friend and enemy sources.
    /// </summary>
    public ulong EnemyID { get { return uid; } }
    public string EnemyName { get { return name; } }
    public int EnemyLev { get { return lev; } }
    public int EnemyCamp { get { return camp; } }
    public int EnemyProp { get { return prof; } }
    public int EnemyVip { get { return vip; } }
    public int EnemyGS { get { return gs; } }
    public bool EnemyState { get { return online; } }
    public int EnemySceneID { get { return sceneID; } }

    /// <summary>
    /// Blacklist getters; the source has no camp or state, so there are none here.
    /// </summary>
    public ulong BlackListID { get { return uid; } }
    public string BlackListName { get { return name; } }
    public int BlackListLev { get { return lev; } }
    public int BlackListProp { get { return prof; } }
    public int BlackListVIP { get { return vip; } }
    public int BlackListGS { get { return gs; } }
}
