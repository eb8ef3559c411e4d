/*
 * The window that lists players who joined a guild dungeon call. It lets the player who started
 * the call (CallPlayerID) start the dungeon, disband the call or open the call-settings window.
 * Awake requests dungeon info from the server and binds the buttons. Refresh runs on open and
 * whenever the guild manager raises its dungeon-player or new-dungeon event, and rebuilds the rows
 * from DungeonPlayerDic.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuildDungeonApplyWnd : GUIBase {

	public UILabel dungeonName;
	public UILabel playerNumLab;
	public GameObject startBtn;
	public GameObject disbangBtn;
	public GameObject calledBtn;
	public UIGrid grid;
	public GuildDungeonPartPlayerUI playerPrefab;
	/// <summary>
	/// Row cache keyed by player uid; entries are added and never removed, so a player who leaves
	/// keeps a hidden row.
	/// </summary>
	Dictionary<ulong, GuildDungeonPartPlayerUI> allItems = new Dictionary<ulong, GuildDungeonPartPlayerUI>();
	protected List<GuildNewDungeonData> selfList = new List<GuildNewDungeonData>();
	protected List<GuildNewDungeonData> playerList = new List<GuildNewDungeonData>();

	void Awake () {
		mutualExclusion = true;
		layer = GUIZLayer.NORMALWINDOW;
		// Asks the server for dungeon data up front, so the events that trigger Refresh can arrive
		// once the window is open.
		GameCenter.guildMng.C2S_RequestGuildDungeonInfo();

		if (startBtn != null) {
			UIEventListener.Get(startBtn.gameObject).onClick = ClickStart;
		}

		if (disbangBtn != null) {
			UIEventListener.Get(disbangBtn.gameObject).onClick = ClickDisband;
		}

		if (calledBtn != null) {
			UIEventListener.Get(calledBtn.gameObject).onClick = ClickCall;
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

	/// <summary>
	/// Refresh is bound to both guild manager events only while the window's events are bound, and
	/// removed when they are unbound.
	/// </summary>
	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);

		if (_bind)
		{
			GameCenter.guildMng.OnGetDungeonPlayerEvent += Refresh;
			GameCenter.guildMng.OnGetNewDungeonEvent += Refresh;
		}
		else
		{
			GameCenter.guildMng.OnGetDungeonPlayerEvent -= Refresh;
			GameCenter.guildMng.OnGetNewDungeonEvent -= Refresh;
		}
	}

	void ClickStart(GameObject _obj) {
        // Starting is ignored while already in a DUNGEONS scene, where Refresh also hides the
        // start button.
        if (GameCenter.curGameStage.SceneType == SceneType.DUNGEONS)
        {
            return;
        }

		// Only the caller may request entry; anyone else gets message 435.
		if (GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID == GameCenter.guildMng.CallPlayerID) {
			GameCenter.guildMng.C2S_RequestGuildIntoDungeon();
		} else {
			//请等会长点击开启副本
			GameCenter.messageMng.AddClientMsg(435);
		}
	}

	void ClickDisband(GameObject _obj) {
		if (GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID == GameCenter.guildMng.CallPlayerID) {
			GameCenter.guildMng.C2S_RequestDisbandGuildCall();
			// The window is closed right after the disband request, without waiting for a reply.
			GameCenter.uIMng.HideGUI(GUIType.GUILDDUNGEONAPPLY);
		} else {
			//只有会长才可以解散副本
			GameCenter.messageMng.AddClientMsg(435);
		}
	}

	void ClickCall(GameObject _obj) {
		if (GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID == GameCenter.guildMng.CallPlayerID) {
			// A nonzero SelectIndexID is copied to SelectDungeonIndexID before the call window
			// opens; with 0 the earlier value stays.
			if (GameCenter.guildMng.SelectIndexID != 0) {
				GameCenter.guildMng.SelectDungeonIndexID = GameCenter.guildMng.SelectIndexID;
			}
			GameCenter.uIMng.GenGUI(GUIType.GUILDCALL,true);
		} else {
			//只有会长才可以召唤
			GameCenter.messageMng.AddClientMsg(435);
		}
	}

	void Refresh() {

        GuildDungeonRef refObj = ConfigMng.Instance.GetGuildDungeonTeamRef(GameCenter.guildMng.SelectIndexID);

        // With no config for the selected index, the dungeon name label keeps its previous text.
        if ( null != refObj)
        {
            dungeonName.text = refObj.teamCopyName;
        }

        FDictionary showList = GameCenter.guildMng.MyGuildInfo.DungeonPlayerDic;

		if ( null != playerNumLab ) {
			// Shows how many entries DungeonPlayerDic holds.
			playerNumLab.text = GameCenter.guildMng.MyGuildInfo.DungeonPlayerDic.Count.ToString();
		}

		int i = 0;
		// Every grid child is hidden first; only players still in the dictionary are shown again
		// below.
		for (i = 0; i < grid.transform.childCount; i++) {
			grid.transform.GetChild(i).gameObject.SetActive(false);
		}

		foreach (GuildNewDungeonData tempInfo in showList.Values) {
			// A new uid gets a fresh row; a known uid has its cached row refilled and shown again.
			if (!allItems.ContainsKey(tempInfo.uid)) {
				GuildDungeonPartPlayerUI temp = CreateNew(tempInfo, grid.transform);
				temp.SetDataApply(tempInfo);
				allItems.Add(tempInfo.uid, temp);
			} else {
				allItems[tempInfo.uid].SetDataApply(tempInfo);
				allItems[tempInfo.uid].gameObject.SetActive(true);
			}
		}

		if (grid != null) {
			grid.Reposition();
		}

        if (GameCenter.curGameStage.SceneType == SceneType.DUNGEONS)
        {
             if (startBtn != null) {
                startBtn.SetActive(false);
             }
        }
        else
        {
            if (startBtn != null)
            {
                startBtn.SetActive(true);
            }
        }
	}

	/// <summary>
	/// Parents the new row under _parent, resets its local position and scale, and activates it;
	/// the caller fills in the data.
	/// </summary>
	public GuildDungeonPartPlayerUI CreateNew(GuildNewDungeonData _info,Transform _parent)
	{
		GuildDungeonPartPlayerUI temp = Instantiate(playerPrefab) as GuildDungeonPartPlayerUI;
		temp.transform.parent = _parent;
		temp.transform.localPosition = Vector3.zero;
		temp.transform.localScale = Vector3.one;
		temp.gameObject.SetActive(true);

		return temp;
	}
}
