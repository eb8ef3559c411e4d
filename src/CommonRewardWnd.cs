/*
 * Runs the tabbed reward hub. Each tab toggle stores its reward type in
 * GameCenter.commonRewardMng.RewardSystemTypeToggle and asks the UI manager to switch to that
 * tab's own window. On open, the stored type decides which toggle starts checked, and every
 * red-dot badge is refreshed. While events are bound, the badges follow the hero, daily-sign and
 * reward managers. Awake also asks for festival supply data once, when the window is created.
 */
using UnityEngine;

/// <summary>
/// 公共奖励面板
/// </summary>
public class CommonRewardWnd : GUIBase
{
    public GameObject closeBtn;
    public UIToggle toggleSign;
    public UIToggle toggleSeven;
    public UIToggle toggleLevel;
    public UIToggle toggleOnline;
    public UIToggle toggleGs;
    public UIToggle toggleHero;
    public UIToggle togglePhone;

    public GameObject signRedPoint;
    public GameObject sevenRedPoint;
    public GameObject levleRedPoint;
    public GameObject onlineRedPOint;
    public GameObject gsRedPoint;
    public GameObject heroRedPoint;
    /// <summary>
    /// Copied from the manager's stored type on open and reset to None on close. It stops a click
    /// on the tab already shown from switching again.
    /// </summary>
    protected RewardSystemType curSelectToggle = RewardSystemType.Sign;

    public UIButton tkBtn;
    public GameObject tkGo;

    void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;

