/*
 * Fills one entry of the team search UI in one of two forms. SetInfo shows a team type's
 * description and makes the whole entry ask the server for teams of that type. SetTeamInfo shows a
 * listed team's leader, requirements and member count, and binds the join button to ask to join
 * that team. A player already in a team gets client message 1006 instead of a request.
 */
using UnityEngine;

public class TeamTypeUI : MonoBehaviour
{
    #region Member
    public UILabel typeName;
    public UILabel teamLeaderName;
    public UILabel teamLeaderLev;
    public UILabel needFight;
    public UILabel needLev;
    public UILabel peopleNum;
    public UIButton addTeamBtn;
    #endregion
    #region 接口
    public void SetInfo(TeamRef _data)
    {
        if(_data!=null)
        {
            if(typeName!=null)
            {
                typeName.text = _data.des;
            }
            // Bound on the entry's own object; reassigning onClick replaces the handler when the
            // entry is reused.
            UIEventListener.Get(gameObject).onClick = (GameObject a) =>
              {
                  GameCenter.teamMng.C2S_AskFindTeamType(_data.id);
              };
        }
    }
    public void SetTeamInfo(st.net.NetBase.select_speediness_team_list _data,TeamRef _team)
    {
        if(_data!=null)
        {
            if(teamLeaderName!=null)
            {
                teamLeaderName.text = _data.name;
            }
            if(teamLeaderLev!=null)
            {
                teamLeaderLev.text = _data.lev.ToString();
            }
            if(needFight!=null)
            {
                needFight.text = _data.need_gs.ToString();
            }
            if(needLev!=null)
            {
                needLev.text = _data.need_lev.ToString();
            }
            if(peopleNum!=null)
            {
                // Shown as current/limit, with the limit from TeamRef or 5 without one; e.g.
                // "3/5".
                peopleNum.text = _data.number + "/" + (_team != null ? _team.num : 5);
            }
            if(addTeamBtn!=null)
            {
                UIEventListener.Get(addTeamBtn.gameObject).onClick = (GameObject a) =>
                 {
                     // Team membership is checked at click time, not when the entry is filled.
                     if(!GameCenter.teamMng.isInTeam)
                     {
                         GameCenter.teamMng.C2S_AskAddToTeam(_data.uid);
                     }
                     else
                     {
                         GameCenter.messageMng.AddClientMsg(1006); //已经在队伍中不能加入其他队伍
                     }                     
                 };
            }
        }

    }
    #endregion
}
