/*
 * Drives a two-tab panel for the rift battle: one tab shows the map with the current grade and a
 * countdown, the other lists teammates with their damage. Enabling the panel resets it to the map
 * tab, refreshes the grade, asks the battlefield manager for damage info and subscribes to team,
 * grade and damage events, which disabling removes again. Team rows are pooled in a list that only
 * grows; each team refresh hides every row and then re-shows one per teammate.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BigRiftDungeonMap : MonoBehaviour 
{
    public GameObject riftObj;                  // 大裂谷地图显示部分

    /// <summary>
    /// 只显示裂谷红蓝点
    /// </summary>
    public GameObject stateObj;                 // 没有比赛阶段所显示的画面

    public UILabel gradeLab;                    // 大裂谷阶位

    public UILabel smallGradeLab;               // 小地图上面的状态(比赛阶段)

    public UITimer timePvp;                     // 倒计时

    /// <summary>
    /// 显示战队的血量等
    /// </summary>
    public GameObject noneObj;                  // 没有战队的时候显示

    public GameObject teamObj;                  // 有战队的时候显示

    public GameObject noTeam;                   // 没有组队时的显示

    public UIGrid grid;                         // 战队成员列表

    public TeamMemberListSingle teamMemberListSingle;  //战队成员信息

    /// <summary>
    /// Pooled rows, index-aligned with the manager's team list; rows beyond the current team size
    /// stay hidden rather than being destroyed.
    /// </summary>
    private List<TeamMemberListSingle> teamMemberList = new List<TeamMemberListSingle>();

    public UIToggle riftToggle;

    public UIToggle teamToggle;

    /// <summary>
    /// Tab clicks are wired once here, so the handlers survive the panel being disabled and enabled
    /// again.
    /// </summary>
    void Awake()
    {
        if(riftToggle != null)
        {
            UIEventListener.Get(riftToggle.gameObject).onClick = ClickBattle;
        }

        if(teamToggle != null)
        {
            UIEventListener.Get(teamToggle.gameObject).onClick = ClickTeam;
        }
    }

    /// <summary>
    /// Always opens on the map tab, whichever tab was showing when the panel was last closed.
    /// </summary>
    void OnEnable()
    {
        if (teamObj != null)
        {
            teamObj.SetActive(false);
        }
        if (riftObj != null)
        {
            riftObj.gameObject.SetActive(true);
        }

        RefGrade();
        // Sends the damage request; rows pick up the figures when OnPlayerDamageChangeEvent,
        // subscribed just below, fires.
        GameCenter.battleFieldMng.C2S_ReqGetDamageInfo();

        GameCenter.teamMng.onTeammateUpdateEvent += RefreshTeam;
        GameCenter.battleFieldMng.OnBattleGradeUpdate += RefGrade;
        GameCenter.battleFieldMng.OnPlayerDamageChangeEvent += RefreshDamage;
    }

    /// <summary>
    /// Mirrors the three subscriptions in OnEnable so a disabled panel gets no updates and the next
    /// enable does not add a second handler.
    /// </summary>
    void OnDisable()
    {
        GameCenter.teamMng.onTeammateUpdateEvent -= RefreshTeam;
        GameCenter.battleFieldMng.OnBattleGradeUpdate -= RefGrade;
        GameCenter.battleFieldMng.OnPlayerDamageChangeEvent -= RefreshDamage;
    }

    void ClickBattle(GameObject go)
    {
        if (teamObj != null)
        {
            teamObj.SetActive(false);
        }
        if (riftObj != null)
        {
            riftObj.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Besides switching tabs, rebuilds the rows and reloads their damage, so the team tab is
    /// current even if no event fired while the map tab was showing.
    /// </summary>
    void ClickTeam(GameObject go)
    {
        if (teamObj != null)
        {
            teamObj.SetActive(true);
        }
        if (riftObj != null)
        {
            riftObj.gameObject.SetActive(false);
        }

        RefreshTeam();
        RefreshDamage();
    }

    /// <summary>
    /// Hides every pooled row first, so a smaller team leaves no stale rows behind; when not in a
    /// team nothing else changes, so grid and noTeam keep their previous state.
    /// </summary>
    protected void RefreshTeam()
    {
        //隐藏自己
        for (int i = 0; i < teamMemberList.Count; i++)
        {
            if (teamMemberList[i] != null)
            {
                teamMemberList[i].gameObject.SetActive(false);
            }
        }

        if (GameCenter.teamMng.isInTeam)
        {
            List<TeamMenberInfo> tmpList = GameCenter.teamMng.GetTeamList();
            if (tmpList.Count > 0)
            {
                for (int i = 0; i < tmpList.Count; i++)
                {
                    // Grows the pool one row at a time: with 2 pooled rows and 3 teammates, only i
                    // = 2 creates a row, made under the grid transform with index 2.
                    if (teamMemberList.Count < i + 1 && teamMemberListSingle != null)
                    {
                        teamMemberList.Add(teamMemberListSingle.CreateNew(grid.transform, i));
                    }

                    if (teamMemberList[i] != null)
                    {
                        teamMemberList[i].gameObject.SetActive(true);
                        teamMemberList[i].SetInfo(tmpList[i]);
                    }
                }
                if (grid != null)
                {
                    grid.gameObject.SetActive(true);
                    // Repositioned after all rows are filled so the layout reflects this refresh.
                    grid.Reposition();
                }
                if (noTeam != null)
                {
                    noTeam.SetActive(false);
                }
            }
            else
            {
                // A team with no members is treated like having no team: the list is hidden and
                // the placeholder shown.
                if (grid != null)
                {
                    grid.gameObject.SetActive(false);
                }
                if (noTeam != null)
                {
                    noTeam.SetActive(true);
                }
            }
        }

    }

    /// <summary>
    /// Runs on enable and on each grade update: both labels get the same GradeString and the
    /// countdown is restarted.
    /// </summary>
    private void RefGrade()
    {
        if (stateObj != null)
        {
            stateObj.SetActive(true);
        }
		if (gradeLab != null)
		{
			gradeLab.text = GameCenter.battleFieldMng.GradeString;
		}
		if (smallGradeLab != null)
		{
			smallGradeLab.text = GameCenter.battleFieldMng.GradeString;
		}
        CountDown();
    }

    /// <summary>
    /// Restarts from gradeTimes on each call and replaces the timeout handler, so only one hide
    /// callback is attached; after expiry the timer stays hidden until the next grade update.
    /// </summary>
    private void CountDown()
    {
        if (timePvp != null)
        {
            timePvp.gameObject.SetActive(true);
            timePvp.StartIntervalTimer(GameCenter.battleFieldMng.gradeTimes);
            timePvp.onTimeOut = delegate(GameObject x)
            {
                timePvp.gameObject.SetActive(false);
            };
        }
    }

    /// <summary>
    /// Each row reloads its own damage display, including rows that RefreshTeam has hidden.
    /// </summary>
    private void RefreshDamage()
    {
        for (int i = 0; i < teamMemberList.Count; i++)
        {
            if (teamMemberList[i] != null)
            {
                teamMemberList[i].SetDamageInfo();
            }
        }
    }
}
