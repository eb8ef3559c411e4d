/*
 * The guild member list sub-window: it lists guild members, lets officers switch automatic
 * approval on or off, and offers leave or disband. OnEnable caches the guild info, records the
 * toggle's current value and subscribes to the guild manager's member-update and new-member
 * events. Each member-update event rebuilds a sorted member list and maps it onto a pool of
 * reusable row items. Clicking a row highlights it and opens a member menu. OnDisable removes the
 * subscriptions and leave/disband handlers that OnEnable added.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class gonghuichengyuana : SubWnd {

    public GameObject mingdan;
    public  GameObject qitajuntuan;
    public  GameObject newchengyuan;
    public  GameObject tuichu;
    public  GameObject jiesan;

    public  UIToggle zidong;
    public UIGrid guildMemberGrid;
    public UIGrid guildApplyGrid;
    public GuildMemberItem chengyuanItem;
    public GameObject newMemberPanel;
    public GameObject redDot;

    /// <summary>
    /// The one row currently highlighted; ClickMmember turns the previous one off before
    /// highlighting the new one.
    /// </summary>
    [HideInInspector]
    public GuildMemberItem currentSeletedGuildItem;

    /// <summary>
    /// Cleared and refilled on every RefreshMember, so it only holds the members from the latest
    /// update.
    /// </summary>
    List<GuildMemberData> wholeList = new List<GuildMemberData>();
    /// <summary>
    /// Keyed by row index, not member ID, so keys always run 0..n-1 and row i is reused for
    /// whichever member sorts into position i.
    /// </summary>
    Dictionary<int, GuildMemberItem> allItems = new Dictionary<int, GuildMemberItem>();

    private GuildInfo myInfo;
    /// <summary>
    /// The toggle value seen when the window was enabled; AutoApply puts the toggle back to this
    /// when the player lacks permission.
    /// </summary>
    private bool initAutoAppliyValue;

    void Awake()
    {
        // Added once in Awake rather than in OnEnable, so re-enabling the window does not attach
        // the handler a second time.
        UIEventListener.Get(zidong.gameObject).onClick += AutoApply;
    }


    void OnEnable()
    {
        myInfo = GameCenter.guildMng.MyGuildInfo;
        initAutoAppliyValue = zidong.value;
        GameCenter.guildMng.OnUpdateMemberEvent += RefreshMember;
        GameCenter.guildMng.OnGetNewMemberEvent += NewMemberRefresh;

        // Assigned with = rather than +=, so each OnEnable replaces the handler instead of
        // stacking another one; tuichu and jiesan use += and are removed again in OnDisable.
        UIEventListener.Get(mingdan).onClick = (x) =>
        {
            newMemberPanel.SetActive(true);
        };

        UIEventListener.Get(qitajuntuan).onClick = (x) =>
        {
            GameCenter.uIMng.SwitchToUI(GUIType.GUILDCREATE, GUIType.NONE);
        };

        UIEventListener.Get(tuichu).onClick += OutGuild;
        UIEventListener.Get(jiesan).onClick += OutGuild;

    }
    void OnDisable()
    {
        GameCenter.guildMng.OnUpdateMemberEvent -= RefreshMember;
        GameCenter.guildMng.OnGetNewMemberEvent -= NewMemberRefresh;
        UIEventListener.Get(tuichu).onClick -= OutGuild;
        UIEventListener.Get(jiesan).onClick -= OutGuild;
    }

    protected void AutoApply(GameObject _go)
    {
        // Permission is refused when the guild's approval authority flag is 0 or the player is a
        // plain MEMBER; message 69 is shown and the toggle is reverted, so no request is sent.
        if (GameCenter.guildMng.MyGuildInfo.Authority.approval == 0 || GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.MEMBER)
        {
            GameCenter.messageMng.AddClientMsg(69);
            zidong.value = initAutoAppliyValue;
            return;
        }
        // The toggle's new value picks the request: on sends GUILDAPPLY with 1, off sends it with
        // 0.
        if (zidong.value)
        {
            SelectApproval(_go);
        }
        else
        {
            CancleApproval(_go);
        }
    }

    void RefreshMember()
    {

        wholeList.Clear();


        myInfo = GameCenter.guildMng.MyGuildInfo;

        // The toggle mirrors the server's GuildState, so it is reset to server data on every
        // member update.
        if (myInfo.GuildState)
        {
            zidong.value = true;
        }
        else
        {
            zidong.value = false;
        }

        // Only CHAIRMAN or VICECHAIRMAN see the auto-approval toggle and the mingdan button; every
        // other position has both hidden.
        bool bt = GameCenter.mainPlayerMng.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.CHAIRMAN || GameCenter.mainPlayerMng.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.VICECHAIRMAN;

        if (zidong != null)
        {
            zidong.gameObject.SetActive(bt);
        }

        if (mingdan != null)
        {
            mingdan.SetActive(bt);
        }

        // With no members the method returns here, leaving the previous rows and the leave/disband
        // buttons as they were.
        if (GameCenter.guildMng.GuildMemberDic.Count == 0)
        {
            return;
        }

        foreach (var temp in GameCenter.guildMng.GuildMemberDic.Keys)
        {
            var tempdata = GameCenter.guildMng.GuildMemberDic[temp] as GuildMemberData;
            wholeList.Add(tempdata);
            // Sorting after each add gives the same final order as one sort after the loop,
            // because the last sort covers the whole list.
            wholeList.Sort(GuildMemberCompare.Instance);
           
        }

        // Works as a full sweep because allItems keys are 0..Count-1; every pooled row is hidden
        // and unhighlighted before the current members are shown again.
        for (int i = 0; i < allItems.Count; i++)
        {
            if (allItems[i] != null)
            {
                allItems[i].gameObject.SetActive(false);
                allItems[i].SetGuildMemberSelectState(false);
            }

        }

        // Row i reuses pooled item i when it exists, else a new one is instantiated under the
        // grid; pooled items beyond wholeList.Count stay hidden.
        for (int i = 0; i < wholeList.Count; i++)
        {
            if (allItems.ContainsKey(i) == false)
            {
                GuildMemberItem temp = Instantiate(chengyuanItem) as GuildMemberItem;
                temp.transform.SetParent(guildMemberGrid.transform, false);
                // The item is handed itself and ClickMmember, so a click reports both the member
                // data and the row to highlight.
                temp.SetDate(wholeList[i], temp, ClickMmember);
                allItems[i] = temp;

            }
            else
            {
                allItems[i].SetDate(wholeList[i], allItems[i], ClickMmember);
            }

            allItems[i].gameObject.SetActive(true);

        }

        // Repositioning comes after the rows are activated, so the grid lays out only the visible
        // rows.
        if (guildMemberGrid != null)
        {
            guildMemberGrid.Reposition();
        }

        if (myInfo != null)
        {
            // A chairman sees only jiesan and everyone else only tuichu; both buttons run
            // OutGuild.
            tuichu.gameObject.SetActive(myInfo.MyPosition != GuildMemPosition.CHAIRMAN);
            jiesan.gameObject.SetActive(myInfo.MyPosition == GuildMemPosition.CHAIRMAN);
            
        }
    }

    void OutGuild(GameObject go)
    {
        // The chairman gets confirmation message 93 and others get 92, but after confirmation both
        // send the same OUTGUILD request with 0.
        if (GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.CHAIRMAN)
        {
            GameCenter.messageMng.AddClientMsg(93, (a) =>
            {
                GameCenter.guildMng.C2S_OneDataAsk(GuildAction.OUTGUILD, 0);
            });
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(92, (a) =>
            {
                GameCenter.guildMng.C2S_OneDataAsk(GuildAction.OUTGUILD, 0);
            });
        }
    }

    /// <summary>
    /// 自动审批被点击的回调
    /// </summary>
    /// <param name="_obj"></param>
    void SelectApproval(GameObject _obj)
    {
        GameCenter.guildMng.C2S_OneDataAsk(GuildAction.GUILDAPPLY, 1);
    }

    /// <summary>
    /// 自动审批被点击的回调
    /// </summary>
    /// <param name="_obj"></param>
    void CancleApproval(GameObject _obj)
    {
        GameCenter.guildMng.C2S_OneDataAsk(GuildAction.GUILDAPPLY, 0);
    }

    void ClickMmember(GuildMemberData _data, GuildMemberItem _item)
    {
        // Clicking your own row does nothing: no highlight and no menu.
        if ( _data.memberID == GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID)
        {
            return;
        }

        // Clears the old highlight before marking the new row, so at most one row is highlighted
        // at a time.
        if (currentSeletedGuildItem != null)
        {
            currentSeletedGuildItem.SetGuildMemberSelectState(false);
            currentSeletedGuildItem = _item;
            _item.SetGuildMemberSelectState(true);
        }
        else
        {
            currentSeletedGuildItem = _item;
            _item.SetGuildMemberSelectState(true);
        }

        // Passes this window along with the member data so the menu can refer back to it.
        CheckMenuWnd.OpenMenuByGuildWnd(_data, this);
    }

    void OpenNewMemberWnd(GameObject go)
    {
        if (GameCenter.guildMng.MyGuildInfo.Authority.approval == 0)
        {
            GameCenter.messageMng.AddClientMsg(69);
            return;
        }

        if (GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.MEMBER)
        {
            GameCenter.messageMng.AddClientMsg(69);
            return;
        }

        GameCenter.guildMng.C2S_NoDataAsk(GuildAction.NEWMEMBER);

        newMemberPanel.SetActive(true);
    }

    void NewMemberRefresh()
    {
        RefreshRedDot();
    }

    void RefreshRedDot()
    {
        // Reads the cached myInfo; the red dot shows whenever the new-member list has at least one
        // entry.
        redDot.SetActive(myInfo.NewMemberList.Count > 0);
    }

    /// <summary>
    /// Orders members online first, then by ascending memberPosition; for example, an online member
    /// sorts before an offline one whatever their positions.
    /// </summary>
    public class GuildMemberCompare : IComparer<GuildMemberData>
    {
        private static GuildMemberCompare instance;
        /// <summary>
        /// Created on first use and shared by every sort.
        /// </summary>
        public static GuildMemberCompare Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GuildMemberCompare();
                }
                return instance;
            }
        }

        public int Compare(GuildMemberData _x, GuildMemberData _y)
        {
            int value;

            if (_x != null && _y != null)
            {
                //在线在前
                value = _y.isOnline.CompareTo(_x.isOnline);
                if (value != 0)
                {
                    return value;
                }
                //职位高的在前面
				value = _x.memberPosition.CompareTo(_y.memberPosition);
                if (value != 0)
                {
                    return value;
                }

                // Members tied on both keys compare equal; List.Sort is not stable, so their
                // relative order may change between refreshes.
                return 0;
            }
            // A null member is logged and treated as equal instead of throwing.
            Debug.LogError("比较数据为空，比较失败");
            return 0;
        }
    }
}
