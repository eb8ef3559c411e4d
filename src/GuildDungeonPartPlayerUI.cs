/*
 * One player row for the guild dungeon lists, in two modes. SetDataApply drives agree, refuse and
 * kick buttons for the caller's list. SetDataPlayer drives waiting/joined markers, a quit button
 * and a position label.
 */
using UnityEngine;

public class GuildDungeonPartPlayerUI : MonoBehaviour {

	public UILabel playerName;
	public UILabel levLab;
	public UILabel gsLab;
	public UISprite playerIcon;
	public GameObject agreeBtn;
	public GameObject refuseBtn;
	public GameObject kickBtn;
	public GameObject quitBtn;
	public UILabel guildPlayerLev;
	public GameObject waitObj;
	public GameObject teamObj;

	public void SetDataApply(GuildNewDungeonData _info) {
		if (_info != null) {

			if (playerName != null) {
				playerName.text = _info.name;
			}

			if (levLab != null) {
				levLab.text = _info.lev.ToString();
			}

			if (gsLab != null) {
				gsLab.text = _info.gs.ToString();
			}

			if (playerIcon != null) {
				PlayerConfig refConfig = ConfigMng.Instance.GetPlayerConfig(_info.playerProf);
				if (refConfig != null) {
					playerIcon.spriteName = refConfig.res_head_Icon;
				}
			}

			// state true means accepted: only kick is offered; false offers agree and refuse
			// instead.
			if ( _info.state == true)
			{
				if(agreeBtn != null)
				{
					agreeBtn.SetActive (false);
				}
				if(refuseBtn != null)
				{
					refuseBtn.SetActive (false);
				}
				if(kickBtn != null)
				{
					kickBtn.SetActive (true);
				}
			}
			else
			{
				if(agreeBtn != null)
				{
					agreeBtn.SetActive (true);
				}
				if(refuseBtn != null)
				{
					refuseBtn.SetActive (true);
				}
				if(kickBtn != null)
				{
					kickBtn.SetActive (false);
				}
			}

			// On your own row all three buttons are hidden, overriding the state-based choice
			// above.
			if (GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID == _info.uid) {
				if(agreeBtn != null)
				{
					agreeBtn.SetActive (false);
				}
				if(refuseBtn != null)
				{
					refuseBtn.SetActive (false);
				}
				if(kickBtn != null)
				{
					kickBtn.SetActive (false);
				}
			}

			if ( null != agreeBtn) {
				// Handlers are assigned with =, so a reused row replaces its old handlers and acts
				// on the current _info.uid; agree sends 1 and refuse sends 0.
				UIEventListener.Get(agreeBtn.gameObject).onClick = (x) => {
					GameCenter.guildMng.C2S_RequestAgreeGuildCall(_info.uid,1);
				};
			}

			if ( null != refuseBtn) {
				UIEventListener.Get(refuseBtn.gameObject).onClick = (x) => {
					GameCenter.guildMng.C2S_RequestAgreeGuildCall(_info.uid,0);
				};
			}

			if ( null != kickBtn) {
				UIEventListener.Get(kickBtn.gameObject).onClick = (x) => {
					// Kicking is checked on the client: only the caller may do it, and others get
					// message 435.
					if (GameCenter.guildMng.CallPlayerID == GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID) {
						GameCenter.guildMng.C2S_RequestRefuseGuildCall(_info.uid);
					} else {
						//只有会长可以拒绝(踢)或同意
						GameCenter.messageMng.AddClientMsg(435);
					}
				};
			}

		}
	}

	public void SetDataPlayer(GuildNewDungeonData _info) {
		if (_info != null) {
			
			if (playerName != null) {
				playerName.text = _info.name;
			}
			
			if (levLab != null) {
				levLab.text = _info.lev.ToString();
			}
			
			if (gsLab != null) {
				gsLab.text = _info.gs.ToString();
			}
			
			if (playerIcon != null) {
				PlayerConfig refConfig = ConfigMng.Instance.GetPlayerConfig(_info.playerProf);
				if (refConfig != null) {
					playerIcon.spriteName = refConfig.res_head_Icon;
				}
			}

			// state true shows the joined marker and false shows the waiting marker.
			if ( _info.state == true) {
				if (waitObj != null) {
					waitObj.SetActive(false);
				}

				if (teamObj != null) {
					teamObj.SetActive(true);
				}
			} else {
				if (waitObj != null) {
					waitObj.SetActive(true);
				}
				
				if (teamObj != null) {
					teamObj.SetActive(false);
				}
			}

			// Your own row shows the quit button and hides the position label; other rows show the
			// position name from the authority config for _info.post.
			if (GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID == _info.uid) {
				if (null != quitBtn) {
					quitBtn.SetActive(true);
				}

				if (null != guildPlayerLev) {
					guildPlayerLev.gameObject.SetActive(false);
				}

			} else {
				if (null != quitBtn) {
					quitBtn.SetActive(false);
				}

				if (null != guildPlayerLev) {
					guildPlayerLev.gameObject.SetActive(true);
					AuthorityRef temp = ConfigMng.Instance.GetAuthority(_info.post);
					if (null != temp) {
						guildPlayerLev.text = temp.position;
					}
				}
			}


			// Replaced on every call, like the handlers in SetDataApply.
			if ( null != quitBtn) {
				UIEventListener.Get(quitBtn.gameObject).onClick = (x) => {
					GameCenter.guildMng.C2S_RequestQuitGuildCall();
				};
			}
		}
	}
}
