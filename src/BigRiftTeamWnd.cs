/*
 * Shows the team window for the chosen big rift. The left side mirrors the rift config selected in
 * riftActMng. The right side lists current teammates and switches between leader and member
 * controls. Opening refreshes both sides, and while events are bound every teammate update from
 * teamMng redraws the member list, closing the window once the player is no longer in a team.
 * Buttons send requests through teamMng, riftActMng and chatMng, and the friend panel collects
 * ticked friends for a batch invite. Row objects live in two pools that are hidden and reused on
 * each refresh and destroyed on close.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BigRiftTeamWnd : GUIBase {
    public UIButton closeBtn;
    public UILabel bigRiftNameLab;
    public UILabel needLvLab;
    public UILabel desLabel;
    public UISprite consumeSp;
    public ReleaseTeamSelectUI teamLvSelectUI;
    public ReleaseTeamSelectUI teamGsSelectUI;

    public UIButton teamSettBtn;
    public UIButton confimBtn;
    public UIButton saveTeamBtn;
    public GameObject teamSetGo;

    public UIScrollView scrollView;
    public UIGrid playerGird;
    public RiftTeamItem riftTeamItemPrefab;

    public GameObject closeFriendBtn;
    public GameObject friendGo;
    public UIGrid friendGird;
    public RiftTeamItem friendItemPrefab;

    public UIButton onceKeyInvaitBtn;
    public UIButton invaitBtn;
    public GameObject noFriendGo;

    public UIButton dissolveBtn;
    public UIButton findPlayerBtn;
    public UIButton gotoBtn;
    public UIButton quitTeamBtn;
    public GameObject leaderGo;
    public GameObject memberGo;

    /// <summary>
    /// Rift config copied from riftActMng.curChooseRiftActRef on each open. While it is null, the
    /// confirm button does nothing and the settings panel opens without setting its steppers.
    /// </summary>
    RiftActRef curRiftData;
    /// <summary>
    /// Pooled teammate rows. Row x shows entry x of teamMng.GetTeamList(), and rows past the list
    /// count stay hidden.
    /// </summary>
    List<RiftTeamItem> teamMemberList = new List<RiftTeamItem>();
    List<RiftTeamItem> myFriendList = new List<RiftTeamItem>();
    /// <summary>
    /// Friend IDs ticked in the friend panel. InviteFriend keeps each ID at most once, and
    /// CreateFriendAndRefresh and OnClose clear the list.
    /// </summary>
    List<ulong> inviteFriendList = new List<ulong>();
    /// <summary>
    /// Every friend that passed the level, GS and not-in-team filter in the last
    /// CreateFriendAndRefresh; the one-click invite reads it.
    /// </summary>
    List<MyFriendsInfo> canInviteList = new List<MyFriendsInfo>();

    void Awake()
    {
        // Sets the window layer and mutual exclusion before any open. Each button below is wired
        // only if it is assigned in the inspector.
        layer = GUIZLayer.NORMALWINDOW;
        mutualExclusion = true;

        if (teamSettBtn != null)
        {
            UIEventListener.Get(teamSettBtn.gameObject).onClick = OnClickSettingBtn;
        }
        if (saveTeamBtn != null)
        {
            UIEventListener.Get(saveTeamBtn.gameObject).onClick = OnClickSaveTeamBtn;
        }
        if (confimBtn != null)
        {
            UIEventListener.Get(confimBtn.gameObject).onClick = OnClickConfimBtn;
        }
        if (dissolveBtn != null)
        {
            UIEventListener.Get(dissolveBtn.gameObject).onClick = OnClickDissolveBtn;
        }
        if (findPlayerBtn != null)
        {
            // findPlayerBtn opens the friend panel, while invaitBtn further down sends invites to
            // the ticked friends.
            UIEventListener.Get(findPlayerBtn.gameObject).onClick = OnClickInvaitBtn;
        }
        if (gotoBtn != null)
        {
            UIEventListener.Get(gotoBtn.gameObject).onClick = OnClickGoToBtn;
        }
        if (onceKeyInvaitBtn != null)
        {
            UIEventListener.Get(onceKeyInvaitBtn.gameObject).onClick = OnClickOnceInvaitBtn;
        }
        if (invaitBtn != null)
        {
            UIEventListener.Get(invaitBtn.gameObject).onClick = OnClickFindPlayerBtn;
        }
        if (closeFriendBtn != null)
        {
            UIEventListener.Get(closeFriendBtn).onClick = OnClickCloseFriendBtn;
        }
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = OnClickCloseBtn;
        }
        if(quitTeamBtn!=null)
        {
            UIEventListener.Get(quitTeamBtn.gameObject).onClick = OnClickQuitTeamBtn;
        }
    }

    #region 基wnd面板数据实现
    protected override void OnOpen()
    {
        base.OnOpen();
        // RefreshBigLeftRift stores curRiftData first. RefreshBigRightRift may then close the
        // window at once if the player has no team.
        RefreshMainData();
    }

    protected override void OnClose()
    {
        base.OnClose();
        // Pooled rows are destroyed and dropped from the lists; the next open builds fresh
        // rows under the grids.
        for (int i = 0; i < teamMemberList.Count; i++)
        {
            if (teamMemberList[i] != null) Destroy(teamMemberList[i].gameObject);
        }
        teamMemberList.Clear();
        inviteFriendList.Clear();
        for (int i = 0; i < myFriendList.Count; i++)
        {
            if (myFriendList[i] != null) Destroy(myFriendList[i].gameObject);
        }
        myFriendList.Clear();
        // Cleared so the next open reloads the rift from riftActMng rather than reusing this one.
        curRiftData = null;
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            // A teammate change redraws only the right side; the left rift info is reloaded on the
            // next open.
            GameCenter.teamMng.onTeammateUpdateEvent += RefreshBigRightRift;
        }
        else
        {
            // Unbinding must mirror the bind, or the closed window would keep redrawing and
            // calling TryClose on team updates.
            GameCenter.teamMng.onTeammateUpdateEvent -= RefreshBigRightRift;
        }
    }
    #endregion

    void OnClickCloseBtn(GameObject _go)
    {
        this.TryClose();
    }

    void OnClickSettingBtn(GameObject _go)
    {
        if (teamSetGo != null)
        {
            if (curRiftData != null)
            {
                if (teamLvSelectUI != null)
                {
                    // Both steppers start at the saved minimums. The level floor is the rift's
                    // default entry level and the GS floor is 0.
                    teamLvSelectUI.initValue = GameCenter.riftActMng.needMinLv;
                    teamLvSelectUI.minValue = curRiftData.deaufltEnterLv;
                }
                if (teamGsSelectUI != null)
                {
                    teamGsSelectUI.initValue = GameCenter.riftActMng.needMinGs;
                    teamGsSelectUI.minValue = 0;
                }
            }
            teamSetGo.SetActive(true);
        }
    }

    void OnClickSaveTeamBtn(GameObject _go)
    {
        if (teamSetGo != null)
        {
            teamSetGo.SetActive(false);

            // Stepper values are truncated to int and sent to the server. This method does not
            // write needMinLv or needMinGs locally.
            GameCenter.riftActMng.C2S_SaveBigRiftData((int)this.teamLvSelectUI.CurCountNum, (int)this.teamGsSelectUI.CurCountNum);
        }
    }

    void OnClickConfimBtn(GameObject _go)
    {
        if (curRiftData != null)
        {
            // Posts a recruiting chat message with the rift name and saved minimums as text. It
            // then asks teamMng to publish the team with the same minimums and the fixed values 5
            // and 0.
            GameCenter.chatMng.C2S_SendTeamMng(curRiftData.riftName, GameCenter.riftActMng.needMinLv.ToString(), GameCenter.riftActMng.needMinGs.ToString(), "5");
            GameCenter.teamMng.C2S_AskReleaseTeam(GameCenter.riftActMng.needMinLv, GameCenter.riftActMng.needMinGs, 5, 0);
        }
    }

    void OnClickDissolveBtn(GameObject _go)
    {
        GameCenter.teamMng.C2S_ReqSolveTeam();
    }

    void OnClickQuitTeamBtn(GameObject _go)
    {
        GameCenter.teamMng.C2S_TeamOut();
    }

    void OnClickFindPlayerBtn(GameObject _go)
    {
        // Sends one invite request per ticked friend. The panel then hides, but inviteFriendList
        // keeps its IDs until the next rebuild or close.
        for (int i = 0; i < inviteFriendList.Count; i++)
        {
            GameCenter.teamMng.C2S_TeamInvite(inviteFriendList[i]);
        }
        if (friendGo != null)
        {
            friendGo.SetActive(false);
        }
    }

    void OnClickOnceInvaitBtn(GameObject _go)
    {
        // Invites every friend that passed the filter, regardless of which rows are ticked.
        for (int i = 0; i < canInviteList.Count; i++)
        {
            GameCenter.teamMng.C2S_TeamInvite(canInviteList[i].FriendsID);
        }
        if (friendGo != null)
        {
            friendGo.SetActive(false);
        }
    }

    void OnClickInvaitBtn(GameObject _go)
    {
        if (friendGo != null)
        {
            friendGo.SetActive(true);
            // Each opening rebuilds the list against the current teammates and minimums, which
            // also drops earlier ticks.
            CreateFriendAndRefresh();
        }
    }

    void OnClickCloseFriendBtn(GameObject _go)
    {
        if (friendGo != null)
        {
            friendGo.SetActive(false);
        }
    }

    void OnClickGoToBtn(GameObject _go)
    {
        GameCenter.riftActMng.C2S_ReqIntoBigRift();

    }

    void RefreshMainData()
    {
        this.RefreshBigLeftRift();
        this.RefreshBigRightRift();
    }

    void RefreshBigLeftRift()
    {
        curRiftData = GameCenter.riftActMng.curChooseRiftActRef;
        if (curRiftData != null)
        {
            if (bigRiftNameLab != null)
            {
                bigRiftNameLab.text = curRiftData.riftName;
            }
            if (needLvLab != null)
            {
                needLvLab.text = curRiftData.needLv.ToString();
            }
            if (desLabel != null)
            {
                // Config text stores line breaks as a backslash followed by n. These are turned
                // into real line breaks for the label.
                desLabel.text = curRiftData.riftDes.Replace("\\n", "\r\n");
            }
            if (consumeSp != null)
            {
                // The consume icon uses the sprite of the item named by needRiftStone. If that
                // item has no config, the previous sprite stays.
                EquipmentRef riftStoneRef = ConfigMng.Instance.GetEquipmentRef(curRiftData.needRiftStone);
                if (riftStoneRef != null)
                {
                    consumeSp.spriteName = riftStoneRef.item_res;
                }
            }
        }
    }

    void RefreshBigRightRift()
    {
        // Runs on open and on every teammate update, so losing the team at any point closes the
        // window.
        if (!GameCenter.teamMng.isInTeam)
        {
            this.TryClose();
            return;
        }
        if (scrollView != null)
        {
            scrollView.ResetPosition();
        }
        // Hides every pooled row first, so rows left over from a larger team stay hidden.
        for (int i = 0; i < teamMemberList.Count; i++)
        {
            if (teamMemberList[i] != null)
            {
                teamMemberList[i].gameObject.SetActive(false);
            }
        }
        List<TeamMenberInfo> infoList = GameCenter.teamMng.GetTeamList();
        for (int x = 0; x < infoList.Count; x++)
        {
            // The pool grows only when the team outgrows it. For example, 3 rows and 5 members
            // create 2 new rows under playerGird, and later refreshes reuse all 5.
            if (teamMemberList.Count <= x)
            {
                RiftTeamItem riftTeamItem = Instantiate(riftTeamItemPrefab) as RiftTeamItem;
                riftTeamItem.transform.parent = playerGird.transform;
                riftTeamItem.transform.localPosition = Vector3.zero;
                riftTeamItem.transform.localScale = Vector3.one;
                teamMemberList.Add(riftTeamItem);
            }
            if (teamMemberList[x] != null)
            {
                teamMemberList[x].gameObject.SetActive(true);
                teamMemberList[x].RefreshBigRiftTeamItem(infoList[x]);
            }
        }
        if (playerGird != null)
        {
            // Lays out the grid after rows have been shown or hidden.
            playerGird.Reposition();
        }
        if (leaderGo != null)
        {
            leaderGo.SetActive(GameCenter.teamMng.isLeader);
        }
        if (memberGo != null)
        {
            // isInTeam is always true here because of the early return, so exactly one of leaderGo
            // and memberGo is shown.
            memberGo.SetActive(GameCenter.teamMng.isInTeam && !GameCenter.teamMng.isLeader);
        }
    }

    /// <summary>
    /// Rebuilds the friend panel from newMyFriendMng.myFriendsList. It keeps friends who are not
    /// already in TeammatesDic and whose level and GS reach needMinLv and needMinGs.
    /// </summary>
    void CreateFriendAndRefresh()
    {
        canInviteList.Clear();
        inviteFriendList.Clear();
        for (int i = 0; i < myFriendList.Count; i++)
        {
            if (myFriendList[i] != null)
            {
                myFriendList[i].gameObject.SetActive(false);
            }
        }
        List<MyFriendsInfo> friend = GameCenter.newMyFriendMng.myFriendsList;
        // a counts filled rows and indexes the pool separately from i, so skipped friends leave no
        // gaps in the grid.
        int a = 0;
        for (int i = 0; i < friend.Count; i++)
        {
            MyFriendsInfo info = friend[i];
            // Example: with needMinLv 50 and needMinGs 0, a level 49 friend is skipped, while a
            // level 50 friend not already in the team is listed.
            if (!GameCenter.teamMng.TeammatesDic.ContainsKey(info.FriendsID) && info.FriendsLev >= GameCenter.riftActMng.needMinLv && info.FriendsGS >= GameCenter.riftActMng.needMinGs)
            {
                if (myFriendList.Count <= a)
                {
                    RiftTeamItem riftTeamItem = Instantiate(friendItemPrefab) as RiftTeamItem;
                    riftTeamItem.transform.parent = friendGird.transform;
                    riftTeamItem.transform.localPosition = Vector3.zero;
                    riftTeamItem.transform.localScale = Vector3.one;
                    myFriendList.Add(riftTeamItem);
                }
                if (myFriendList[a] != null)
                {
                    myFriendList[a].gameObject.SetActive(true);
                    myFriendList[a].RefreshBigRiftFriendItem(friend[i], InviteFriend);
                    a++;
                }
                canInviteList.Add(info);
            }
        }
        if (friendGird != null)
        {
            friendGird.Reposition();
        }
        if (noFriendGo != null)
        {
            // The empty hint shows only when no row was filled.
            noFriendGo.SetActive(a == 0);
        }
    }


    /// <summary>
    /// Row callback for the friend panel. It adds the friend ID when ticked and removes it when
    /// unticked, and repeated ticks do not duplicate the ID.
    /// </summary>
    void InviteFriend(bool _isInvite, MyFriendsInfo _info)
    {
        if (_isInvite)
        {
            if (!inviteFriendList.Contains(_info.FriendsID))
            {
                inviteFriendList.Add(_info.FriendsID);
            }
        }
        else
        {
            if (inviteFriendList.Contains(_info.FriendsID))
            {
                inviteFriendList.Remove(_info.FriendsID);
            }
        }
    }

}
