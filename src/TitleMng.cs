/*
 * Tracks the player's titles in a dictionary keyed by title ID, seeded from config and then
 * overwritten by server messages for the title list, worn title, unlocks and expiries. It also
 * holds the currently worn title: setting it pushes the ID to the main player info, and the
 * worn-title handler also updates the player's head text. Listeners are told through UpdateTitle
 * and RefreshState. Instances come from CreateNew, which runs Init so the config entries are built
 * before the message handlers are registered.
 */
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;
using System;

public class TitleMng {
    public enum TitleType {
        TYPE1 = 1,
        TYPE2 = 2,
        TYPE3 = 3,
        TYPE4 = 4,
    }
    private TitleInfo curUseTitle; //当前使用的称号
    public TitleInfo CurExpireInfo; //当前过期的称号
    public Action<TitleInfo> UpdateTitle;
    public Action RefreshState;
    private Dictionary<int, TitleInfo> titleDictionary = new Dictionary<int, TitleInfo>();

    /// <summary>
    /// A null argument yields a fresh initialised instance. Otherwise the existing one unregisters
    /// its handlers before Init registers them again, so none are registered twice, and its
    /// dictionary is rebuilt. The ref argument is never assigned, so the caller must keep the
    /// returned value.
    /// </summary>
    public static TitleMng CreateNew(ref TitleMng _titleMng) {
        if (_titleMng == null) {
            TitleMng mng = new TitleMng();
            mng.Init();
            return mng;
        }
        _titleMng.UnRegist();
        _titleMng.Init();
        return _titleMng;
    }

    protected virtual void Init() {
        GetAllTitle();
        MsgHander.Regist(57611, S2C_GetTitleList);
        MsgHander.Regist(57612, S2C_GetUseTitle);
        MsgHander.Regist(57610, S2C_UnlockTitle);
        MsgHander.Regist(54789, S2C_LimitTitleTimeOver);
    }

    protected virtual void UnRegist() {
        MsgHander.UnRegist(57611, S2C_GetTitleList);
        MsgHander.UnRegist(57612, S2C_GetUseTitle);
        MsgHander.UnRegist(57610, S2C_UnlockTitle);
        MsgHander.UnRegist(54789, S2C_LimitTitleTimeOver);
    }

    #region 外部接口
    public Dictionary<int, TitleInfo> TitleDictionary
    {
        get
        {
            return titleDictionary;
        }
    }

    /// <summary>
    /// The setter only acts when the reference changes, so assigning the same instance does
    /// nothing. Clearing the title sends ID 0 to the main player info.
    /// </summary>
    public TitleInfo CurUseTitle
    {
        get
        {
            return curUseTitle;
        }
        set
        {
            if (curUseTitle != value)
            {
                curUseTitle = value;
                if (curUseTitle != null)
                {
                    GameCenter.mainPlayerMng.MainPlayerInfo.UpdateTitle(curUseTitle.ID);
                }
                else
                {
                    GameCenter.mainPlayerMng.MainPlayerInfo.UpdateTitle(0);
                }
            }
        }
    }
    #endregion

    #region 初始化
    /// <summary>
    /// Server entries replace config entries with the same ID, but only titles whose IsShowTitle is
    /// true are stored. A used ID of 0, or one not in the dictionary (for example 7 when 7 was
    /// hidden), leaves no worn title. This handler does not call ChangeTitle.
    /// </summary>
    private void S2C_GetTitleList(Pt _pt) {
        pt_ret_titles_e10b mPt = _pt as pt_ret_titles_e10b;
        if (mPt != null) {
            List<title_obj> tempList = mPt.titles;
            for (int i = 0; i < tempList.Count; i++) {
                TitleInfo info = new TitleInfo(tempList[i]);
                if (info != null && info.IsShowTitle) {
                    titleDictionary[info.ID] = info;
                }
            }
            if (mPt.used == 0) {
                CurUseTitle = null;
            } else
            {
                CurUseTitle = titleDictionary.ContainsKey((int)mPt.used) ? titleDictionary[(int)mPt.used] : null;
            }
            if (UpdateTitle != null) {
                UpdateTitle(CurUseTitle);
            }
        }
    }

    private void S2C_GetUseTitle(Pt _pt) {
        pt_use_someone_title_e10c mPt = _pt as pt_use_someone_title_e10c;
        if (mPt != null) {
            if (mPt.title == 0) {
                CurUseTitle = null;
            } else {
                CurUseTitle = titleDictionary.ContainsKey((int)mPt.title) ? titleDictionary[(int)mPt.title] : null;
            }
            ChangeTitle(CurUseTitle);
            if (UpdateTitle != null) {
                UpdateTitle(CurUseTitle);
            }
            if (RefreshState != null)
            {
                RefreshState();
            }
        }
    }

