/*
 * Tabbed window that switches between the post reward, camp post reward, guild daily and crusade
 * sub-windows, and shows a matching description label for the first three tabs. It keeps red-dot
 * markers on the tabs current, shows the weekly post count, and opens a reward preview when the
 * task manager raises ShowPostRewardEvent. HandEvent binds all manager events when called with
 * true and unbinds them with false. RefreshRed handles seven of these events, so any task, star,
 * count or crusade change recomputes all three markers. HideDes runs before each tab change, so at
 * most one description label stays on and the description popup is closed.
 */
using System.Collections.Generic;
using UnityEngine;

public class PostCrusadeMainWnd : GUIBase
{
    /// <summary>
    /// Indexed by tab: 0 is post reward, 1 is camp post reward and 2 is guild daily; the crusade
    /// tab has no label.
    /// </summary>
    public GameObject[] desLab = new GameObject[3];
    public GameObject rewardObj;
    public GameObject clseRewardObj;
    public ItemUIContainer conatainer;
    public UILabel postWeeklyCount;
    public GameObject closeBtn;
    public UIToggle postToggle;
    public UIToggle guildDaily;
    public UIToggle campPostRewardToggle;
    public UIToggle crusadeToggle;
    public GameObject postRed;
    public GameObject guildRed;
    public GameObject campRed;
    public GameObject desBtn;
    public GameObject desObj;
    /// <summary>
    /// Tracks whether desObj is shown so that OnClickDes can toggle it; HideDes resets it to
    /// closed.
    /// </summary>
    protected bool isOpen;

    void Awake()
    {
        mutualExclusion = true;
        Layer = GUIZLayer.TOPWINDOW;
        InitSubGUIType = SubGUIType.POSTREWWRD;
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = TryClose;
        }

        if (postToggle != null)
        {
            UIEventListener.Get(postToggle.gameObject).onClick = OnClickChange;
        }

        if (campPostRewardToggle != null)
        {
            UIEventListener.Get(campPostRewardToggle.gameObject).onClick = OnClickChange;
        }

        if (guildDaily != null)
        {
            UIEventListener.Get(guildDaily.gameObject).onClick = OnClickChange;
        }

        if (crusadeToggle != null)
        {
            UIEventListener.Get(crusadeToggle.gameObject).onClick = OnClickChange;
        }

        if (desBtn != null)
        {
            UIEventListener.Get(desBtn.gameObject).onClick = OnClickDes;
        }

        // The window starts on the post reward tab, so after all labels are hidden its description
        // label is turned back on.
        HideDes();
        if (desLab[0] != null)
        {
            desLab[0].SetActive(true);
        }

