/*
 * Fills one row of the friend invite list. SetDevilFriendItem copies the friend's name, level,
 * power and VIP into labels and resets the invite button to visible and the already-invited marker
 * to hidden. It takes the head icon and class name from the player config. On click, the friend is
 * invited only if their level meets the minimum of the DevilRef for the local player's level;
 * otherwise message 1038 is shown.
 */
using UnityEngine;

public class DevilFriendItem : MonoBehaviour 
{
	public UISprite iconSp;
	public UILabel nameLabel;
	public UILabel vipLabel;
	public UILabel levLabel;
	public UILabel fightLabel;
	public UILabel propLabel;
	public UIButton inviteFriendBtn;

	public GameObject hasInviteBtn;
	
	public void SetDevilFriendItem (MyFriendsInfo _data)
	{
		if(_data != null)
		{
			if(nameLabel != null)
			{
				// The "[b]" prefix is NGUI bold markup.
				nameLabel.text = "[b]" + _data.FriendsName;
			}
			if(levLabel != null)
			{
				levLabel.text = "[b]" + _data.FriendsLev;
			}
			if(fightLabel != null)
			{
				fightLabel.text = "[b]" + _data.FriendsGS;
			}
			if(vipLabel != null)
			{
				vipLabel.text = "[b]" + _data.FriendsVIP;
			}

			if(inviteFriendBtn != null)
			{
				inviteFriendBtn.gameObject.SetActive(true);
			}
			if(hasInviteBtn != null)
			{
				hasInviteBtn.SetActive(false);
			}

			// FriendsProp is used as the player config id. A missing config logs an error and
			// leaves the icon and class label as they were.
			PlayerConfig pconfig = ConfigMng.Instance.GetPlayerConfig(_data.FriendsProp);
			if(pconfig != null)
			{
				if(iconSp != null)
				{
					iconSp.spriteName = pconfig.res_head_Icon;
				}
				
				if(propLabel != null)
				{
					propLabel.text = pconfig.name;
				}
			}
			else
			{
				Debug.LogError("角色表中找不到id为：" + _data.FriendsProp + " 的配置");
			}
			if(inviteFriendBtn != null)
			{
				// Uses = so that a reused row replaces the previous friend's handler instead of
				// adding to it.
				UIEventListener.Get(inviteFriendBtn.gameObject).onClick = (GameObject a)=>{
					DevilRef drf = ConfigMng.Instance.GetDevilRefFormLev(GameCenter.mainPlayerMng.MainPlayerInfo.Level);
					if(drf != null)
					{
						if(_data.FriendsLev < drf.levelMin)
						{
							GameCenter.messageMng.AddClientMsg(1038);
						}
						else
						{
							GameCenter.devilTeamMng.C2S_InviteFriendToTeam(_data.FriendsID);
						}
					}
					// Runs even when drf is null or the level check fails, so the row shows as
					// invited after any click.
					if(inviteFriendBtn != null)
					{
						inviteFriendBtn.gameObject.SetActive(false);
					}
					if(hasInviteBtn != null)
					{
						hasInviteBtn.SetActive(true);
					}
				};
			}

		}
	}
}
