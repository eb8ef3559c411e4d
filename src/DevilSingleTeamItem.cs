/*
 * Fills one row in the list of open devil teams from a devil_team_list entry. The row shows the
 * leader, the scene and the member count out of 5. Teams with state 1 are marked as fighting, and
 * state-0 teams with 5 or more members as full. For open teams it picks which action to show by
 * comparing the local player's level with the DevilRef for the leader's level, and by checking
 * devilTimes. The add and help buttons both end in the same join request.
 */
using UnityEngine;
using st.net.NetBase;

public class DevilSingleTeamItem : MonoBehaviour 
{
	public UILabel nameLabel;
	public UILabel levLabel;
	public UILabel sceneLabel;
	public UILabel numLabel;
	public UIButton addBtn;
	public GameObject fullGo;
	public GameObject fightingGo;
	public GameObject helpBtn;
	public GameObject highGo;
	public GameObject minLvGo;

	public void SetSingleTeamInfo(devil_team_list _data)
	{
		if(_data != null)
		{
			if(nameLabel != null)
			{
				nameLabel.text = _data.team_leader_name;
			}
			if(levLabel != null)
			{
				levLabel.text = _data.team_leader_lev.ToString();
			}
			if(sceneLabel != null)
			{
				 sceneLabel.text = _data.team_scene;
			}
			if(numLabel != null)
			{
				numLabel.text = _data.team_num + "/5";
			}

			if(fightingGo != null)
			{
				fightingGo.SetActive(_data.team_state == 1);
			}
			if(fullGo != null)
			{
				fullGo.SetActive(_data.team_state == 0 && _data.team_num >= 5);
			}

			// Example with a range of 40 to 50: with devilTimes 3, level 45 shows add, 55 shows
			// minLvGo and 35 shows highGo. With devilTimes 10, levels 45 and 55 show help instead.
			// If no DevilRef matches, the four action objects keep their previous state.
			if(_data.team_state == 0 && _data.team_num < 5)
			{
				DevilRef drf = ConfigMng.Instance.GetDevilRefFormLev(_data.team_leader_lev);
				if(drf != null)
				{
					int mainLev = GameCenter.mainPlayerMng.MainPlayerInfo.Level;
					bool minLvRef = mainLev >= drf.levelMin && mainLev <= drf.levelMax;
					if(helpBtn != null)
					{
						helpBtn.SetActive(mainLev >= drf.levelMin && GameCenter.devilTeamMng.devilTimes >= 10);
					}
					if(highGo != null)
					{
						highGo.SetActive(mainLev < drf.levelMin);
					}
					if(addBtn != null)
					{
						addBtn.gameObject.SetActive(minLvRef && GameCenter.devilTeamMng.devilTimes < 10);
					}
					if(minLvGo != null)
					{
						minLvGo.SetActive(mainLev > drf.levelMax && GameCenter.devilTeamMng.devilTimes < 10);
					}
				}
			}
			else
			{
				// Fighting or full teams hide all four action objects.
				if(helpBtn != null)
				{
					helpBtn.SetActive(false);
				}
				if(highGo != null)
				{
					highGo.SetActive(false);
				}
				if(addBtn != null)
				{
					addBtn.gameObject.SetActive(false);
				}
				if(minLvGo != null)
				{
					minLvGo.SetActive(false);
				}
			}
			if(addBtn != null)
			{
				// Assigned with =, so a reused row's button joins the team the row shows now.
				UIEventListener.Get(addBtn.gameObject).onClick = (GameObject a)=>{
					// Being in a normal team blocks joining with message 1027. Otherwise
					// IsInOtherMatching receives the join request as a callback.
					if(GameCenter.teamMng.isInTeam)
					{
						GameCenter.messageMng.AddClientMsg(1027);
					}
					else
					{
						GameCenter.devilTeamMng.IsInOtherMatching(()=>{GameCenter.devilTeamMng.C2S_ReqAddToDevilTeam((int)_data.team_id);});
					}
				};
			}
			if(helpBtn != null)
			{
				UIEventListener.Get(helpBtn.gameObject).onClick = (GameObject a)=>{
					// Help first asks for confirmation with message 1117, then runs the same
					// checks as the add button.
					GameCenter.messageMng.AddClientMsg(1117, (b)=>{
						if(GameCenter.teamMng.isInTeam)
						{
							GameCenter.messageMng.AddClientMsg(1027);
						}
						else
						{
							GameCenter.devilTeamMng.IsInOtherMatching(()=>{GameCenter.devilTeamMng.C2S_ReqAddToDevilTeam((int)_data.team_id);});
						}
					}, (c)=>{});
				};
			}
		}
	}
}