        if (clseRewardObj != null)
        {
            UIEventListener.Get(clseRewardObj).onClick = CloseShowReward;
        }
        // Week reward data is requested once when the window is created, and the weekly count
        // fills in when the manager raises GetPostWeekRewardStateEvent.
        GameCenter.taskMng.C2S_AskPostWeekRewardData();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Markers are recomputed on every open, not only when an event arrives.
        RefreshRed();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        // Each += here has a matching -= in the else branch; an event added to one branch needs
        // the other too, or the handler stays attached after unbinding.
        if (_bind)
        {
            GameCenter.dailyTaskMng.OnCrusadeTaskInfoUpdate += RefreshRed;
            GameCenter.taskMng.GetPostWeekRewardStateEvent += SetWeekCount;
            GameCenter.taskMng.ShowPostRewardEvent += OpenShowReward;
            GameCenter.taskMng.PostTaskChangeEvent += RefreshRed;
            GameCenter.taskMng.GetTenCountRewardSuccessEvent += RefreshRed;
            GameCenter.taskMng.GuildeTaskChangeEvent += RefreshRed;
            GameCenter.taskMng.GetGuildeStarAndCountEvent += RefreshRed;
            GameCenter.taskMng.CampTaskChangeEvent += RefreshRed;
            GameCenter.taskMng.GetCampStarAndCountEvent += RefreshRed;
        }
        else
        {
            GameCenter.dailyTaskMng.OnCrusadeTaskInfoUpdate -= RefreshRed;
            GameCenter.taskMng.GetPostWeekRewardStateEvent -= SetWeekCount;
            GameCenter.taskMng.ShowPostRewardEvent -= OpenShowReward;
            GameCenter.taskMng.PostTaskChangeEvent -= RefreshRed;
            GameCenter.taskMng.GetTenCountRewardSuccessEvent -= RefreshRed;
            GameCenter.taskMng.GuildeTaskChangeEvent -= RefreshRed;
            GameCenter.taskMng.GetGuildeStarAndCountEvent -= RefreshRed;
            GameCenter.taskMng.CampTaskChangeEvent -= RefreshRed;
            GameCenter.taskMng.GetCampStarAndCountEvent -= RefreshRed;
        }

    }

    protected override void InitSubWndState()
    {
        base.InitSubWndState();
        HideDes();
        // Turns on the toggle and description label for the sub-window the window opens on;
        // crusade and other types only get everything hidden.
        switch (curSubGUIType)
        {
            case SubGUIType.POSTREWWRD:
                postToggle.value = true;
                if (desLab[0] != null)
                {
                    desLab[0].SetActive(true);
                }
                break;
            case SubGUIType.CAMPPOSTREWARD:
                campPostRewardToggle.value = true;
                if (desLab[1] != null)
                {
                    desLab[1].SetActive(true);
                }
                break;
            case SubGUIType.GuildDaliyTask:
                guildDaily.value = true;
                if (desLab[2] != null)
                {
                    desLab[2].SetActive(true);
                }
                break;
        }
    }
    void OnClickChange(GameObject obj)
    {
        HideDes();
        // The toggles are checked in this order and the first one that is on wins; the crusade tab
        // shows no description label.
        if (postToggle.value)
        {
            if (desLab[0] != null)
            {
                desLab[0].SetActive(true);
            }
            SwitchToSubWnd(SubGUIType.POSTREWWRD);
        }
        else if (campPostRewardToggle.value)
        {
            if (desLab[1] != null)
            {
                desLab[1].SetActive(true);
            }
            SwitchToSubWnd(SubGUIType.CAMPPOSTREWARD);
        }
        else if (guildDaily.value)
        {
            if (desLab[2] != null)
            {
                desLab[2].SetActive(true);
            }
            SwitchToSubWnd(SubGUIType.GuildDaliyTask);
        }
        else if (crusadeToggle != null && crusadeToggle.value)
        {
            SwitchToSubWnd(SubGUIType.CRUSADE);
        }
    }

    void OnClickDes(GameObject obj)
    {
        // Each click flips the popup; a tab change closes it through HideDes, so the next click
        // opens it again.
        if (!isOpen)
        {
            if (desObj != null)
            {
                desObj.SetActive(true);
            }
            isOpen = true;
        }
        else
        {
            if (desObj != null)
            {
                desObj.SetActive(false);
            }
            isOpen = false;
        }
    }
    void RefreshRed()
    {
        if (postRed != null)
        {
            // The post marker shows when the count is past 10 and getTenCountReward is 0; the
            // guild and camp markers show when their values equal 2.
            postRed.SetActive(GameCenter.taskMng.curPostCount > 10 && GameCenter.taskMng.getTenCountReward == 0);
        }
        if (guildRed != null)
        {
            guildRed.SetActive(GameCenter.taskMng.getguildeTenCountReward == 2);
        }
        if (campRed != null)
        {
            campRed.SetActive(GameCenter.taskMng.campGetTenCountReward == 2);
        }
    }

    protected void SetWeekCount()
    {
        int weeklyCount = GameCenter.taskMng.postWeekCount;
        if (postWeeklyCount != null)
        {
            // Shown as the count over the configured weekly maximum, for example "3/20".
            postWeeklyCount.text = weeklyCount.ToString() + "/" + ConfigMng.Instance.GetMaxPostWeekCount();
        }
    }

    protected void OpenShowReward(PostWeekRewardRef _curRef)
    {
        if (rewardObj != null)
        {
            rewardObj.SetActive(true);
        }
        // The reward list is built from the reference's dropid through the main player; a null
        // list leaves the container with its previous items.
        List<EquipmentInfo> infos = GameCenter.mainPlayerMng.MainPlayerInfo.GetRewardListAlongProf(_curRef.dropid);
        if (infos != null)
        {
            conatainer.RefreshItems(infos);
        }
    }

    protected void CloseShowReward(GameObject _obj)
    {
        if (rewardObj != null)
        {
            rewardObj.SetActive(false);
        }
    }

    private void HideDes()
    {
        // Also runs before every tab switch, so the description popup closes and only the new
        // tab's label is turned back on.
        isOpen = false;
        if (desObj != null)
        {
            desObj.SetActive(false);
        }
        for (int i = 0; i < desLab.Length; i++)
        {
            if (desLab[i] != null)
            {
                desLab[i].SetActive(false);
            }
        }
    }
}
