/*
 * Holds the player's magic ring state as sent by the server and sends ring requests. CreateNew
 * registers the two packet handlers; when a manager already exists it is unregistered first and
 * then registered again, so handlers are not added twice. Each handler copies its packet into
 * public fields and then fires its action, which windows such as RingsWnd subscribe to.
 */
using UnityEngine;
using st.net.NetBase;
using System.Collections.Generic;

public class RingsMng
{
    /// <summary>
    /// Owned rings by ring_id; rebuilt from scratch by each ring info packet.
    /// </summary>
    public Dictionary<int, magicring_list> ringDic = new Dictionary<int, magicring_list>();
    /// <summary>
    /// Equipped ring id; RingsWnd treats 0 as none and falls back to ring 1.
    /// </summary>
    public int curEquId = 0;
    public System.Action OnGetRingsEvent;

    public int curRingID = 0;
    public int curRingLev = 0;
    public int curRingExp = 0;

    public int curGhostLev = 0;
    public int curGhostExp = 0;
    public System.Action OnGetGhostData;

    public static RingsMng CreateNew(MainPlayerMng _main)
    {
        if (_main.ringsMng == null)
        {
            // A new manager is returned without being stored on _main here.
            RingsMng m_mng = new RingsMng();
            m_mng.Init();
            return m_mng;
        }
        else
        {
            _main.ringsMng.UnRegist();
            _main.ringsMng.Init();

            return _main.ringsMng;
        }
    }
    protected void Init()
    {
        MsgHander.Regist((int)G2C_TYPE.MAGIC_RING_INFO, S2C_GetRingsData);
        MsgHander.Regist((int)G2C_TYPE.MAGIC_RING_CHALLENGE_INFO, S2C_GetRingGhostData);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist((int)G2C_TYPE.MAGIC_RING_INFO, S2C_GetRingsData);
        MsgHander.UnRegist((int)G2C_TYPE.MAGIC_RING_CHALLENGE_INFO, S2C_GetRingGhostData);
    }

    protected void S2C_GetRingsData(Pt _pt)
    {
        pt_magic_ring_info_d503 pt = _pt as pt_magic_ring_info_d503;
        if (pt != null)
        {
            curEquId = pt.magicid;
            // Clearing first drops rings absent from the newest packet; a repeated ring_id keeps
            // its last entry.
            ringDic.Clear();
            for (int i = 0; i < pt.magicring_list.Count; i++)
            {
                ringDic[(int)pt.magicring_list[i].ring_id] = pt.magicring_list[i];
            }
            if (OnGetRingsEvent != null)
            {
                OnGetRingsEvent();
            }
        }
    }

    protected void S2C_GetRingGhostData(Pt _pt)
    {
        pt_magic_ring_challenge_d504 pt = _pt as pt_magic_ring_challenge_d504;
        if (pt != null)
        {
            // Ring and soul progress are overwritten together before OnGetGhostData fires; packets
            // of another type are ignored.
            curRingID = pt.magicid;
            curRingLev = pt.magic_lev;
            curRingExp = pt.magic_exp;
            curGhostLev = pt.soul_lev;
            curGhostExp = pt.soul_exp;

            if (OnGetGhostData != null)
            {
                OnGetGhostData();
            }
        }
    }

    
    /// <summary>
    /// Each request wraps an action code, plus the id cast to ulong where one is given, in a
    /// packet; replies arrive through the registered handlers.
    /// </summary>
    public void C2S_GetRingsData()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = (int)C2G.MAGICRING_INFO;
        NetMsgMng.SendMsg(pt);
    }
    public void C2S_ReqEquipRing(int _id)
    {
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = (int)C2G.MAGIC_RING;
        pt.data = (ulong)_id;
        NetMsgMng.SendMsg(pt);
    }
    public void C2S_ReqRingGhostChangle(int _id)
    {
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = (int)C2G.MAGIC_RING_CHALLENGE;
        pt.data = (ulong)_id;
        NetMsgMng.SendMsg(pt);
    }
    public void C2S_ReqUpLvOnce(int _id)
    {
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = (int)C2G.MAGICRING_LEVEL_UP1;
        pt.data = (ulong)_id;
        NetMsgMng.SendMsg(pt);
    }
    public void C2S_ReqUpLvTen(int _id)
    {
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = (int)C2G.MAGICRING_LEVEL_UP2;
        pt.data = (ulong)_id;
        NetMsgMng.SendMsg(pt);
    }
}
