/*
 * Shows the player's current team as a list of member rows and lets the team leader send a team
 * broadcast under a cooldown. On open, Refresh rebuilds the rows from teamMng.TeammatesDic, and
 * BtnRefresh shows either the quit or the create button and enables confirm by team and leader
 * state. HandEvent keeps Refresh subscribed to teammate updates while the window is bound. Confirm
 * reads two counts from teamSelectUI and sends them to the chat and team managers, then sets the
 * cooldown. SetColdTime turns that cooldown into a countdown that ChatColdTime ticks once a second
 * until it reaches zero, then restores the label and buttons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MyTeamWnd : SubWnd
{
    #region Member
    public UIScrollView scrollView;
    public UIGrid itemGird;
    public UIButton createBtn;
    public UIButton quitBtn;
    public TeamMemberListSingle teamMemberInstance;
    /// <summary>
    /// Base text of timeLable; during a cooldown the remaining seconds are appended in parentheses.
    /// </summary>
    protected string timeLableContent = "一键喊话";
    public ReleaseTeamSelectUI[] teamSelectUI;
    public UIButton confirm;
    public UILabel teamName;
    public UILabel timeLable;
    /// <summary>
    /// Seconds left in the cooldown, derived in SetColdTime and decremented by ChatColdTime.
    /// </summary>
    protected int coldTime;
    /// <summary>
    /// Row pool reused across Refresh calls; when the team shrinks, surplus rows are hidden rather
    /// than destroyed.
    /// </summary>
    protected List<TeamMemberListSingle> teamMemberList = new List<TeamMemberListSingle>();
    #endregion
    #region Mono
    /// <summary>
    /// Handlers are wired once here; quit and create are optional and skipped if unassigned, while
    /// confirm is used without a null check.
    /// </summary>
    private void Awake()
    {
        UIEventListener.Get(confirm.gameObject).onClick = Confirm;
        if(quitBtn!=null)
        {
            UIEventListener.Get(quitBtn.gameObject).onClick = (GameObject a) =>
             {
                 GameCenter.teamMng.C2S_TeamOut();
             };
        }
        if(createBtn!=null)
        {
            UIEventListener.Get(createBtn.gameObject).onClick = (GameObject a) =>
              {
                  // Sends a team invite carrying the main player's own ServerInstanceID.
                  GameCenter.teamMng.C2S_TeamInvite(GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID);
              };
        }
       
    }
    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
        // Runs after Refresh so an active cooldown overrides the confirm state that BtnRefresh
        // just set.
        SetColdTime();
    }
    protected override void OnClose()
    {
        base.OnClose();
        // StopCoroutine with a string only matches coroutines started with the string overload,
        // which is why ChatColdTime is always started by name.
        StopCoroutine("ChatColdTime");
    }
    #endregion
    #region 接口
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if(_bind)
        {
            GameCenter.teamMng.onTeammateUpdateEvent += Refresh;
        }else
        {
            GameCenter.teamMng.onTeammateUpdateEvent -= Refresh;
        }
    }
    /// <summary>
    /// Confirm is enabled only for a leader inside a team; a plain member or a player outside a
    /// team gets it disabled.
    /// </summary>
    private void BtnRefresh()
    {
        if(quitBtn!=null)
        {
            quitBtn.gameObject.SetActive(GameCenter.teamMng.isInTeam);
        }
        if(createBtn!=null)
        {
            createBtn.gameObject.SetActive(!GameCenter.teamMng.isInTeam);
        }
        if(confirm!=null)
        {
            if(GameCenter.teamMng.isInTeam)
            {
                if(GameCenter.teamMng.isLeader)
                {
                    confirm.isEnabled = true;
                }else
                {
                    confirm.isEnabled = false;
                }
            }else
            {
                confirm.isEnabled = false;
            }
        }
    }
    private void Refresh()
    {
        BtnRefresh();
        // All rows are hidden first and only as many as there are teammates are shown again, so
        // rows left over from a larger team stay hidden.
        for (int i = 0; i < teamMemberList.Count; i++)
        {
            if(teamMemberList[i]!=null)
            {
                teamMemberList[i].gameObject.SetActive(false);
            }
        }
        FDictionary teamList = GameCenter.teamMng.TeammatesDic;
        int index = 0;
        foreach (TeamMenberInfo curInfo in teamList.Values)
        {
            // The pool grows by one row when index reaches its size; e.g. with 2 pooled rows and 3
            // teammates, the third pass creates the row at index 2.
            if (teamMemberList.Count < index+1)
            {
                if(teamMemberInstance!=null)
                {
                    teamMemberList.Add(teamMemberInstance.CreateNew(itemGird.transform,index));
                }
                if(teamMemberList[index]!=null)
                {
                    itemGird.AddChild(teamMemberList[index].transform);
                }
            }
            if(teamMemberList[index]!=null)
            {
                teamMemberList[index].gameObject.SetActive(true);
                teamMemberList[index].SetInfo(curInfo);
            }
            index++;
        }
        if(itemGird!=null)
        {
            // Lays out the grid again after rows were shown or hidden.
            itemGird.Reposition();
        }
    }
    protected void Confirm(GameObject _obj)
    {
        List<string> releaseNum = new List<string>();
        for (int i = 0; i < teamSelectUI.Length; i++)
        {
            if(teamSelectUI[i]!=null)
            {
                releaseNum.Add(teamSelectUI[i].CurCountNum.ToString());
            }
        }
        // At least two selector values are needed; only the first two are sent.
        if(releaseNum.Count>1)
        {
            int teamLimiNum = 0;
            // Team config is looked up by the label text; with no match the limit stays 0 and the
            // id sent falls back to 1.
            TeamRef tr = ConfigMng.Instance.GetTeamRef(teamName.text);
            if(tr!=null)
            {
                teamLimiNum = tr.num;
                GameCenter.teamMng.LimitNumb = tr.num;
            }
            GameCenter.chatMng.C2S_SendTeamMng((teamName != null ? teamName.text : string.Empty), releaseNum[0], releaseNum[1], teamLimiNum.ToString());
			GameCenter.teamMng.C2S_AskReleaseTeam(System.Convert.ToInt32(releaseNum[0]),System.Convert.ToInt32(releaseNum[1]),teamLimiNum,tr!=null?tr.id:1);
            // Stores the team cooldown in the chat manager, and SetColdTime reads it back to start
            // the countdown.
            GameCenter.chatMng.SetCurTeamColdTime(1);
            SetColdTime();
        }else
        {
            Debug.LogError("错误的列表长度：" + releaseNum.Count);
        }
    }
    protected void SetColdTime()
    {
        // curTeamColdTime is compared with Time.time as an absolute time; e.g. 130 at Time.time
        // 100.4 gives 130 - 100 = 30 seconds, and zero or less starts nothing.
        coldTime = GameCenter.chatMng.curTeamColdTime - (int)Time.time;
        if (coldTime > 0)
        {
            confirm.isEnabled = false;
            timeLable.text = timeLableContent + "(" + coldTime + ")";
            // Started by name so OnClose can stop it with StopCoroutine(string).
            StartCoroutine("ChatColdTime");
        }
    }
    /// <summary>
    /// Ticks once per second by starting a fresh instance of itself instead of looping.
    /// </summary>
    IEnumerator ChatColdTime()
    {
        yield return SettingsMng.wait_1_Seconds;
        coldTime--;
        if (coldTime > 0)
        {
            timeLable.text = timeLableContent + "(" + coldTime + ")";
            StartCoroutine("ChatColdTime");
        }
        else
        {
            timeLable.text = timeLableContent;
            // At zero, BtnRefresh restores confirm from the leader state and the stored cooldown
            // is cleared to 0.
            BtnRefresh();
            GameCenter.chatMng.SetCurTeamColdTime(0);
            StopCoroutine("ChatColdTime");
        }
    }
    #endregion
}
