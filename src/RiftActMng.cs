/*
 * Client-side store for rift activity state. It registers three server message handlers, caches
 * the team list and daily entry counts they carry, and raises events so UI windows can refresh.
 * Each C2S method builds an action packet and sends it through NetMsgMng without waiting, and
 * replies arrive later through the handlers. curChooseRiftActRef, needMinLv and needMinGs are
 * shared with the rift windows, which read them when building requests.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class RiftActMng  {

    public int bigRiftBum = 0;          //大秘境参加次数
    public int smallRiftNum =0;         //小秘境参加次数

    public RiftActRef curChooseRiftActRef;
    public List<secret_team_info> riftTeamList = new List<secret_team_info>();

    public System.Action OnGetRiftTeamListEvent;
    public System.Action OnRiftNumChangeEvent;
    public System.Action<int> OnGetSmallRiftDataEvent;

    public int needMinLv = 0;           //设置队伍的最低等级
    public int needMinGs = 0;           //设置队伍的最低gs
    
    /// <summary>
    /// Creates and initializes a new instance when none exists. Otherwise it unregisters and
    /// re-registers the existing one, clearing the cached selection and team list. This way its
    /// handlers are not registered twice on reuse, and the counts and minimums keep their values.
    /// </summary>
    public static RiftActMng CreateNew()
    {
        if (GameCenter.riftActMng == null)
        {
            RiftActMng twnt = new RiftActMng();
            twnt.Init();
            return twnt;
        }
        else
        {
            GameCenter.riftActMng.UnRegist();
            GameCenter.riftActMng.Init();
            return GameCenter.riftActMng;
        }
    }

    protected virtual void Init()
    {
        MsgHander.Regist((int)GameCmd.S2C.SecretTeamInfo, S2C_GetFindTeamData);
        MsgHander.Regist((int)GameCmd.S2C.SecretInfo, S2C_GetRiftNumData);
        MsgHander.Regist((int)GameCmd.S2C.SecretScene, S2C_GetSmallRiftData);
    }

    protected virtual void UnRegist()
    {
        MsgHander.UnRegist((int)GameCmd.S2C.SecretTeamInfo, S2C_GetFindTeamData);
        MsgHander.UnRegist((int)GameCmd.S2C.SecretInfo, S2C_GetRiftNumData);
        MsgHander.UnRegist((int)GameCmd.S2C.SecretScene, S2C_GetSmallRiftData);

        curChooseRiftActRef = null;
        riftTeamList.Clear();
    }

    //获得大秘境队伍列表
    protected void S2C_GetFindTeamData(Pt _info)
    {
        pt_secret_team_info_d539 msg = _info as pt_secret_team_info_d539;

        if (msg != null)
        {
            // Each message replaces the whole cached list rather than merging into it.
            riftTeamList.Clear();
            for (int i = 0; i < msg.team_info.Count; i++)
            {
                riftTeamList.Add(msg.team_info[i]);
            }
            if (OnGetRiftTeamListEvent != null)
            {
                OnGetRiftTeamListEvent();
            }
        }
    }
    //秘境参加次数
    protected void S2C_GetRiftNumData(Pt _info)
    {
        pt_secret_usr_info_d540 msg = _info as pt_secret_usr_info_d540;

        if (msg != null)
        {
            // Both counts are cast to int and overwrite the previous values before listeners run.
            this.bigRiftBum = (int)msg.big_num;
            this.smallRiftNum = (int)msg.small_num;
            if (OnRiftNumChangeEvent != null)
            {
                OnRiftNumChangeEvent();
            }
        }
    }

    //获得小秘境的场景数据
    protected void S2C_GetSmallRiftData(Pt _info)
    {
        pt_secret_usr_scene_d541 msg = _info as pt_secret_usr_scene_d541;
        if (msg != null)
        {
            if (OnGetSmallRiftDataEvent != null)
            {
                // The scene value is passed straight to listeners and is not stored here.
                OnGetSmallRiftDataEvent((int)msg.scene);
            }
        }
    }

    //请求获得 秘境参加次数
    public void C2S_ReqRiftNum()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = (int)GameCmd.C2S.GetSecretInfo;
        NetMsgMng.SendMsg(msg);
    }
    //创建 大秘境队伍
    public void C2S_CreateRiftTeam(int _id)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = (int)GameCmd.C2S.CreateSecretTeam;
        // The rift id travels in the generic data field of the action packet.
        msg.data = (ulong)_id;
        NetMsgMng.SendMsg(msg);
    }
    //获得 大秘境队伍
    public void C2S_GetAllRiftTeam(int _id)
    {
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = (int)GameCmd.C2S.GetSecretTeamInfo;
        msg.data = (ulong)_id;
        NetMsgMng.SendMsg(msg);
    }

    //请求获得小秘境的信息
    public void C2S_ReqGetSmallRiftScene()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = (int)GameCmd.C2S.GetSecretScene;
        NetMsgMng.SendMsg(msg);
    }
    //请求刷新小秘境的队伍
    public void C2S_ReqRefreshSmallRiftScene()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = (int)GameCmd.C2S.RefreshSecretScene;
        NetMsgMng.SendMsg(msg);
    }

    //请求小秘境开始
    public void C2S_ReqIntoSmallRift()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = (int)GameCmd.C2S.EnterSecretScene;
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_ReqIntoBigRift()
    {
        pt_action_d002 msg = new pt_action_d002();
        msg.action = (int)GameCmd.C2S.EnterSecret;
        NetMsgMng.SendMsg(msg);
    }

    //请求设置队伍条件
    public void C2S_SaveBigRiftData(int _needLv, int _needGs)
    {
        pt_action_two_int_d012 msg = new pt_action_two_int_d012();
        msg.action = (int)GameCmd.C2S.ReqSecretTeamRef;
        msg.data_One = (ulong)_needLv;
        msg.data_Two = (ulong)_needGs;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// Remaining small rift entries as a color-tagged "left/max" string. max comes from para config
    /// 1095, or 3 if that entry is missing, and the left count is clamped at 0. Example: with max 3
    /// and smallRiftNum 5 the result is 0/3 with the second color tag.
    /// </summary>
    public string SmallCanIntoNum
    {
        get
        {
            ParaConfigRef maxNumRef = ConfigMng.Instance.GetParaRef(1095);
            int maxDayNum = maxNumRef != null ? (int)maxNumRef.val : 3;
            int curDayNum = maxDayNum - this.smallRiftNum < 0 ? 0 : maxDayNum - this.smallRiftNum;
            string colorName = curDayNum > 0 ? "[6FFF63FF]" : "[FF5466FF]";
            return colorName + curDayNum + "/" + maxDayNum;
        }
    }
    /// <summary>
    /// Same calculation as SmallCanIntoNum for big rifts, using para config 1097 and bigRiftBum.
    /// </summary>
    public string BigCanIntoNum
    {
        get
        {
            ParaConfigRef maxNumRef = ConfigMng.Instance.GetParaRef(1097);
            int maxDayNum = maxNumRef != null ? (int)maxNumRef.val : 3;
            int curDayNum = maxDayNum - this.bigRiftBum < 0 ? 0 : maxDayNum - this.bigRiftBum;
            string colorName = curDayNum > 0 ? "[6FFF63FF]" : "[FF5466FF]";
            return colorName + curDayNum + "/" + maxDayNum;
        }
    }

    /// <summary>
    /// Runs _callback only when no other matching is blocking. The battlefield, top PK and devil
    /// team checks are tried in that order, each with the callback passed in. The chain stops at
    /// the first check that returns true, and this method then does nothing more.
    /// </summary>
    public void IsInOtherMatching(System.Action _callback)
    {
        bool isBattleField = GameCenter.battleFieldMng.IsAbandonBattleMatch(()=>
        {
            if (_callback != null)
            {
                _callback();
            }
        });
        if (!isBattleField)
        {
            bool isToppk = GameCenter.toppkMng.IsAbandonToppkMatch(() =>
            {
                if (_callback != null)
                {
                    _callback();
                }
            });
            if (!isToppk)
            {
                bool isDevil = GameCenter.devilTeamMng.IsAbandonDevilMatch(() =>
                {
                    if (_callback != null)
                    {
                        _callback();
                    }
                });
                if (!isDevil)
                {
                    bool isGuild = GameCenter.guildMng.IsGuildDungeonTeam();
                    if (!isGuild)
                    {
                        if (_callback != null)
                        {
                            _callback();
                        }
                    }
                    else
                    {
                        // In a guild dungeon team the callback is not run, and client message 417
                        // is shown instead.
                        GameCenter.messageMng.AddClientMsg(417);
                    }
                }
            }
        }
    }

}