        if (toggleSeven != null)
        {
            // All seven toggles share one handler, which works out the chosen tab from toggle
            // values rather than from the clicked object.
            UIEventListener.Get(toggleSeven.gameObject).onClick = OnCheckChange;
        }
        if (toggleLevel != null)
        {
            UIEventListener.Get(toggleLevel.gameObject).onClick = OnCheckChange;
        }
        if (toggleOnline != null)
        {
            UIEventListener.Get(toggleOnline.gameObject).onClick = OnCheckChange;
        }
        if (toggleSign != null)
        {
            UIEventListener.Get(toggleSign.gameObject).onClick = OnCheckChange;
        }
        if (toggleGs != null)
        {
            UIEventListener.Get(toggleGs.gameObject).onClick = OnCheckChange;
        }
        if (toggleHero != null)
        {
            UIEventListener.Get(toggleHero.gameObject).onClick = OnCheckChange;
        }
        if (togglePhone != null)
        {
            UIEventListener.Get(togglePhone.gameObject).onClick = OnCheckChange;
        }

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = OncloseWnd;
        }
        if (tkBtn != null)
        {
            UIEventListener.Get(tkBtn.gameObject).onClick = OnClickTk;
        }

        //获取划算补给信息
        GameCenter.rechargeRewardMng.C2S_RequestFestivalData();
    }

    void SetToggle()
    {
        curSelectToggle = GameCenter.commonRewardMng.RewardSystemTypeToggle;
        // Only sets the toggle's value and does not switch windows. Switching happens on click
        // through SetCheckChange.
        switch(curSelectToggle)
        {
            case RewardSystemType.SevenDaysReward:
                if (toggleSeven != null)
                {
                    toggleSeven.GetComponent<UIToggle>().value = true;
                }
            break;
            case RewardSystemType.PlayerLevelReward:
                if (toggleLevel != null)
                {
                    toggleLevel.GetComponent<UIToggle>().value = true;
                }
                break;
            case RewardSystemType.OnlineReward:
                if (toggleOnline != null)
                {
                    toggleOnline.GetComponent<UIToggle>().value = true;
                    
                }
                break;
            case RewardSystemType.Sign:
                if (toggleSign != null)
                {
                    toggleSign.GetComponent<UIToggle>().value = true;
                }
                break;
            case RewardSystemType.Gs:
                if (toggleGs != null)
                {
                    toggleGs.GetComponent<UIToggle>().value = true;
                }
                break;
            case RewardSystemType.HeroAwake:
                toggleHero.GetComponent<UIToggle>().value = true;
                break;
            case RewardSystemType.PHONEGIFT:
                togglePhone.GetComponent<UIToggle>().value = true;
                break;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // The toggle is set before the badges are refreshed, so the window opens on the stored tab
        // with current badges.
        SetToggle();
        RefreshRedPoint();
    }

    protected override void OnClose()
    {
        base.OnClose();
        curSelectToggle = RewardSystemType.None;
    }

    /// <summary>
    /// Event handlers are added when _bind is true and removed otherwise. The handlers that take an
    /// info parameter exist so their signatures match these events.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.commonHeroEquipMng.HeroEquipGsRedPiontEvent += RefreshHeroAndGSRedPoint;
            GameCenter.newDailySignMng.OnGetDailySignData += RefreshSignRedPoint;

            GameCenter.commonRewardMng.GetSevenDaysSuccessEvent += RefreshSevenRedPoint;
            GameCenter.commonRewardMng.GetOnlineSuccessEvent += RefreshOnlineRedPoint;
            GameCenter.commonRewardMng.GetOnlineDataEvent += RefreshOnlineRedPoint;

            GameCenter.commonRewardMng.GetPlayerLevelEvent += RefreshPlayerLevRedPoint;
            GameCenter.commonRewardMng.GetPlayerLevelSuccessEvent += RefreshPlayerLevRedPoint;

        }
        else
        {
            GameCenter.commonHeroEquipMng.HeroEquipGsRedPiontEvent -= RefreshHeroAndGSRedPoint;
            GameCenter.newDailySignMng.OnGetDailySignData -= RefreshSignRedPoint;
            GameCenter.commonRewardMng.GetSevenDaysSuccessEvent -= RefreshSevenRedPoint;
            GameCenter.commonRewardMng.GetOnlineSuccessEvent -= RefreshOnlineRedPoint;
            GameCenter.commonRewardMng.GetOnlineDataEvent -= RefreshOnlineRedPoint;

            GameCenter.commonRewardMng.GetPlayerLevelEvent -= RefreshPlayerLevRedPoint;
            GameCenter.commonRewardMng.GetPlayerLevelSuccessEvent -= RefreshPlayerLevRedPoint;
        }
    }

    void OnCheckChange(GameObject _go)
    {
        SetCheckChange();
    }
    
    /// <summary>
    /// Checks the toggles in a fixed order: seven days, level, online, sign, Gs, hero, phone. A
    /// checked toggle that is already current ends the check, while any other checked toggle
    /// records its type and switches. For example, with Sign current and Seven checked,
    /// SEVENDAYSREWARD is opened.
    /// </summary>
    void SetCheckChange()
    {
        if (toggleSeven != null && toggleSeven.value)
        {
            if (curSelectToggle == RewardSystemType.SevenDaysReward)
            {
                return;
            }
            GameCenter.commonRewardMng.RewardSystemTypeToggle = RewardSystemType.SevenDaysReward;
            GameCenter.uIMng.SwitchToUI(GUIType.SEVENDAYSREWARD, GUIType.NONE);
        }
        if (toggleLevel != null && toggleLevel.value)
        {
            if (curSelectToggle == RewardSystemType.PlayerLevelReward)
            {
                return;
            }
            GameCenter.commonRewardMng.RewardSystemTypeToggle = RewardSystemType.PlayerLevelReward;
            GameCenter.uIMng.SwitchToUI(GUIType.PLAYERLEVELREWARD, GUIType.NONE);
        }
        if (toggleOnline != null && toggleOnline.value)
        {
            if (curSelectToggle == RewardSystemType.OnlineReward)
            {
                return;
            }
            GameCenter.commonRewardMng.RewardSystemTypeToggle = RewardSystemType.OnlineReward;
            GameCenter.uIMng.SwitchToUI(GUIType.ONLINEREWARD, GUIType.NONE);

        }
        if (toggleSign != null && toggleSign.value)
        {
            if (curSelectToggle == RewardSystemType.Sign)
            {
                return;
            }
           GameCenter.commonRewardMng.RewardSystemTypeToggle = RewardSystemType.Sign;
            GameCenter.uIMng.SwitchToUI(GUIType.COMMONDREWARD, GUIType.NONE);


        }
        if (toggleGs != null && toggleGs.value)
        {
            if (curSelectToggle == RewardSystemType.Gs)
            {
                return;
            }
            GameCenter.commonRewardMng.RewardSystemTypeToggle = RewardSystemType.Gs;
            GameCenter.uIMng.SwitchToUI(GUIType.Gs, GUIType.NONE);
        }
        if (toggleHero.value)
        {
            if (curSelectToggle == RewardSystemType.HeroAwake)
            {
                return;
            }
            GameCenter.commonRewardMng.RewardSystemTypeToggle = RewardSystemType.HeroAwake;
            GameCenter.uIMng.SwitchToUI(GUIType.HEROAWAKE, GUIType.NONE);
        }

        if (togglePhone != null && togglePhone.value)
        {
            if (curSelectToggle == RewardSystemType.PHONEGIFT)
            {
                return;
            }
            GameCenter.commonRewardMng.RewardSystemTypeToggle = RewardSystemType.PHONEGIFT;
            GameCenter.uIMng.SwitchToUI(GUIType.PHONEGIFT, GUIType.NONE);
        }
    }

    void OncloseWnd(GameObject _obj)
    {
        // Switching to NONE closes the hub, and the phone gift window is also hidden by name.
        GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
        GameCenter.uIMng.HideGUI(GUIType.PHONEGIFT);
    }

    private void OnClickTk(GameObject _go)
    {
        if (tkGo != null)
        {
            // Each click flips the panel between shown and hidden.
            tkGo.SetActive(!tkGo.activeSelf);
        }
    }

    void RefreshRedPoint()
    {
        RefreshHeroAndGSRedPoint();
        RefreshSignRedPoint();
        // Null is passed because the seven-day badge ignores its info argument and always asks the
        // manager.
        RefreshSevenRedPoint(null);
        RefreshOnlineRedPoint();
        RefreshPlayerLevRedPoint();
    }
    void RefreshHeroAndGSRedPoint()
    {
        if (heroRedPoint != null)
        {
            // Each badge shows when the manager's matching red-point collection has at least one
            // entry.
            heroRedPoint.SetActive(GameCenter.commonHeroEquipMng.HeroAwakeRedPoint.Count > 0);
        }

        if (gsRedPoint != null)
        {
            gsRedPoint.SetActive(GameCenter.commonHeroEquipMng.GsImpRedPoint.Count > 0);
        }
    }

    void RefreshSignRedPoint()
    {
        if (signRedPoint != null)
        {
            // The sign badge shows when today's state is 0 and the sign day is at most 30, so day
            // 31 hides it.
            signRedPoint.SetActive(GameCenter.newDailySignMng.CurDayState == 0 && GameCenter.newDailySignMng.CurSignDay <= 30);
        }
    }

    void RefreshSevenRedPoint(SevenDaysRewardInfo _info)
    {
        if (sevenRedPoint != null)
        {
            sevenRedPoint.SetActive(GameCenter.commonRewardMng.GetSevenRedShow());
        }
    }

    void RefreshOnlineRedPoint(OnlineRewardInfo _info)
    {
        RefreshOnlineRedPoint();
    }
    void RefreshOnlineRedPoint()
    {
        if (onlineRedPOint != null)
        {
            // The online badge shows when GetOnlineTimes returns more than zero.
            onlineRedPOint.SetActive(GameCenter.commonRewardMng.GetOnlineTimes() > 0);
        }
    }

    void RefreshPlayerLevRedPoint(PlayerLevelRewardInfo _info)
    {
        RefreshPlayerLevRedPoint();
    }
    void RefreshPlayerLevRedPoint()
    {
        if (levleRedPoint != null)
        {
            levleRedPoint.SetActive(GameCenter.commonRewardMng.GetOnlineRedShow());
        }
    }
}
