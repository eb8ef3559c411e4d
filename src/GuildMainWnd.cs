/*
 * Runs the guild window as a set of tabbed sub-windows, one per toggle. A toggle click finds the
 * first toggle that is on and casts its index to GuildWndType. It then switches to the matching
 * sub-window and sends the server requests that sub-window needs. Each enable requests base-tab
 * data and resets to the first tab, while each open re-syncs the toggles with whichever sub-window
 * is already active. While events are bound, tip changes refresh the red dots and quitting the
 * guild switches to the guild-creation UI.
 */
using System.Linq;
using UnityEngine;

public class GuildMainWnd : GUIBase
{

    /// <summary>
    /// Toggle indexes are cast straight to these values, so toggles[0] must be the BASE tab and
    /// toggles[5] the MEMBER tab; reordering either the enum or the toggles array changes which
    /// sub-window a tab opens.
    /// </summary>
    public enum GuildWndType
    {
        BASE,
        BUILDING,
        GUILDBOX,
        TASK,
        ANGEL,
        MEMBER
    }

    public GameObject baseTip;
    public GameObject guildBuildRedDot;
    public UIToggle[] toggles;
    public GameObject closeBtn;
    private void Awake()
    {
        base.mutualExclusion = true;
        base.layer = GUIZLayer.NORMALWINDOW;

        // The window opens on the guild info sub-window unless something else is switched to.
        base.initSubGUIType = SubGUIType.GuildInfo;

        //新的UIToggle类型
        if (toggles.Length >= 4)
        {
            for (int i = 0; i < toggles.Length; i++)
            {
                if (toggles[i] != null)
                {
                    // Handlers are attached only when there are at least four toggles;
                    // OpenWndByType ignores the clicked object and reads every toggle's value
                    // instead.
                    UIEventListener.Get(toggles[i].gameObject).onClick += OpenWndByType;
                }
            }
        }

        if (closeBtn != null)
        {
            // Plain assignment replaces any click handler already on the close button.
            UIEventListener.Get(closeBtn).onClick = TryClose;
        }

        if (GameCenter.guildMng.MyGuildInfo == null)
        {
            return;
        }
    }


