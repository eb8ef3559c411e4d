/*
 * Shows the end-of-run screen for a devil team, with the settlement reward items and a way to
 * leave or move on. Opening the window calls Refresh. Refresh picks the leader or member button
 * set from isDevilTeamLeader and rebuilds the item grid from the settlement manager's list. For
 * the leader it also starts a 15-second timer, and on timeout the timer requests the next scene
 * and hides the window. HandEvent binds the reward label to the devil-times event and both quit
 * buttons to one handler.
 */
using UnityEngine;

public class DevilFinishWnd : GUIBase 
{
	public UIButton quitBtn;
	public UIButton nextGoBtn;
	public UIButton memberQuitBtn;
	public UITimer quitWaitTimer;
	public UIGrid itemGird;
	public ItemUI itemPrefab;
	public GameObject leaderBtnGo;
	public GameObject memberBtnGo;
	public GameObject timeGo;
	public GameObject rewardLabel;
	
	private void Awake()
	{
		mutualExclusion = true;
		layer = GUIZLayer.NORMALWINDOW;
		if(nextGoBtn != null)
		{
			// Assigned with = in Awake, so this handler stays bound for the component's lifetime
			// rather than being bound and unbound in HandEvent like the quit buttons.
			UIEventListener.Get(nextGoBtn.gameObject).onClick = OnClickNextGoBtn;
		}
	}
	
	protected override void OnOpen ()
	{
		base.OnOpen ();
		Refresh();
	}
	
	protected override void OnClose ()
	{
		base.OnClose ();
	}

	protected override void HandEvent (bool _bind)
	{
		base.HandEvent (_bind);
		if(_bind)
		{
			// Each += here has a matching -= in the else branch, so reopening the window does not
			// stack handlers.
			GameCenter.devilTeamMng.OnGetDevilTimes += RefreshRewardLabel;
			if(quitBtn != null)
			{
				UIEventListener.Get(quitBtn.gameObject).onClick += OnClickQuitDGBtn;
			}
			if(memberQuitBtn != null)
			{
				UIEventListener.Get(memberQuitBtn.gameObject).onClick += OnClickQuitDGBtn;
			}
		}
		else
		{
			GameCenter.devilTeamMng.OnGetDevilTimes -= RefreshRewardLabel;
			if(quitBtn != null)
			{
				UIEventListener.Get(quitBtn.gameObject).onClick -= OnClickQuitDGBtn;
			}
			if(memberQuitBtn != null)
			{
				UIEventListener.Get(memberQuitBtn.gameObject).onClick -= OnClickQuitDGBtn;
			}
		}
	}
	
	/// <summary>
	/// Both quit buttons share this handler. The leader leaves at once. A member first sees client
	/// message 1031, and only its confirm callback sends the same three steps; the cancel callback
	/// does nothing.
	/// </summary>
	private void OnClickQuitDGBtn(GameObject _go)
	{
		if(GameCenter.devilTeamMng.isDevilTeamLeader)
		{
			GameCenter.devilTeamMng.C2S_ReqToOut();
			GameCenter.dungeonMng.C2S_RequestQuitDG();
			GameCenter.uIMng.HideGUI(GUIType.DEVILFINISHWND);
		}
		else
		{
			GameCenter.messageMng.AddClientMsg(1031, (a)=>{
				GameCenter.devilTeamMng.C2S_ReqToOut();
				GameCenter.dungeonMng.C2S_RequestQuitDG();
				GameCenter.uIMng.HideGUI(GUIType.DEVILFINISHWND);
				}, (a)=>{});
		}
	}

	private void OnClickNextGoBtn(GameObject _go)
	{
		// Asks for the team to move on, passing the scene the player is in now.
		GameCenter.devilTeamMng.C2S_ReqToChangeNext (GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);
	}

	private void RefreshRewardLabel()
	{
		if(rewardLabel != null)
		{
			// Shown only once devilTimes reaches 10; for example, 9 hides the label and 10 shows
			// it.
			rewardLabel.SetActive(GameCenter.devilTeamMng.devilTimes >= 10);
		}
	}

	private void Refresh()
	{
		if(leaderBtnGo != null)
		{
			leaderBtnGo.SetActive(GameCenter.devilTeamMng.isDevilTeamLeader);
		}
		if(memberBtnGo != null)
		{
			memberBtnGo.SetActive(!GameCenter.devilTeamMng.isDevilTeamLeader);
		}
		// Clears the last settlement's items, then adds one preview item per settlement entry.
		NGUITools.DestroyChildren(itemGird.transform);
		var dungeonList = GameCenter.settlementMng.dungeonSettlementList;
		if(dungeonList.Count != 0)
		{
			// Each entry becomes a preview EquipmentInfo, and the instance is parented under the
			// grid with its local position and scale reset so the grid's Reposition decides
			// placement.
			for (int i = 0; i < dungeonList.Count; i++) {
				EquipmentInfo eqinfo = new EquipmentInfo(dungeonList[i].DGSettlementItemID,dungeonList[i].DGSettlementItemNum,EquipmentBelongTo.PREVIEW);				
				ItemUI itemui = Instantiate(itemPrefab) as ItemUI;				
				itemui.transform.parent = itemGird.transform;				
				itemui.transform.localPosition = Vector3.zero;				
				itemui.transform.localScale = Vector3.one;				
				itemui.FillInfo(eqinfo);				
			}
			if(itemGird != null)
			{
				itemGird.Reposition();
			}
		}
		if(timeGo != null)
		{
			timeGo.SetActive(GameCenter.devilTeamMng.isDevilTeamLeader);
		}
		if(quitWaitTimer != null && GameCenter.devilTeamMng.isDevilTeamLeader)
		{
			// Leader only: if nothing is chosen within 15 seconds, the timeout sends the same
			// next-scene request as the next button and also hides the window. Members get no
			// timer.
			quitWaitTimer.StartIntervalTimer(15);
			quitWaitTimer.onTimeOut = (x)=>{
				GameCenter.devilTeamMng.C2S_ReqToChangeNext (GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);
				GameCenter.uIMng.HideGUI(GUIType.DEVILFINISHWND);
			};
		}
		// Called here as well as from the event, so the label matches the current count as soon as
		// the window opens.
		RefreshRewardLabel();
	}
}
