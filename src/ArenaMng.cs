/*
 * Holds the arena state received from the server: an ArenaData snapshot with rank, fighting value,
 * challenge count, refresh time, purchase count and the challenger list, plus battle record lines
 * built from two config text templates. Each handler replaces or updates arenaData or the records
 * and then raises an Action event. The C2S methods send action requests, and the replies return
 * through these handlers. Init registers five handlers, and UnRegist removes the same delegates.
 * Both of them reset FirstOpen and HereCurTime on systemSettingMng.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using st.net.NetBase;
/// <summary>
/// Built fresh from each arena info message; the default constructor leaves every count at 0 and
/// the list empty.
/// </summary>
public class ArenaData : ActorData
{
    public int rank = 0;
    public int fightValue = 0;
    public int challengeNum = 0;
    public int refreshTime = 0;
    public int buyTimes = 0;

    public List<challenge_list> enemyList = new List<challenge_list>();

    public ArenaData() { }

    public ArenaData(pt_arena_info_d22a _info)
    {
        rank = _info.rank;
        fightValue = _info.fighting;
        challengeNum = _info.challnum;
        refreshTime = _info.reflushtime;
        buyTimes = _info.buynum;
        // Copies the entries into its own list, so that S2C_ChallengersList can later clear and
        // refill it.
        for (int i = 0; i < _info.others.Count; i++)
        {
            enemyList.Add(_info.others[i]);
        }
    }
}

public class ArenaMng {

    protected ArenaData arenaData;
    public System.Action OnGetArenaEvent;
    public System.Action OnChallengersChangeEvent;
    public System.Action OnGetRecordEvent;
    public System.Action OnRefreshSuccessEvent;
    /// <summary>
    /// The getter below overrides this when refreshTime is 0.
    /// </summary>
    protected bool canChallenge = false;
    protected bool isInArena = false;

    protected List<arena_record> recordList = new List<arena_record>();
    /// <summary>
    /// Display strings built from recordList, in the same order.
    /// </summary>
    protected List<string> record = new List<string>();

    /// <summary>
    /// Text templates come from config rows 604 (own challenges) and 605 (being challenged) and are
    /// looked up on each access.
    /// </summary>
    protected ParaConfigRef myChallenge { get { return ConfigMng.Instance.GetParaRef(604); } }
    protected ParaConfigRef beChallenged { get { return ConfigMng.Instance.GetParaRef(605); } }

    public ArenaData ArenaData
    {
        get { return arenaData; }
    }

    public List<string> Record
    {
        get { return record; }
    }
    public bool CanChallenge
    {
        get 
        {
            // While refreshTime is 0 the getter returns true, whatever flag was stored;
            // S2C_RefreshSuccess sets refreshTime to 0.
            if (this.ArenaData.refreshTime == 0)
            {
                return true;
            }
            return canChallenge; 
        }
        set { canChallenge = value; }
    }
    public bool IsInArena
    {
        get { return isInArena; }
        set { isInArena = value; }
    }
    public static ArenaMng CreateNew(MainPlayerMng _main)
    {
        if (_main.campMng == null)
        {
            ArenaMng mng = new ArenaMng();
            mng.Init();
            return mng;
        }
        // Unregisters before Init, so the handlers are not registered twice.
        _main.arenaMng.UnRegist();
        _main.arenaMng.Init();
        return _main.arenaMng;
    }

    private void Init()
    {
        MsgHander.Regist((int)GameMessageType.PT_SRESP_ARENA_INFO, S2C_GetArena);
        MsgHander.Regist((int)GameMessageType.PT_SRESP_CHALLENGERS_LIST, S2C_ChallengersList);
        MsgHander.Regist((int)GameMessageType.PT_SRESP_RECORD_INFO, S2C_RecordInfo);
        MsgHander.Regist((int)GameMessageType.PT_SRESP_REFRESH_SUCCESS, S2C_RefreshSuccess);
        MsgHander.Regist((int)GameMessageType.PT_SRESP_ARENA_BUY_RESULT, S2C_RefreshbuyTimes);
        GameCenter.systemSettingMng.FirstOpen = true;
        GameCenter.systemSettingMng.HereCurTime = 0;
    }

    private void UnRegist()
    {
        MsgHander.UnRegist((int)GameMessageType.PT_SRESP_ARENA_INFO, S2C_GetArena);
        MsgHander.UnRegist((int)GameMessageType.PT_SRESP_CHALLENGERS_LIST, S2C_ChallengersList);
        MsgHander.UnRegist((int)GameMessageType.PT_SRESP_RECORD_INFO, S2C_RecordInfo);
        MsgHander.UnRegist((int)GameMessageType.PT_SRESP_REFRESH_SUCCESS, S2C_RefreshSuccess);
        MsgHander.UnRegist((int)GameMessageType.PT_SRESP_ARENA_BUY_RESULT, S2C_RefreshbuyTimes);
        GameCenter.systemSettingMng.FirstOpen = true;
        GameCenter.systemSettingMng.HereCurTime = 0;
        
    }

    protected void S2C_GetArena(Pt _pt)
    {
        pt_arena_info_d22a msg = _pt as pt_arena_info_d22a;
        if (msg != null)
        {
            // Replaces the whole snapshot, so the challenger list of the old object is dropped.
            ArenaData data = new ArenaData(msg);
            arenaData = data;
            if (OnGetArenaEvent!=null)
            {
                OnGetArenaEvent();
            }
        }
    }

    protected void S2C_RecordInfo(Pt _pt)
    {
        // Both lists are cleared before the type check, so a message of another type leaves them
        // empty and raises no event.
        recordList.Clear();
        record.Clear();
        pt_arena_record_info_d22c msg = _pt as pt_arena_record_info_d22c;
        if (msg != null)
        {
            for (int i = 0; i < msg.records.Count; i++)
            {
                recordList.Add(msg.records[i]);
            }
            for (int i = 0; i < recordList.Count; i++)
            {
                // Sort 0 uses the being-challenged template: #0# becomes the challenger's name and
                // #2# the rank change. Any other sort uses the own-challenge template with #1# as
                // the opponent's name. Example: challenger A with a rank change of 3 gives the 605
                // text with A and 3 filled in.
                if (recordList[i].sort == 0)
                {
                    record.Add(beChallenged.des.Replace("#0#", recordList[i].chall_name).Replace("#2#", recordList[i].chg_rank.ToString()));
                }
                else
                {
                    record.Add(myChallenge.des.Replace("#1#", recordList[i].challed_name).Replace("#2#", recordList[i].chg_rank.ToString()));
                }
            }
            if (OnGetRecordEvent != null)
            {
                OnGetRecordEvent();
            }
        }
    }

    protected void S2C_ChallengersList(Pt _pt)
    {
        pt_challenger_reflush_d22b msg = _pt as pt_challenger_reflush_d22b;
        if (msg != null)
        {
            // If no arena info has arrived yet, the list is dropped, but the event still fires.
            if (arenaData != null)
            {
                arenaData.enemyList.Clear();
                for (int i = 0; i < msg.challengers.Count; i++)
                {
                    arenaData.enemyList.Add(msg.challengers[i]);
                }
            }
            if (OnChallengersChangeEvent != null)
            {
                OnChallengersChangeEvent();
            }
        }
    }

    protected void S2C_RefreshSuccess(Pt _pt)
    {
        pt_arena_reflush_cd_d22d msg = _pt as pt_arena_reflush_cd_d22d;
        if (msg != null)
        {
            // Setting this to 0 makes CanChallenge return true.
            arenaData.refreshTime = 0;
            if (OnRefreshSuccessEvent!=null)
            {
                OnRefreshSuccessEvent();
            }
        }

    }
    protected void S2C_RefreshbuyTimes(Pt info) {
        pt_arena_buy_result_d291 msg = info as pt_arena_buy_result_d291;
        if (msg != null)
        {
            // Only the two counters are updated; the same event as a full arena info message is
            // raised so listeners refresh.
            arenaData.challengeNum = msg.challnum;
            arenaData.buyTimes = msg.buynum;
            if (OnGetArenaEvent != null)
            {
                OnGetArenaEvent();
            }
        }
    }
    //对协议
    public void C2S_AskArenaInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)ArenaAction.ARENAINFO
        });
    }

    public void C2S_RefreshChallengers()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)ArenaAction.CHALLENGERS
        });
    }

    public void C2S_AskRecord()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)ArenaAction.RECORD
        });
    }

    public void C2S_AskResetCD()
    {
        NetMsgMng.SendMsg(new pt_action_d002()
        {
            action = (int)ArenaAction.ARENACD
        });
    }
    //x需传当前挑战者列表中的peerid。charactorid
    public void C2S_AskChallenge(ulong _id)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003()
        {
            data = _id,
            action = (int)ArenaAction.ASKCHALLENGE
        });
    }

    //购买挑战竞技场次数
    public void C2S_AskBuyTimes() {
        NetMsgMng.SendMsg(new pt_action_d002() {
            action = (int)ArenaAction.ASK_BUY_ARENA_TIMES
        });
    }
}
