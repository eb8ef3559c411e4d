/*
 * Drives a team-finding panel with two columns. The left column holds categories built from the
 * team configuration table, and the right column holds the teams the server returns for the
 * selected category. Opening builds the categories, may simulate a click on a preselected one, and
 * subscribes CreateTypeTeam to the team manager's find-team data event. Both columns reuse pooled
 * rows: hide all, refill in order, and instantiate only when short.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using st.net.NetBase;

public class FindTeamWnd : SubWnd
{
    public UIScrollView leftScorllView;
    public UIGrid leftGird;
    public GameObject leftPrefab;

    public UIScrollView rightScorllView;
    public UIGrid rightGird;
    public GameObject rightPrefab;

    public UIButton refreshBtn;
    public UIButton popBtn;
    public UITimer timer;
    public GameObject noTeamGo;

    /// <summary>
    /// Set on open so that the first CreateType call performs the preselection click; CreateType
    /// clears it afterwards.
    /// </summary>
    protected bool isFirstOpen = false;
    protected FDictionary typeDic;
    /// <summary>
    /// Zero-based index into typeList of the category to click on open. It is copied from the team
    /// manager, and on close it is reset to 0 both here and in the manager.
    /// </summary>
    protected int curNeedOpen = 0;

    protected List<TeamTypeUI> typeList = new List<TeamTypeUI>();
    protected List<TeamTypeUI> teamGoList = new List<TeamTypeUI>();
    /// <summary>
    /// Uids of listed teams that the main player qualifies for and that are below the member limit,
    /// in server list order; PopBtn applies to index 0.
    /// </summary>
    protected List<UInt64> canApplyIdList = new List<UInt64>();

    #region Unity Function

    void Awake()
    {
        if (refreshBtn != null)
        {
            UIEventListener.Get(refreshBtn.gameObject).onClick = RefreshBtn;
        }
        if (popBtn != null)
        {
            UIEventListener.Get(popBtn.gameObject).onClick = PopBtn;
        }
    }
    #endregion


    #region Override Function

    protected override void OnOpen()
    {
        base.OnOpen();
        typeDic = ConfigMng.Instance.GetTeamRefTable();
        isFirstOpen = true;
        curNeedOpen = GameCenter.teamMng.curNeedOpenFindTeamType;
        CreateType();
        GameCenter.teamMng.OnGetFindTeamData += CreateTypeTeam;
    }

    protected override void OnClose()
    {
        base.OnClose();
        curNeedOpen = 0;
        GameCenter.teamMng.curNeedOpenFindTeamType = 0;
        isFirstOpen = false;
        GameCenter.teamMng.OnGetFindTeamData -= CreateTypeTeam;
    }
    #endregion



    #region Common Function
    /// <summary>
    /// Returns the one-based position of the first toggled-on category row, or 1 when none is on;
    /// e.g. the third row checked gives 3. The same number goes to the server request and to
    /// GetTeamRef, so row order must match the table's enumeration order.
    /// </summary>
    private int GetCurType()
    {
        for (int i = 0; i < typeList.Count; i++)
        {
            UIToggle tempToggle = typeList[i].GetComponent<UIToggle>();
            if (tempToggle.value == true)
            {
                return i + 1;
            }
        }
        return 1;
    }
    #endregion 



    #region Button Call Back

    /// <summary>
    /// Asks for teams of the selected category, then disables the button; the timer's five-second
    /// timeout callback re-enables it and hides the timer again.
    /// </summary>
    private void RefreshBtn(GameObject _go)
    {
        GameCenter.teamMng.C2S_AskFindTeamType(GetCurType());
        if (refreshBtn != null)
        {
            refreshBtn.isEnabled = false;
        }
        if (timer != null)
        {
            timer.gameObject.SetActive(true);
            timer.StartIntervalTimer(5);
            timer.onTimeOut = (a) =>
            {
                if (refreshBtn != null)
                {
                    refreshBtn.isEnabled = true;
                }
                timer.gameObject.SetActive(false);
            };
        }
    }

    private void PopBtn(GameObject _go)
    {
        // Message 1006 is shown when already in a team, and 1007 when no listed team qualifies.
        if (GameCenter.teamMng.isInTeam == false)
        {
            if (canApplyIdList.Count >= 1)
            {
                GameCenter.teamMng.C2S_AskAddToTeam(canApplyIdList[0]);
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(1007);
            }
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(1006);
        }
    }

	#endregion


    #region UpdateUI
    private void CreateType()
    {
        for (int i = 0; i < typeList.Count; i++)
        {
            if (typeList[i] != null)
            {
                typeList[i].gameObject.SetActive(false);
            }
        }

        int count = 0;
        foreach (TeamRef info in typeDic.Values)
        {

            if (typeList.Count < count + 1)
            {
                GameObject leftgo = (GameObject)GameObject.Instantiate(leftPrefab);
                TeamTypeUI temp = leftgo.GetComponent<TeamTypeUI>();
                leftgo.transform.parent = leftGird.transform;
                leftgo.transform.localPosition = Vector3.zero;
                leftgo.transform.localScale = Vector3.one;
                typeList.Add(temp);
            }
            typeList[count].gameObject.SetActive(true);
            typeList[count].SetInfo(info);
            ++count;
        }
        if (leftGird != null)
        {
            leftGird.Reposition();
        }

        // Preselection runs only on the first build after opening. SendMessage calls an OnClick
        // handler on that row if one exists, so it acts like the player tapping the category;
        // curNeedOpen is zero-based here.
        if (isFirstOpen == true)
        {

            isFirstOpen = false;
            if (typeList.Count > curNeedOpen)
            {
                if (typeList[curNeedOpen] != null)
                {
                    typeList[curNeedOpen].SendMessage("OnClick", typeList[curNeedOpen].gameObject, SendMessageOptions.DontRequireReceiver);
                }
            }
        }
    }

    private void CreateTypeTeam()
    {
        int mycgs = GameCenter.mainPlayerMng.MainPlayerInfo.CurFightVal;
        int mylv = GameCenter.mainPlayerMng.MainPlayerInfo.Level;
        canApplyIdList.Clear();
        TeamRef refs = ConfigMng.Instance.GetTeamRef(GetCurType());
        List<select_speediness_team_list> teamList = GameCenter.teamMng.findTeamList;
        for (int i = 0; i < teamGoList.Count; i++)
        {
            if (teamGoList[i] != null)
            {
                teamGoList[i].gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < teamList.Count; i++)
        {
            if (teamGoList.Count < i + 1)
            {
                GameObject rightgo = (GameObject)GameObject.Instantiate(rightPrefab);
                TeamTypeUI temp = rightgo.GetComponent<TeamTypeUI>();
                rightgo.transform.parent = rightGird.transform;
                rightgo.transform.localPosition = Vector3.zero;
                rightgo.transform.localScale = Vector3.one;

                teamGoList.Add(temp);
            }
            teamGoList[i].gameObject.SetActive(true);
            teamGoList[i].SetTeamInfo(teamList[i], refs);
            // A team qualifies when the player's fight value and level both meet its minimums and
            // its member count is below the category's num, or below 5 without a TeamRef; e.g.
            // with num 4, 3 members qualifies and 4 does not.
            if (mycgs >= teamList[i].need_gs && mylv >= teamList[i].need_lev)
            {
                ulong number = teamList[i].number;
                int maxnum = 0;
                if (refs != null)
                {
                    maxnum = refs.num;
                }
                else
                {
                    maxnum = 5;
                }
                if (number < (ulong)maxnum)
                {
                    canApplyIdList.Add(teamList[i].uid);
                }
            }
        }
        if (rightGird != null)
        {
            rightGird.Reposition();
        }

        if (noTeamGo != null)
        {
            // The empty hint follows the server list, not the qualifying list.
            noTeamGo.SetActive(teamList.Count == 0);
        }
    }
	#endregion
}
