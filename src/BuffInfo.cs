/*
 * Snapshot of one buff on an actor, built from a server buff message and filled with display data
 * from the skill buff config.
 */
using UnityEngine;

/// <summary>
/// 身上的一个buff：配置（名字、图标、说明、增益/减益、客户端是否显示）、层数、剩余时间、施放者
/// </summary>
public class BuffInfo
{
    protected int buffTypeID;
    protected string name = string.Empty;
    protected string iconName = string.Empty;
    protected string buffDes = string.Empty;
    protected bool positive;
    protected bool clientShow;
    protected int count;
    protected float endTime;//结束时刻（Time.realtimeSinceStartup）
    protected SmartActor user;

    /// <summary>
    /// 服务器发来的buff(scene_chg_buff_c008)：id、层数、剩余秒数，配置取自技能 buff 表；_user 为施放者(不在场景里时为空)
    /// </summary>
    public BuffInfo(pt_scene_chg_buff_c008 _data, SmartActor _user)
    {
        buffTypeID = (int)_data.buff_type;
        count = (int)_data.count;
        // Stores an absolute end time on the real-time clock, so the countdown keeps running
        // without further messages and ignores Time.timeScale. For example, rest_time 10 read 2.7
        // s later gives RestSeconds 7 (7.3 truncated), and the value never drops below 0.
        endTime = Time.realtimeSinceStartup + _data.rest_time;
        user = _user;
        SkillBuffRef buffRef = ConfigMng.Instance.GetSkillBuffRef(buffTypeID);
        // Without a config entry the texts stay empty, and Positive and ClientShow stay false.
        if (buffRef != null)
        {
            name = buffRef.name;
            iconName = buffRef.icon;
            buffDes = buffRef.des;
            positive = buffRef.positive;
            clientShow = buffRef.clientShow;
        }
    }

    public int BuffTypeID { get { return buffTypeID; } }
    public string Name { get { return name; } }
    public string IconName { get { return iconName; } }
    public string BuffDes { get { return buffDes; } }
    /// <summary>
    /// 增益buff
    /// </summary>
    public bool Positive { get { return positive; } }
    public bool ClientShow { get { return clientShow; } }
    /// <summary>
    /// 层数
    /// </summary>
    public int Count { get { return count; } }
    /// <summary>
    /// 剩余秒数
    /// </summary>
    public int RestSeconds { get { return Mathf.Max(0, (int)(endTime - Time.realtimeSinceStartup)); } }
    /// <summary>
    /// 施放者
    /// </summary>
    public SmartActor User { get { return user; } }
}
