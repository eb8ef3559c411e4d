/*
 * Drives a right-side map panel with two tabs: a battle report tab (battleFightInfoWnd) and a team
 * tab listing teammates in a grid. On enable it shows the battle tab, sends a damage-info request
 * and subscribes to teammate and damage events, which OnDisable removes. RefreshTeam builds or
 * reuses one row per teammate and fills it. RefreshDamage only tells existing rows to redraw
 * damage, so ClickTeam runs RefreshTeam first to make sure rows exist.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Timers;

//地图右边的队伍界面;
public class BattleFieldDungeonMap : MonoBehaviour
{
    public GameObject teamObj;
    [Tooltip("没有队伍时添加的obj")]
    public GameObject onTeam;
    public UIGrid grid;
    public TeamMemberListSingle teamMemberListSingle;
    public BattleFightInfoWnd battleFightInfoWnd;

    public UIToggle battleToggle;
    public UIToggle teamToggle;

    /// <summary>
    /// Row pool cloned from teamMemberListSingle. Rows are hidden and reused, never destroyed, and
    /// index i shows the i-th entry of GetTeamList.
    /// </summary>
    List<TeamMemberListSingle> teamMemberList = new List<TeamMemberListSingle>();

    void Awake()
    {
        if (battleToggle != null)
        {
            UIEventListener.Get(battleToggle.gameObject).onClick = ClickBattle;
        }
        if (teamToggle != null)
        {
            UIEventListener.Get(teamToggle.gameObject).onClick = ClickTeam;
        }
    }


    void OnEnable()
    {
        if (teamObj != null)
        {
            teamObj.SetActive(false);
        }
        if (battleFightInfoWnd != null)
        {
            battleFightInfoWnd.gameObject.SetActive(true);
        }
        // The damage request is sent on every enable, after the tabs are reset to the battle view.
        GameCenter.battleFieldMng.C2S_ReqGetDamageInfo();
        // Each subscription here has a matching removal in OnDisable, so the handlers run only
        // while the panel is enabled.
        GameCenter.teamMng.onTeammateUpdateEvent += RefreshTeam;
        GameCenter.battleFieldMng.OnPlayerDamageChangeEvent += RefreshDamage;

    }

    void OnDisable()
    {
        GameCenter.teamMng.onTeammateUpdateEvent -= RefreshTeam;
        GameCenter.battleFieldMng.OnPlayerDamageChangeEvent -= RefreshDamage;
    }

    void ClickBattle(GameObject go)
    {
        if (teamObj != null)
        {
            teamObj.SetActive(false);
        }
        if (battleFightInfoWnd != null)
        {
            battleFightInfoWnd.gameObject.SetActive(true);
        }
    }

    void ClickTeam(GameObject go)
    {
        if (teamObj != null)
        {
            teamObj.SetActive(true);
        }
        if (battleFightInfoWnd != null)
        {
            battleFightInfoWnd.gameObject.SetActive(false);
        }
        RefreshTeam();
        RefreshDamage();
    }

    protected void RefreshTeam()
    {
        // Every pooled row is hidden first, so rows beyond the current team size stay hidden when
        // the team shrinks. For example, 4 rows and 2 teammates leaves rows 2 and 3 hidden.
        for (int i = 0; i < teamMemberList.Count; i++)
        {
            if (teamMemberList[i] != null)
            {
                teamMemberList[i].gameObject.SetActive(false);
            }
        }
        // When not in a team, nothing past the hiding loop runs: all rows stay hidden, and grid
        // and onTeam keep their previous visibility.
        if (GameCenter.teamMng.isInTeam)
        {
            List<TeamMenberInfo> infoList = GameCenter.teamMng.GetTeamList();
            if (infoList.Count > 0)
            {
                for (int i = 0; i < infoList.Count; i++)
                {
                    // The pool grows only when index i has no row yet. The new row is parented
                    // under the grid and given its index i.
                    if (teamMemberList.Count < (i + 1) && teamMemberListSingle != null)
                    {
                        teamMemberList.Add(teamMemberListSingle.CreateNew(grid.transform, i));
                    }
                    if (teamMemberList[i] != null)
                    {
                        teamMemberList[i].gameObject.SetActive(true);
                        teamMemberList[i].SetInfo(infoList[i]);
                    }
                }
                if (grid != null)
                {
                    grid.gameObject.SetActive(true);
                    // The grid is laid out again after row visibility has changed.
                    grid.Reposition();
                }
                if (onTeam != null)
                {
                    onTeam.SetActive(false);
                }
            }
            else
            {
                if (grid != null)
                {
                    // A team with no members hides the grid and shows the onTeam placeholder
                    // instead.
                    grid.gameObject.SetActive(false);
                }
                if (onTeam != null)
                {
                    onTeam.SetActive(true);
                }

            }
        }
    }
    /// <summary>
    /// Calls SetDamageInfo with no arguments on every pooled row, hidden or not, so each row reads
    /// its damage data itself.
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
