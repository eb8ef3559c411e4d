/*
 * Hosts the camp window's tabs (angel level, angel loader and honour store) and keeps two red-dot
 * markers current. Opening asks for angel loader data and recomputes both markers. While events
 * are bound, jurisdiction, loader, pray and red-point events update the markers. The camp tab
 * marker combines three cached flags: each refresh path sets its own flag, then RefToggleRed
 * recomputes the shared result.
 */
using System;
using UnityEngine;

public class BigAngelWnd : GUIBase
{
    public UIToggle[] toggleBtn;
    public GameObject close;
    public NomalMallWnd normalWnd;

    /// <summary>
    /// These flags persist between events, so a refresh that finds null info keeps the previous
    /// values.
    /// </summary>
    bool praying = false;
    bool haveDeputys = false;
    bool jurisdiction = false;
    public GameObject angelToggleRed;
    public GameObject campToggleRed;
    void Awake()
    {
        mutualExclusion = true;
        if (close != null)
        {
            UIEventListener.Get(close).onClick += TryClose;
        }

        for (int i = 0; i < toggleBtn.Length; i++)
        {
            if (toggleBtn[i] != null)
            {

                UIEventListener.Get(toggleBtn[i].gameObject).onClick += SwitchTag;
            }
        }
        // The initial sub window is the angel level page, which matches SetDefaultChoose selecting
        // toggle 0.
        initSubGUIType = SubGUIType.AngelLv;

    }
    protected override void OnOpen()
    {
        base.OnOpen();
        GameCenter.angelMng.C2S_AskAngelLoader();
        RefreshJurisdInfo();
        RefreshAngelRed();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.angelMng.OnJurisdEvent += RefreshJurisdInfo;
            GameCenter.angelMng.OnJurisdRefreshEvent += RefreshJurisdInfo;
            GameCenter.angelMng.OnAngelLoaderEvent += RefToggleRed;
            GameCenter.angelMng.OnPrayResult += RefToggleRed;
            GameCenter.mainPlayerMng.UpdateRedPointFun += RefreshAngelRed;
            
        }
        else
        {
            GameCenter.angelMng.OnJurisdEvent -= RefreshJurisdInfo;
            GameCenter.angelMng.OnJurisdRefreshEvent -= RefreshJurisdInfo;
            GameCenter.angelMng.OnAngelLoaderEvent -= RefToggleRed;
            GameCenter.angelMng.OnPrayResult -= RefToggleRed;
            GameCenter.mainPlayerMng.UpdateRedPointFun -= RefreshAngelRed;
        }
    }
    void OnEnable()
    {
        // Runs on every enable, so the window reopens on the first tab.
        SetDefaultChoose();

    }
    void SetDefaultChoose()
    {
        // Clears every toggle, then sets toggle 0. A null first toggle skips the reset entirely.
        if (toggleBtn != null && toggleBtn[0] != null)
        {
            for (int i = 0; i < toggleBtn.Length; i++)
            {
                if (toggleBtn[i] == null)
                {
                    continue;
                }
                toggleBtn[i].Set(false);
            }
            toggleBtn[0].Set(true);
        }
    }

    /// <summary>
    /// Checks toggle values in order and acts on the first one that is on. Each branch also sends
    /// the requests that fill its page.
    /// </summary>
    void SwitchTag(GameObject gg)
    {
        if (toggleBtn[0].value)
        {

            SwitchToSubWnd(SubGUIType.AngelLv);
            GameCenter.angelMng.C2S_AskAngelLv();
        }
        else if (toggleBtn[1].value)
        {
            SwitchToSubWnd(SubGUIType.AngelLoder);
			GameCenter.mainPlayerMng.campRedBagMng.C2S_RequestCampRedBagInfo();
            GameCenter.angelMng.C2S_AskAngelLoader();
        }
        else if(toggleBtn != null && toggleBtn.Length > 2 && toggleBtn[2] != null && toggleBtn[2].value)
        {
            // The mall type is set before switching, so the store page opens on the honour mall.
            normalWnd.UpdataMallType(MallType.HORNORMALL);
            SwitchToSubWnd(SubGUIType.CAMPSTORE);
        }
    }
    void RefToggleRed()
    {
        AngelLoaderInfo info = GameCenter.angelMng.CurAngelLoaderInfo;
        if (info != null)
        {
            // A pray is pending only when Porf is nonzero and Time is set. The deputy flag is
            // raised only for a leader with fewer than two deputies.
            praying = info.Porf != 0 ? info.Time : false;
            haveDeputys = info.Deputys.Count < 2 && GameCenter.curMainPlayer.actorInfo.CampLeaderID == CampLeaderTag.CAMP_OFFICE_LEADER;
        }
        if (campToggleRed != null)
        {
            campToggleRed.SetActive(praying || haveDeputys || jurisdiction);
        }
    }
    /// <summary>
    /// Sets the jurisdiction flag when a reward can be claimed and the player holds a non-default
    /// office.
    /// </summary>
    void RefreshJurisdInfo()
    {
        if (GameCenter.angelMng.CurJurisInfo != null)
        {
            jurisdiction = GameCenter.angelMng.CurJurisInfo.cangetreward && GameCenter.curMainPlayer.actorInfo.CampLeaderID != CampLeaderTag.CAMP_OFFICE_DEFAULT;
        }
        RefToggleRed();
    }
    /// <summary>
    /// Overload for int-carrying events; the action value is not used.
    /// </summary>
    void RefreshJurisdInfo(int action)
    {
        if (GameCenter.angelMng.CurJurisInfo != null)
        {
            jurisdiction = GameCenter.angelMng.CurJurisInfo.cangetreward && GameCenter.curMainPlayer.actorInfo.CampLeaderID != CampLeaderTag.CAMP_OFFICE_DEFAULT;
        }
        RefToggleRed();
    }
    void RefreshAngelRed()
    {
        if (angelToggleRed != null)
        {
            angelToggleRed.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Camp));
        }
    }
}
