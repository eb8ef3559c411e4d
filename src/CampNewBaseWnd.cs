/*
 * Fills the camp main window with the player's name, level, honor and military rank, the camp's
 * activities, three officer slots and the camp leader panel. OnOpen caches the main player info,
 * asks the server for the leader and draws what needs only local data. Refresh runs when the camp
 * manager raises its honor or leader events and draws the experience bar and leader panel from
 * MyCampInfo. HandEvent binds those events, RefreshHonor updates single fields as player resources
 * change, and the public methods serve the window's buttons.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class CampNewBaseWnd : SubWnd
{
    public GameObject tripeObj;
    public GameObject unionObj;

    public UILabel nameLab;
    public UILabel levLab;
    public UILabel honorLab;

    public UILabel honorExpLab;

    public UISlider honorSlider;

    public UILabel militaryNameIcon;
    public UILabel militaryNameLab;
    public GameObject militaryObj;

    public CampGuildItem guildItem;
    public UIGrid guildItemFather;
    public GameObject noGuildObj;
    public GameObject helpObj;

    /// <summary>
    /// Fixed at three slots; FillOfficer writes every slot on each call and passes null to the ones
    /// without an officer.
    /// </summary>
    public CampOfficerItem[] officers = new CampOfficerItem[3];

    /// <summary>
    /// FillActivity reads one config entry per slot, so the camp's activity list must hold at least
    /// four entries.
    /// </summary>
    public CampActivityItem[] activities = new CampActivityItem[4];

    public GameObject noLeaderObj;
    public UITimer lefTime;
    public GameObject leaderObj;
    public UILabel levelLab;
    public UILabel LimitLvLab;
    public UILabel militaryLvLab;
    public UISprite leaderIcon;
    public UILabel leaderNameLab;
    public GameObject noleaderLab;
    public UILabel leaderMilitaryIcon;
    protected Dictionary<int, CampGuildItem> campGuildItems = new Dictionary<int, CampGuildItem>();
    protected List<GuildData> campGuildList = new List<GuildData>();
    protected CampInfo myInfo;
    protected MainPlayerInfo playerInfo;
    /// <summary>
    /// Looked up again on every access from the player's camp and current military level, so it
    /// follows level changes but needs playerInfo to be set first.
    /// </summary>
    protected MilitaryconfigRef militaryconfigRef { get { return ConfigMng.Instance.GetAngelRankRefFormCamp(playerInfo.Camp, playerInfo.GetIDToResource(ActorBaseTag.MilitaryLv)); } }

    void Awake()
    {
        // Each check only logs an unassigned inspector reference; nothing else happens, so a later
        // use of that field still meets null.
        if (tripeObj == null)
        {
            Debug.Log("预制  tripeObj  为空");
        }
        if (unionObj == null)
        {
            Debug.Log("预制  unionObj  为空");
        }
        if (nameLab == null)
        {
            Debug.Log("预制  nameLab  为空");
        }
        if (levLab == null)
        {
            Debug.Log("预制  levLab  为空");
        }
        if (honorLab == null)
        {
            Debug.Log("预制  honorLab  为空");
        }
        if (honorExpLab == null)
        {
            Debug.Log("预制  honorExpLab  为空");
        }
        if (honorSlider == null)
        {
            Debug.Log("预制  honorSlider  为空");
        }
        if (militaryNameIcon == null)
        {
            Debug.Log("预制  militaryNameIcon  为空");
        }
        if (militaryNameLab == null)
        {
            Debug.Log("预制  militaryNameLab  为空");
        }
        if (militaryObj == null)
        {
            Debug.Log("预制  militaryObj  为空");
        }
        if (guildItem == null)
        {
            Debug.Log("预制  guildItem  为空");
        }
        if (guildItemFather == null)
        {
            Debug.Log("预制  guildItemFather  为空");
        }
        if (noGuildObj == null)
        {
            Debug.Log("预制  noGuildObj  为空");
        }
        if (helpObj == null)
        {
            Debug.Log("预制  helpObj  为空");
        }

        if (noLeaderObj == null)
        {
            Debug.Log("预制  noLeaderObj  为空");
        }
        if (lefTime == null)
        {
            Debug.Log("预制  lefTime  为空");
        }
        if (leaderObj == null)
        {
            Debug.Log("预制  leaderObj  为空");
        }
        if (levelLab == null)
        {
            Debug.Log("预制  levelLab  为空");
        }
        if (militaryLvLab == null)
        {
            Debug.Log("预制  militaryLvLab  为空");
        }
        if (leaderIcon == null)
        {
            Debug.Log("预制  leaderIcon  为空");
        }
        if (leaderNameLab == null)
        {
            Debug.Log("预制  leaderNameLab  为空");
        }
        if (noleaderLab == null)
        {
            Debug.Log("预制  noleaderLab  为空");
        }
        if (leaderMilitaryIcon == null)
        {
            Debug.Log("预制  leaderMilitaryIcon  为空");
        }

        for (int i = 0; i < officers.Length; i++ )
        {
            if (officers[i] == null)
            {
                Debug.Log("预制 officers["+i+"] 为空");
            }
        }

        for (int i = 0; i < activities.Length; i++)
        {
            if (activities[i] == null)
            {
                Debug.Log("预制 activities[" + i + "] 为空");
            }
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // The reply is handled later through OnGetLeaderEvent, which HandEvent binds to Refresh;
        // RefreshBase below draws only what is already known locally.
        GameCenter.campMng.C2S_GetLeader();
		// Must be set before RefreshBase, which reads playerInfo directly and through
		// militaryconfigRef.
		playerInfo = GameCenter.mainPlayerMng.MainPlayerInfo;
        helpObj.SetActive(false);
        RefreshBase();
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
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += RefreshHonor;
            GameCenter.campMng.OnCampHonorEvent += Refresh;
            GameCenter.campMng.OnGetLeaderEvent += Refresh;
        }
        else
        {
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefreshHonor;
            GameCenter.campMng.OnCampHonorEvent -= Refresh;
            GameCenter.campMng.OnGetLeaderEvent -= Refresh;
        }
    }
    void OnDisable()
    {
        GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefreshHonor;
        GameCenter.campMng.OnCampHonorEvent -= Refresh;
        GameCenter.guildMng.OnGetGuildListEvent -= ShowGuild;
        GameCenter.campMng.OnGetLeaderEvent -= Refresh;
    }
    private void RefreshBase()
    {
        // Camp 3 shows tripeObj and camp 2 shows unionObj; any other camp value hides both.
        tripeObj.SetActive(playerInfo.Camp == 3);
        unionObj.SetActive(playerInfo.Camp == 2);
        nameLab.text = "[b]" + playerInfo.Name;
        levLab.text = "[b]LV." + playerInfo.Level;

        honorLab.text = "[b]" + playerInfo.GetIDToResource(ActorBaseTag.Hornor);

        militaryNameIcon.text = "[b]" + militaryconfigRef.pic;
        militaryNameLab.text = "[b]" + militaryconfigRef.name;

        FillActivity();

        FillOfficer();
    }

    private void Refresh()
    {
        // Cached here so RefreshHonor, the leader panel and CheckLeader use the last camp info
        // received.
        myInfo = GameCenter.campMng.MyCampInfo;

        honorExpLab.text = "[b]" + myInfo.CurMilitaryExp + "/" + myInfo.NeedMilitaryExp;
        // The cast makes this a float division, so 30 of 120 gives 0.25; a NeedMilitaryExp of 0
        // yields infinity or NaN instead of an exception.
        honorSlider.value = (float)myInfo.CurMilitaryExp / myInfo.NeedMilitaryExp;

        RefreshLeader();
    }

    private void ShowGuild()
    {
        // Shows noGuildObj when the collection is empty and binds at most five entries, indexes 0
        // to 4, to CampGuildItems cached by index, creating one only the first time an index is
        // reached.
        int cnt = 0;
        FDictionary RankingInfoList = new FDictionary();

        noGuildObj.SetActive(RankingInfoList.Count == 0);
        foreach (RankingInfo info in RankingInfoList.Values)
        {
            if (cnt > 4)
            {
                break;
            }
            if (!campGuildItems.ContainsKey(cnt))
            {
                CampGuildItem guild = CampGuildItem.CreateNew(guildItem, guildItemFather.transform);
                guild.SetData(info);
                campGuildItems[cnt] = guild;
            }
            else
            {
                campGuildItems[cnt].SetData(info);
            }

            cnt++;

        }
        if (guildItemFather != null)
        {
            guildItemFather.Reposition();
        }
    }
    
    private void RefreshHonor(ActorBaseTag _tag, int _value, bool _state)
    {
        // Tags other than Hornor and MilitaryLv are ignored.
        switch (_tag)
        {
            case ActorBaseTag.Hornor:

                honorLab.text = "[b]" + _value;
                // myInfo stays null until Refresh has run once, so before that only the honor
                // number changes.
                if (myInfo != null)
                {
                    honorExpLab.text = "[b]" + myInfo.CurMilitaryExp + "/" + myInfo.NeedMilitaryExp;
                    honorSlider.value = (float)myInfo.CurMilitaryExp / myInfo.NeedMilitaryExp;
                }
                break;
            case ActorBaseTag.MilitaryLv:
                militaryNameIcon.text = "[b]" + militaryconfigRef.pic;
                militaryNameLab.text = "[b]" + militaryconfigRef.name;
                break;
        }
    }

    private void RefreshLeader()
    {
        // A nonzero remaining time shows the no-leader placeholder and runs a countdown; when it
        // ends, the leader is requested again and the leader panel is drawn.
        if (myInfo.LeaderLeftTime != 0)
        {
            noLeaderObj.SetActive(true);
            noleaderLab.SetActive(true);
            leaderNameLab.gameObject.SetActive(false);
            leaderObj.SetActive(false);
            lefTime.timeShowMode = UITimer.TimeShowMode.Chinese;
            // The timer takes an end point on the realtime clock: 120 seconds left at 30.7 seconds
            // since startup gives 120 + 30 = 150.
            lefTime.StartTimer(myInfo.LeaderLeftTime + (int)Time.realtimeSinceStartup);

            // Assigned with =, so each refresh replaces the previous timeout handler instead of
            // adding another.
            lefTime.onTimeOut = delegate(GameObject x)
            {
                GameCenter.campMng.C2S_GetLeader();
                ShowLeaderInfo();
            };
        }
        else
        {
            ShowLeaderInfo();
        }
    }

    private void ShowLeaderInfo()
    {
        noLeaderObj.SetActive(false);
        leaderObj.SetActive(true);
        noleaderLab.SetActive(false);
        leaderNameLab.gameObject.SetActive(true);
        // The shown level is the sum of the two level fields, so 60 and 5 show as 65.
        levelLab.text = "[b]" + (myInfo.LeaderLv + myInfo.LeaderLimitLv);
        militaryLvLab.text = "[b]" + myInfo.LeaderMilitary + myInfo.LeaderName;
        leaderIcon.spriteName = myInfo.LeaderIcon;
        leaderNameLab.text = "[b]" + myInfo.LeaderName;
        leaderMilitaryIcon.text = "[b]" + myInfo.LeaderMilitary;
        // Officers are redrawn here as well, since this runs after new camp info has arrived.
        FillOfficer();
    }

    private void FillActivity()
    {
        List<CampActivityRef> temp = ConfigMng.Instance.GetCampActRefList(GameCenter.mainPlayerMng.MainPlayerInfo.Camp);
        for (int i = 0; i < activities.Length; i++)
        {
            activities[i].SetData(temp[i]);
        }
    }

    private void FillOfficer()
    {
        // Slots past the end of OfficerList get null, which CampOfficerItem shows as an empty
        // slot; with two officers, slots 0 and 1 are filled and slot 2 is empty.
        for (int i = 0; i < officers.Length; i++)
        {
            if (i < GameCenter.campMng.MyCampInfo.OfficerList.Count)
            {
                officers[i].SetData(GameCenter.campMng.MyCampInfo.OfficerList[i]);
            }
            else
            {
                officers[i].SetData(null);
            }
        }
    }

    public void GetReward()
    {
        GameCenter.campMng.C2S_AskGetPrize(CampAction.GETPRIZE);
    }

    public void CheckMilitary()
    {
        militaryObj.SetActive(true);
        // militaryObj is activated first so that a component on it that subscribes in OnEnable, as
        // CampMilitaryView does, is attached before the event is raised; with no subscriber
        // nothing is raised.
        if (GameCenter.campMng.OnShowMilitary != null)
        {
            GameCenter.campMng.OnShowMilitary();
        }
    }

    public void OpenHelpDes()
    {
        helpObj.SetActive(true);
    }

    public void CloseHelpDes()
    {
        helpObj.SetActive(false);
    }

    public void CheckLeader()
    {
        GameCenter.uIMng.GenGUI(GUIType.PREVIEWOTHERS, true);
        // Uses myInfo.LeaderID, so it relies on Refresh having stored camp info first.
        GameCenter.previewManager.C2S_AskOPCPreview(myInfo.LeaderID);
    }
}
