/*
 * One row view reused by three lists: open rift teams, members of the player's big rift team, and
 * friends that can be invited. Each refresh method fills only the labels and sprites that are
 * assigned and does nothing when given null. Click handlers are set with onClick = rather than +=.
 * Refreshing a reused row therefore replaces its previous handler, and each closure keeps the data
 * object it was built with.
 */
using UnityEngine;
using st.net.NetBase;

public class RiftTeamItem : MonoBehaviour 
{
    public UILabel riftNameLab;
    public UILabel teamLeaderLab;
    public UILabel teamLvLab;
    public UILabel gsLab;
    public UILabel pepopleNum;
    public UIButton joinTeamBtn;

    public GameObject leaderGo;
    public UISprite headIconSp;
    public GameObject forceQuitBtn;


    public UIToggle friendTog;

	public void RefreshTeamItem(secret_team_info _data)
    {
        if(_data != null)
        {
            if (riftNameLab != null)
            {
                // The team target is looked up as a rift activity id; if no config is found the
                // label keeps its earlier text.
                RiftActRef riftActRef = ConfigMng.Instance.GetRiftActDataFromId((int)_data.target);
                if (riftActRef != null)
                {
                    riftNameLab.text = riftActRef.riftName;
                }
            }

            if(teamLeaderLab != null)
            {
                teamLeaderLab.text = _data.leader_name;
            }

            if(teamLvLab != null)
            {
                teamLvLab.text = _data.lev.ToString();
            }
            if(gsLab != null)
            {
                gsLab.text = _data.gs.ToString();
            }
            if(pepopleNum != null)
            {
                // Shows the member count out of a fixed 5, for example 3/5.
                pepopleNum.text = _data.member_num + "/5";
            }

            if(joinTeamBtn != null)
            {
                UIEventListener.Get(joinTeamBtn.gameObject).onClick = delegate(GameObject a)
                    {
                        // Joining is checked locally first: the player's level, then fight value,
                        // must reach the team's values; the first failure shows its client message
                        // and sends nothing, so only a player meeting both asks the leader to
                        // join.
                        if (GameCenter.mainPlayerMng.MainPlayerInfo.Level < _data.lev)
                        {
                            GameCenter.messageMng.AddClientMsg(13);

                            return;
                        }

                        if (GameCenter.mainPlayerMng.MainPlayerInfo.FightValue < _data.gs)
                        {
                            GameCenter.messageMng.AddClientMsg(1116);

                            return;
                        }

                        GameCenter.teamMng.C2S_TeamJoin(_data.leader_id);
                    };
            }
        }
    }

    //大秘境的队伍队员显示
    public void RefreshBigRiftTeamItem(TeamMenberInfo _info)
    {
        if (_info != null)
        {
            if (teamLeaderLab != null)
            {
                teamLeaderLab.text = _info.baseInfo.name;
            }

            if (leaderGo != null)
            {
                // The leader marker is shown only on the row whose uid equals the team's leader
                // id.
                leaderGo.SetActive(_info.baseInfo.uid == GameCenter.teamMng.LeaderId);
            }

            if (teamLvLab != null)
            {
                teamLvLab.text = _info.baseInfo.lev.ToString();
            }

            if (gsLab != null)
            {
                gsLab.text = _info.baseInfo.fighting.ToString();
            }

            PlayerConfig playerCfg = ConfigMng.Instance.GetPlayerConfig((int)_info.baseInfo.prof);
            if (playerCfg != null && headIconSp != null)
            {
                headIconSp.spriteName = playerCfg.res_head_Icon;
            }

            if (forceQuitBtn != null)
            {
                // The kick button appears only for a local leader and never on the leader's own
                // row; the handler is bound whether or not it is visible.
                forceQuitBtn.SetActive(GameCenter.teamMng.isLeader && _info.baseInfo.uid != GameCenter.teamMng.LeaderId);
                UIEventListener.Get(forceQuitBtn).onClick = delegate(GameObject a) {
                    GameCenter.teamMng.C2S_TeamForceOut(_info.baseInfo.uid);
                };
            }

        }
    }

    //大秘境的队伍邀请好友信息显示
    public void RefreshBigRiftFriendItem(MyFriendsInfo _info,System.Action<bool,MyFriendsInfo> _callBack)
    {
        if (_info != null)
        {
            if (riftNameLab != null)
            {
                // Friend rows put the friend's name in the rift name label.
                riftNameLab.text = _info.FriendsName;
            }

            if (teamLvLab != null)
            {
                teamLvLab.text = _info.FriendsLev.ToString();
            }

            PlayerConfig playerCfg = ConfigMng.Instance.GetPlayerConfig(_info.FriendsProp);
            if(playerCfg != null && headIconSp != null)
            {
                headIconSp.spriteName =playerCfg.res_head_Icon;
            }

            //反选按钮
            if(friendTog != null)
            {
                // The toggle is cleared on every refresh so a reused row does not keep an earlier
                // selection.
                friendTog.Set(false);
            }

            if (friendTog != null)
            {
                UIEventListener.Get(friendTog.gameObject).onClick = delegate(GameObject a)
                    {
                        // The callback gets the toggle's value as read when this handler runs,
                        // together with this row's friend; with a null callback the click does
                        // nothing.
                        if (_callBack != null )
                        {
                            _callBack(friendTog.value,_info);
                        }
                    };
            }
        }
    }
}
