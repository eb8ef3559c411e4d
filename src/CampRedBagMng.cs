/*
 * Tracks camp red packets: a list of entries, a count, and the result of the last grab, all filled
 * from server packets. Init registers three handlers and immediately requests the list, so every
 * CreateNew call fetches it again. Handlers store the data and then raise Action events. The C2S
 * methods send requests whose answers come back through those handlers. CampRedBagCompare orders
 * entries for display, and HasNewCampRedBag tests whether any entry is available.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;


public class CampRedBagMng
{
    /// <summary>
    /// Replaced in full on each info packet.
    /// </summary>
    public List<CampRedBagInfor> campRedBagList = new List<CampRedBagInfor>();

    /// <summary>
    /// Copied from the info packet's num field.
    /// </summary>
    public int guildRedBagCount;

    public Action OnRedBagCatched;
    public Action OnRedBagHasSended;
    public Action OnHasNewRedBag;
    public Action OnRefreshRedBag;

    /// <summary>
    /// A struct field, so the grab handler writes its members in place and readers get a copy.
    /// </summary>
    public CampRedBagStruct CampRedBagCatchedResult;

    /// <summary>
    /// Resetting an existing instance keeps its list and subscribers, but Init sends a fresh list
    /// request.
    /// </summary>
    public static CampRedBagMng CreateNew()
    {
        if (GameCenter.campRedBagMng == null)
        {
            CampRedBagMng _newGuildRedBagMng = new CampRedBagMng();
            _newGuildRedBagMng.Init();
            return _newGuildRedBagMng;
        }
        else
        {
            GameCenter.campRedBagMng.UnRegist();
            GameCenter.campRedBagMng.Init();
            return GameCenter.campRedBagMng;
        }
    }

    #region message

    protected void Init()
    {
        MsgHander.Regist(0xD259, S2C_GotCampRedBagInfo);
        MsgHander.Regist(0xD25B, S2C_GotNewCampRedBag);
        MsgHander.Regist(0xD25A, S2C_GotRedBagCatchResult);
        C2S_RequestCampRedBagInfo();
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD259, S2C_GotCampRedBagInfo);
        MsgHander.UnRegist(0xD25B, S2C_GotNewCampRedBag);
        MsgHander.UnRegist(0xD25A, S2C_GotRedBagCatchResult);
    }

    protected void S2C_GotCampRedBagInfo(Pt _info)
    {
        pt_pwd_red_info_d259 _data = _info as pt_pwd_red_info_d259;
        // Cleared before the type check, so a packet that fails the cast empties the list without
        // raising OnRefreshRedBag.
        campRedBagList.Clear();
        if (_data != null)
        {
            for (int i = 0; i < _data.reds.Count; i++)
            {
                CampRedBagInfor _campRedBagInfor = new CampRedBagInfor();
                _campRedBagInfor.Set(_data.reds[i]);
                campRedBagList.Add(_campRedBagInfor);
            }
            guildRedBagCount = (int)_data.num;
            if (OnRefreshRedBag != null)
            {
                OnRefreshRedBag();
            }
        }
    }

    protected void S2C_GotNewCampRedBag(Pt _info)
    {
        pt_give_red_tips_d25b _data = _info as pt_give_red_tips_d25b;
        if (_data != null)
        {
            if (OnHasNewRedBag != null)
            {
                OnHasNewRedBag();
            }
        }
    }

    protected void S2C_GotRedBagCatchResult(Pt _info)
    {
        pt_rev_red_response_d25a _data = _info as pt_rev_red_response_d25a;
        if (_data != null)
        {
            // The fields are written before the events, so OnRedBagCatched listeners read this
            // grab's values; the result UI opens last.
            CampRedBagCatchedResult.RedBagID = (int)_data.id;
            CampRedBagCatchedResult.Diamond = (int)_data.diamond;
            CampRedBagCatchedResult.Remainder = (int)_data.red_num;
            CampRedBagCatchedResult.MaxNumber = (int)_data.red_max_num;

            if (OnRedBagCatched != null)
            {
                OnRedBagCatched();
            }

            if (OnRefreshRedBag != null)
            {
                OnRefreshRedBag();
            }
            GameCenter.uIMng.SwitchToUI(GUIType.CAMPREDBAGCATCHEDRESULT, GUIType.CAMPREDBAG);
        }
        else
        {
            Debug.LogError("pt is null");
        }
    }

    public struct CampRedBagStruct
    {
        public int RedBagID;
        public int Diamond;
        public int Remainder;
        public int MaxNumber;
    }

    #endregion

    #region send pt
    public void C2S_RequestCampRedBagInfo()
    {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 77});
    }

    public void C2S_RequestSendCampRedBag(string _passWord, int _diamondAmount, int _Quantity)
    {
        // The diamond amount and quantity are cast to uint, so callers must pass non-negative
        // values or they wrap to very large numbers.
        NetMsgMng.SendMsg(new pt_give_pwd_red_d258() { pwd_context = _passWord, diamond = (uint)_diamondAmount, red_num = (uint)_Quantity });
    }

    public void C2S_RequestCatchCampRedBag(ulong _redID)
    {
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 78, data = _redID });
    }
    #endregion

    public bool isRedBagToTheLimit()
    {
        return false;
    }

    public bool HasNewCampRedBag(List<CampRedBagInfor> _redBagList)
    {
        if (_redBagList == null || _redBagList.Count == 0)
        {
            return false;
        }
        // True when at least one entry is Available; null or empty input gives false.
        var hasAvailable = _redBagList.FindAll(item => item.Available);
        return hasAvailable.Count != 0 ? true : false;
    }
    /// <summary>
    /// Treats timeStamp as whole seconds since the Unix epoch taken in local time. Appending seven
    /// zeros multiplies the value by 10^7, which turns seconds into 100-nanosecond ticks; for
    /// example, "60" becomes 600000000 ticks, one minute after the epoch. Non-numeric input makes
    /// long.Parse throw.
    /// </summary>
    public static DateTime GetTime(string timeStamp)
    {
        DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));//当地时区
        long lTime = long.Parse(timeStamp + "0000000");
        TimeSpan toNow = new TimeSpan(lTime);
        return dtStart.Add(toNow);
    }
}

/// <summary>
/// Sorts available entries first, then grabbed ones, then out-of-grab ones, and finally by SendTime
/// with larger values first. Each key compares right to left, which puts true before false. A null
/// argument on either side counts as equal.
/// </summary>
public class CampRedBagCompare : IComparer<CampRedBagInfor>
{
    private static CampRedBagCompare instance;

    /// <summary>
    /// Created on first access and reused afterwards.
    /// </summary>
    public static CampRedBagCompare Instance { get { if (instance == null) instance = new CampRedBagCompare(); return instance; } }

    public int Compare(CampRedBagInfor _left, CampRedBagInfor _right)
    {
        if (_left == null || _right == null)
        {
            return 0;
        }
        int result = _right.Available.CompareTo(_left.Available);
        if (result != 0)
        {
            return result;
        }
        result = _right.Catched.CompareTo(_left.Catched);
        if (result != 0)
        {
            return result;
        }
        result = _right.OutOfCatch.CompareTo(_left.OutOfCatch);
        if (result != 0)
        {
            return result;
        }

        result = _right.SendTime.CompareTo(_left.SendTime);
        if (result != 0)
        {
            return result;
        }
        return result;
    }
}
