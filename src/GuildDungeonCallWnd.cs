/*
 * The call-settings window: the send button reads power and level from labels and a player count
 * from config, sends the call request to the server and closes the window. Cancel just closes it.
 */
using UnityEngine;

public class GuildDungeonCallWnd : GUIBase {

	public UILabel gsLab;
	public UILabel levLab;
	public UILabel playerLab;

	public GameObject canSendBtn;
	public GameObject cancleBtn;

	public UIPopupList propList;

	void Awake () {
		mutualExclusion = true;
		layer = GUIZLayer.NORMALWINDOW;

		if (canSendBtn != null) {
			UIEventListener.Get(canSendBtn.gameObject).onClick = ClickSend;
		}

		if (cancleBtn != null) {
			UIEventListener.Get(cancleBtn.gameObject).onClick = ClickCancle;
		}
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		Refresh();
	}

	protected override void OnClose()
	{
		base.OnClose();
	}

	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
	}

	void ClickSend(GameObject _obj) {
		int sendGs = 0;
		int sendLev = 0;
		// Sends 4 players when the label is missing or its text has no matching parameter config.
		int sendnum = 4;

		if (gsLab != null) {
			// int.Parse throws when the label text is not a whole number, so no request is sent
			// and the window stays open.
			sendGs = int.Parse(gsLab.text);
		}

		if (levLab != null) {
			sendLev = int.Parse(levLab.text);
		}

		if (playerLab != null) {
			string playerNumLab = playerLab.text;
			// The player label's text is the lookup key, and the config entry's val becomes the
			// player count.
			ParaConfigRef tempPara = ConfigMng.Instance.GetParaDesRef(playerNumLab);
			if (tempPara != null) {
				sendnum = (int)tempPara.val;
			}
		}

		// Argument order is level, then power, then count.
		GameCenter.guildMng.C2S_RequestGuildDungeonCall(sendLev,sendGs,sendnum);
		GameCenter.uIMng.HideGUI(GUIType.GUILDCALL);
	}

	void ClickCancle(GameObject _obj) {
		GameCenter.uIMng.HideGUI(GUIType.GUILDCALL);
	}

	void Refresh() {

	}
}