    /// <summary>
    /// Does nothing without a current player. A null title clears the head text and uses a height
    /// of 0.45.
    /// </summary>
    protected void ChangeTitle(TitleInfo _info) {
        if (_info != null && GameCenter.curMainPlayer != null) {
            GameCenter.curMainPlayer.headTextCtrl.SetTitle(_info.Name, _info.TitleHeight);
        } else if (GameCenter.curMainPlayer != null) {
            GameCenter.curMainPlayer.headTextCtrl.SetTitle(string.Empty, 0.45f);
        }
    }

    //称号获得
    private void S2C_UnlockTitle(Pt _pt) {
        // The unlock stores a title built from its ID and end time only if it is shown. The client
        // message 145 is still posted with the title's config name either way.
        pt_acquire_new_title_e10a mPt = _pt as pt_acquire_new_title_e10a;
        if (mPt != null) {
            TitleInfo info = new TitleInfo((int)mPt.title, (int)mPt.end_time, true);
            if (info != null && info.IsShowTitle) {
                titleDictionary[(int)mPt.title] = info;
            }
            GameCenter.messageMng.AddClientMsg(145, info.TitleRef.name);
            if (UpdateTitle != null) {
                UpdateTitle(CurUseTitle);
            }
        }
    }

    /// <summary>
    /// The expired title is rebuilt with end time 0 and a false flag and kept in CurExpireInfo for
    /// the expiry UI. That UI is opened unless it is already open. CurUseTitle is left unchanged.
    /// </summary>
    private void S2C_LimitTitleTimeOver(Pt _pt)
    {
        pt_del_title_d605 mPt = _pt as pt_del_title_d605;
        if (mPt != null)
        {
            CurExpireInfo = new TitleInfo((int)(mPt.type), 0, false);
            if (CurExpireInfo != null && CurExpireInfo.IsShowTitle)
            {
                titleDictionary[(int)mPt.type] = CurExpireInfo;
            }
            if (GameCenter.uIMng.CurOpenType != GUIType.TITLEEXPIRE)
            {
                GameCenter.uIMng.SwitchToUI(GUIType.TITLEEXPIRE, GUIType.NONE);
            }
            if (UpdateTitle != null)
            {
                UpdateTitle(CurUseTitle);
            }
        }
    }
    #endregion

    #region 外部接口
    //请求所有称号列表
    public void C2S_AskTitle() {
        NetMsgMng.SendMsg(new pt_action_d002() { action = 8002 });
    }

    //请求使用称号
    public void C2S_UseTitle(int _titleID) {
        // The title ID is widened to ulong in the data field. CurUseTitle is not changed here,
        // only in the message handlers.
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 8001, data = (ulong)_titleID });
    }
    #endregion

    #region 自定义接口
    //构建称号字典
    private void GetAllTitle() {
        // Clearing first lets a re-init through CreateNew drop entries left from earlier server
        // messages.
        titleDictionary.Clear();
        List<TitlesRef> tempList = ConfigMng.Instance.TitlesList();
        for (int i = 0; i < tempList.Count; i++)
        {
            TitleInfo info = new TitleInfo(tempList[i].id);
            SetTitleDictionary(info);
        }
    }

    //根据类型查找称号
    public List<TitleInfo> GetTitleInfoListByType(TitleType _type)
    {
        // Scans every stored title, so results follow dictionary enumeration order and include
        // only titles that passed the IsShowTitle filter.
        List<TitleInfo> lt = new List<TitleInfo>();
        foreach (KeyValuePair<int, TitleInfo> kv in titleDictionary)
        {
            if (kv.Value.TitleRef.type == (int)_type)
            {
                lt.Add(kv.Value);
            }
        }
        return lt;
    }

    //根据类型查找类型名
    public string GetTitleTypeName(TitleType _type)
    {
        // The type name comes from the first matching title, and an empty string is returned when
        // no stored title has that type.
        List<TitleInfo> lt = GetTitleInfoListByType(_type);
        if (lt.Count>0)
        {
            return lt[0].TitleRef.typeName;
        }
        return string.Empty;
    }

    //加入字典
    private void SetTitleDictionary(TitleInfo _info) {
        // Null or hidden titles are skipped, and an existing entry with the same ID is
        // overwritten.
        if (_info != null && _info.IsShowTitle) {
            titleDictionary[_info.ID] = _info;
        }
    }
    #endregion
}
