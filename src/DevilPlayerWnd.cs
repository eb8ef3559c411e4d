/*
 * Runs the team lobby before a devil run, with member slots, the leader's recruit and start
 * buttons, the count out of 10 and a friend invite panel. OnOpen asks the server for the count,
 * draws the slots and resumes any recruit cooldown. After that, the player-list and count events
 * from devilTeamMng redraw the window through HandEvent. Each slot receives CreateFriendAndRefresh
 * as a callback, which opens the friend panel and fills it with friends not already in the team.
 * Recruiting stores a cooldown in devilTeamMng, and coldTimer counts it down.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class DevilPlayerWnd : GUIBase 
{
	public DevilTeamPlayerItem[] devilTeamPlayer;
	public UIButton recruitBtn;
	public UIButton quitTeamBtn;
	public UIButton startBtn;
	public UILabel numLabel;
	public GameObject friendGo;
	public UIGrid friendGird;
	public GameObject friendPrefab;
	public GameObject closeFriendBtn;
	public UIButton closeBtn;
	public UITimer coldTimer;
	public GameObject noFriendGo;

	/// <summary>
	/// Pool of friend rows. It grows only when more friends need showing than rows exist, and spare
	/// rows are hidden, not destroyed.
	/// </summary>
	private List<DevilFriendItem> myFriendList = new List<DevilFriendItem>();
	
	private void Awake()
	{
		mutualExclusion = true;
		layer = GUIZLayer.NORMALWINDOW;
		if(recruitBtn != null)
		{
			UIEventListener.Get(recruitBtn.gameObject).onClick = OnClickRecruitBtn;
		}
		if(quitTeamBtn != null)
		{
			UIEventListener.Get(quitTeamBtn.gameObject).onClick = OnClickTeamBtn;
		}
		if(startBtn != null)
		{
			UIEventListener.Get(startBtn.gameObject).onClick = OnClickStartBtn;
		}
		if(closeFriendBtn != null)
		{
			UIEventListener.Get(closeFriendBtn).onClick = OnClickCloseFriendBtn;
		}
		if(closeBtn != null)
		{
			UIEventListener.Get(closeBtn.gameObject).onClick = TryClose;
		}
	}
	
	protected override void OnOpen ()
	{
		base.OnOpen ();
		// The answer arrives later through OnGetDevilTimes, which calls RefreshTimes; numLabel is
		// not set here.
		GameCenter.devilTeamMng.C2S_GetDevilTimes();
		RefreshDevilPlayer();
		RefreshColdTime();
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
			GameCenter.devilTeamMng.OnGetDevilPlayerList += RefreshDevilPlayer;
			GameCenter.devilTeamMng.OnGetDevilTimes += RefreshTimes;
		}
		else
		{
			GameCenter.devilTeamMng.OnGetDevilPlayerList -= RefreshDevilPlayer;
			GameCenter.devilTeamMng.OnGetDevilTimes -= RefreshTimes;
		}
	}
	
	private void OnClickRecruitBtn(GameObject _go)
	{
		GameCenter.devilTeamMng.C2S_AskRecruitPlayer();
		// Besides the recruit request, posts a chat message with the level range of the DevilRef
		// for the local player's level as "min|max", along with the team id.
		DevilRef drf = ConfigMng.Instance.GetDevilRefFormLev(GameCenter.mainPlayerMng.MainPlayerInfo.Level);
		if(drf != null)
		{
			GameCenter.chatMng.C2S_SendDevilTeamMessage(drf.levelMin+"|"+drf.levelMax,GameCenter.devilTeamMng.devilTeamId);
		} 
		// The cooldown must be stored in devilTeamMng before RefreshColdTime reads curColdTime
		// back.
		GameCenter.devilTeamMng.SetCurTeamColdTime(1);
		RefreshColdTime();
	}
	
	private void OnClickTeamBtn(GameObject _go)
	{
		// The leader disbands the team; anyone else only leaves it.
		if(GameCenter.devilTeamMng.isDevilTeamLeader)
		{
			GameCenter.devilTeamMng.C2S_DissolveDevilTeam();
		}
		else
		{
			GameCenter.devilTeamMng.C2S_LeaveDevilTeam();
		}
	}
	
	private void OnClickStartBtn(GameObject _go)
	{
		// With fewer than 5 members, message 1070 is shown and the game starts only from its
		// confirm callback. A team of 5 starts at once.
		if(GameCenter.devilTeamMng.devilPlayerList.Count < 5)
		{
			GameCenter.messageMng.AddClientMsg(1070, (a)=>{
				GameCenter.devilTeamMng.C2S_StartToDevilGame();
				});
		}
		else
		{
			GameCenter.devilTeamMng.C2S_StartToDevilGame();
		}
	}
	
	private void OnClickCloseFriendBtn(GameObject _go)
	{
		if(friendGo != null)
		{
			friendGo.SetActive(false);
		}
	}
	
	private void RefreshDevilPlayer()
	{
		// Any player-list change closes the friend panel. Opening it again through a slot rebuilds
		// it against the new member set.
		if(friendGo != null && friendGo.activeSelf)
		{
			friendGo.SetActive(false);
		}
		List<devil_team_des> sortList = GameCenter.devilTeamMng.GetSortDevilList();
		// Slot i shows the i-th sorted member. For example, with 3 members and 5 slots, slots 0 to
		// 2 show players, and slots 3 and 4 show the add-player state with null data.
		for (int i = 0; i < devilTeamPlayer.Length; i++) {
			if(devilTeamPlayer[i] != null)
			{
				if(sortList.Count > i)
				{
					if(devilTeamPlayer[i].addPlayerGo != null)
					{
						devilTeamPlayer[i].addPlayerGo.SetActive(false);
					}
					if(devilTeamPlayer[i].HavePlayerGo != null)
					{
						devilTeamPlayer[i].HavePlayerGo.SetActive(true);
					}
					devilTeamPlayer[i].SetDevilTeamPlayerInfo(sortList[i],CreateFriendAndRefresh);
				}
				else
				{
					if(devilTeamPlayer[i].addPlayerGo != null)
					{
						devilTeamPlayer[i].addPlayerGo.SetActive(true);
					}
					if(devilTeamPlayer[i].HavePlayerGo != null)
					{
						devilTeamPlayer[i].HavePlayerGo.SetActive(false);
					}
					devilTeamPlayer[i].SetDevilTeamPlayerInfo(null,CreateFriendAndRefresh);
				}
			}
		}
		bool isLeader = GameCenter.devilTeamMng.isDevilTeamLeader;
		if(recruitBtn != null)
		{
			// Recruit is shown to the leader only while the team has fewer than 5 members. Start
			// is shown to the leader once at least one member is listed.
			recruitBtn.gameObject.SetActive(isLeader && sortList.Count < 5);
		}
		if(startBtn != null)
		{
			startBtn.gameObject.SetActive(isLeader && sortList.Count >= 1);
		}
	}

	private void RefreshTimes()
	{
		if(numLabel != null)
		{
			// Shown against a fixed 10, for example "3/10".
			numLabel.text = GameCenter.devilTeamMng.devilTimes + "/10";
		}
	}
	
	private void CreateFriendAndRefresh()
	{
		if(friendGo != null)
		{
			friendGo.SetActive(true);
		}

		// Every pooled row is hidden first, so rows left from a longer earlier list stay hidden.
		for (int i = 0; i < myFriendList.Count; i++) {
			if(myFriendList[i] != null)
			{
				myFriendList[i].gameObject.SetActive(false);
			}
		}

		List<MyFriendsInfo> myFriendsList = GameCenter.newMyFriendMng.myFriendsList;
		int myFriendIndex = 0;
		for (int i = 0; i < myFriendsList.Count; i++) {
			// Friends already in devilPlayerDic are skipped. myFriendIndex counts only the shown
			// friends, so the rows stay packed with no gaps.
			if(!GameCenter.devilTeamMng.devilPlayerDic.ContainsKey(myFriendsList[i].FriendsID))
			{
				if(myFriendList.Count <= myFriendIndex)
				{
					GameObject go = Instantiate(friendPrefab) as GameObject;
					DevilFriendItem dfi = go.GetComponent<DevilFriendItem>();
					go.transform.parent = friendGird.transform;
					go.transform.localPosition = Vector3.zero;
					go.transform.localScale = Vector3.one;
					myFriendList.Add(dfi);
				}
				myFriendList[myFriendIndex].gameObject.SetActive(true);
				myFriendList[myFriendIndex].SetDevilFriendItem(myFriendsList[i]);
				myFriendIndex++;
			}
		}
		if(noFriendGo != null)
		{
			// Depends on the whole friend list, so if every friend is already in the team, neither
			// rows nor the empty-state object show.
			noFriendGo.SetActive(myFriendsList.Count == 0);
		}

		if(friendGird != null)
		{
			friendGird.Reposition();
		}
	}

	private void RefreshColdTime()
	{
		// Seconds left, from curColdTime minus the whole seconds of Time.time. For example,
		// curColdTime 130 at Time.time 100.4 gives 30.
		int _time = GameCenter.devilTeamMng.curColdTime - (int)Time.time;
		if(coldTimer != null)
		{
			if(_time > 0)
			{
				recruitBtn.isEnabled = false;
				coldTimer.gameObject.SetActive(true);
				coldTimer.StartIntervalTimer(_time);
				// On timeout the stored cooldown is reset through SetCurTeamColdTime(0) and
				// recruiting is enabled again.
				coldTimer.onTimeOut = (a)=>{
					GameCenter.devilTeamMng.SetCurTeamColdTime(0);
					coldTimer.gameObject.SetActive(false);
					recruitBtn.isEnabled = true;
				};
			}
			else
			{
				// When no time remains the timer is hidden, but recruitBtn.isEnabled is not
				// changed here.
				coldTimer.gameObject.SetActive(false);
			}
		}
	}
}