    protected override void OnClose()
    {
        base.OnClose();
    }
    protected override void OnOpen()
    {
        base.OnOpen();
        SetToggleValue();
        // Angel info is requested only while the cached angel level is 0.
        if (GameCenter.mainPlayerMng.guildMng.GuildAngelLv == 0)
        {
            GameCenter.mainPlayerMng.guildMng.C2S_AskGuildAngelInfo();
        }
    }
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        // Every subscription made when binding is removed when unbinding, so ShowTip and
        // OnQuitGuild stop firing once the window unbinds.
        if (_bind)
        {
            GameCenter.guildMng.OnTipChangeEvent += ShowTip;
            GameCenter.guildMng.OnQuitGuildEvent += OnQuitGuild;
        }
        else
        {
            GameCenter.guildMng.OnTipChangeEvent -= ShowTip;
            GameCenter.guildMng.OnQuitGuildEvent -= OnQuitGuild;
        }
    }
    void OnEnable()
    {
        // Runs on every activation, refreshing base-tab data, the new-member tip and the building
        // list before the first tab is selected.
        GameCenter.guildMng.C2S_NoDataAsk(GuildAction.PUBLICINFO);
        GameCenter.guildMng.C2S_NoDataAsk(GuildAction.NEWMEMBER);
        GameCenter.guildMng.C2S_NoDataAsk(GuildAction.BUILDINGLIST);
        GameCenter.guildMng.C2S_AskSignData();

        SetDefaultChoose();
    }
    void OnDisable()
    {

    }

    //强制退出工会
    private void OnQuitGuild()
    {
        // Leaving the guild replaces this window with the guild-creation window.
        GameCenter.uIMng.SwitchToUI(GUIType.GUILDCREATE, GUIType.NONE);
    }

    /// <summary>
    /// Clears every non-null toggle and then turns on only the first; nothing happens when toggles
    /// is null or its first entry is null.
    /// </summary>
    void SetDefaultChoose()
    {
        if (toggles != null && toggles[0] != null)
        {
            for (int i = 0; i < toggles.Length; i++)
            {
                if (toggles[i] == null)
                {
                    continue;
                }
                toggles[i].Set(false);
            }
            toggles[0].Set(true);
        }
    }
    /// <summary>
    /// The first toggle whose value is true decides the tab, and BASE is used if none is on; for
    /// example, toggles[2] on gives GUILDBOX, which opens the box sub-window and requests box data
    /// and the record list. An index past MEMBER falls to default and does nothing.
    /// </summary>
    void OpenWndByType(GameObject gg)
    {
        GuildWndType wndType = GuildWndType.BASE;
        for (int i = 0; i < toggles.Length; i++)
        {
            if (toggles[i].value == true)
            {
                wndType = (GuildWndType)i;
                break;
            }
        }
        switch (wndType)
        {
            case GuildWndType.BASE:
                SwitchToSubWnd(SubGUIType.GuildInfo);
                GameCenter.guildMng.C2S_NoDataAsk(GuildAction.PUBLICINFO);
                GameCenter.guildMng.C2S_AskSignData();
                break;
            case GuildWndType.BUILDING:
                SwitchToSubWnd(SubGUIType.GuidBuider);
                GameCenter.guildMng.C2S_NoDataAsk(GuildAction.BUILDINGLIST);
                break;
            case GuildWndType.GUILDBOX:

                SwitchToSubWnd(SubGUIType.GuildBox);
                GameCenter.guildMng.C2S_AskBoxData();
                GameCenter.guildMng.C2S_RecordList();
                break;
            case GuildWndType.TASK:
                // The task tab switches sub-window without sending any request.
                SwitchToSubWnd(SubGUIType.GuildActive);
                break;
            case GuildWndType.ANGEL:
                SwitchToSubWnd(SubGUIType.GuildAngel);
                GameCenter.guildMng.C2S_AskGuildAngelInfo();
                break;
            case GuildWndType.MEMBER:
                SwitchToSubWnd(SubGUIType.GuildMember);
                GameCenter.guildMng.C2S_NoDataAsk(GuildAction.NEWMEMBER);
                GameCenter.guildMng.C2S_NoDataAsk(GuildAction.MEMBER);
                break;
            default:
                break;
        }
    }
    //更新小红点状态
    void ShowTip()
    {
        // The base-tab dot shows only when there is a new-member tip and the player is chairman or
        // vice chairman; with no guild info the player counts as not an owner, so the dot is
        // hidden.
        GuildInfo info = GameCenter.guildMng.MyGuildInfo;
        bool isOwner = false;
        if (info != null)
        {
            isOwner = (info.MyPosition == GuildMemPosition.CHAIRMAN || info.MyPosition == GuildMemPosition.VICECHAIRMAN);
        }
        if (baseTip != null)
        {
            baseTip.SetActive(GameCenter.guildMng.NewMemberTip && isOwner);
        }

        //公会建筑小红点
        RefreshGuildBuildRedDot();
    }

    //刷新公会建筑小红点
    void RefreshGuildBuildRedDot()
    {
        // Scans every technology config entry and sets isNeedTip at the first building that the
        // guild level has unlocked, that is below the level cap and whose required exp fits the
        // player's donation. For example, DonateValue 500, needexp 300 and level 3 under a cap of
        // 10 turns the tip on. The early returns leave both red dots exactly as they were.
        FDictionary dic = ConfigMng.Instance.GetTechnologyRefTable();

        bool isNeedTip = false;

        foreach (int _key in dic.Keys)
        {
            TechnologyRef dataRef = dic[_key] as TechnologyRef;

            GuildInfo _myGuildInfo = GameCenter.mainPlayerMng.guildMng.MyGuildInfo;
            if (_myGuildInfo == null)
            {
                return;
            }

            if (dataRef.openLevel > _myGuildInfo.GuildLv)
            {
                continue;
            }

            // With no building data yet, the method returns without touching either red dot.
            if (GameCenter.guildMng.BuilderDic.Count == 0)
            {
                return;
            }
            //建筑等级
            GuildBuildingData data = GameCenter.guildMng.BuilderDic[dataRef.id] as GuildBuildingData;
            //升级经验
            TechnologyStepRef exRefData = data == null ? null : ConfigMng.Instance.GetTechnologyExpRef(dataRef.id, data.buildingLv);
            if (data == null || exRefData == null)
            {
                Debug.LogError("Method----->RefreshRedDot:data or exRefData is null");
                return;
            }
            // The level cap is the val of parameter config entry 1017, read again for each entry.
            ParaConfigRef paraConfigRef = ConfigMng.Instance.GetParaRef(1017);
            if (paraConfigRef == null)
            {
                Debug.LogError("Method----->RefreshGuildBuildRedDot: paraConfigRef is null");
                return;
            }

            //达到当前最高等级
            if (exRefData.level >= paraConfigRef.val)
            {
                continue;
            }

            // 贡献经验
            if (GameCenter.mainPlayerMng.guildMng.DonateValue >= exRefData.needexp)
            {
                isNeedTip = true;
                break;
            }
        }

        if (guildBuildRedDot != null)
        {
            guildBuildRedDot.SetActive(isNeedTip);
        }

        //冲主界面的公会按钮的小红点
        if (isNeedTip)
        {
            // The main-screen Union red point is added or deleted only when its current state
            // differs from isNeedTip.
            if (!GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Union))
            {
                GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Union);
            }
        }
        else
        {
            if (GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Union))
            {
                GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Union);
            }
        }
    }

    /// <summary>
    /// Clears all toggles, then turns on the toggle sharing an index with each active sub-window
    /// and invokes its click handler, which runs OpenWndByType to reload that tab's data; this
    /// relies on subWndArray and toggles being in the same order.
    /// </summary>
    void SetToggleValue()
    {
        for (int i = 0; i < toggles.Length; i++)
        {
            toggles[i].Set(false);
        }
        for (int i = 0; i < subWndArray.Length; i++)
        {
            if (subWndArray[i].gameObject.activeSelf)
            {
                toggles[i].Set(true);
                if (UIEventListener.Get(toggles[i].gameObject).onClick != null)
                {
                    UIEventListener.Get(toggles[i].gameObject).onClick(toggles[i].gameObject);
                }

            }
        }


    }
}
