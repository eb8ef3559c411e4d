/*
 * Runs a map panel of activity buttons. Awake wires each button's click to a UI switch and asks
 * the server for week-reward and climb-tower data. Start and OnSceneStateChange run the same chain
 * of refresh methods, and OnEnable hooks those methods to manager events that OnDisable unhooks.
 * Each refresh reads GameCenter managers and sets a button's visibility, red dot or open state.
 * Where visibility changes, it calls actGrid.Reposition so the remaining buttons close up.
 */
using System;
using UnityEngine;

public class Map1 : GUIBase
{
	public UIGrid actGrid;

	public CanDisButton everyDayChargeBtn;

	public GameObject tfBoxBtn;

	public GameObject tfBoxTip;

	public GameObject tfBoxEffectTip;

	public UITimer tfBoxtimer;

	public CanDisButton activityBtn;

	public GameObject actRedPoint;

	public CanDisButton chongbangBtn;

	public CanDisButton setWordsBtn;

	public CanDisButton adventureBtn;

	public CanDisButton duorenBtn;

	public GameObject matchWaitObj;

	private void Awake()
	{
		// Clearing mutualExclusion comes before any wiring; its effect is defined in GUIBase.
		mutualExclusion = false;
		if (everyDayChargeBtn != null)
		{
			UIEventListener.Get(everyDayChargeBtn.gameObject).onClick = delegate
			{
				GameCenter.uIMng.SwitchToUI(GUIType.EVERYDAYCHARGE);
			};
		}
		// tfBoxBtn is a plain GameObject, so it is passed to the listener directly rather than
		// through .gameObject.
		if (tfBoxBtn != null)
		{
			UIEventListener.Get(tfBoxBtn).onClick = delegate
			{
				GameCenter.uIMng.SwitchToUI(GUIType.TFBOX);
			};
		}
		if (activityBtn != null)
		{
			UIEventListener.Get(activityBtn.gameObject).onClick = delegate
			{
				GameCenter.uIMng.SwitchToUI(GUIType.GROWBOOK, SubGUIType.ACTIVITYEVERYDAYS);
				// The festival data request follows the switch, so the data is asked for each time
				// the activity screen opens.
				GameCenter.rechargeRewardMng.C2S_RequestFestivalData();
			};
		}
		if (chongbangBtn != null)
		{
			UIEventListener.Get(chongbangBtn.gameObject).onClick = delegate
			{
				// The first-open flag only clears on the first click. The red dot is hidden then
				// only if no other OpenServiceAct red point still needs it.
				if (GameCenter.openServiceMng.firstOpenServiceRed)
				{
					GameCenter.openServiceMng.firstOpenServiceRed = false;
					// chongbangBtn is checked again because the handler runs later, on click, and
					// the reference may be destroyed by then.
					if (!GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.OpenServiceAct) && chongbangBtn != null)
					{
						chongbangBtn.redPoint.SetActive(false);
					}
				}
				GameCenter.uIMng.SwitchToUI(GUIType.OPENSERVICEACT);
			};
		}
		if (adventureBtn != null)
		{
			UIEventListener.Get(adventureBtn.gameObject).onClick = delegate
			{
				GameCenter.uIMng.SwitchToUI(GUIType.ADVENTURE);
			};
		}
		if (duorenBtn != null)
		{
			UIEventListener.Get(duorenBtn.gameObject).onClick = delegate
			{
				GameCenter.uIMng.SwitchToUI(GUIType.MANYACTIVITIES);
			};
		}
		// These two requests go out once per Awake; OnSceneStateChange repeats them when the scene
		// state changes.
		GameCenter.taskMng.C2S_AskPostWeekRewardData();
		GameCenter.boxingClubMng.C2S_GetClimbTowerData();
	}

	private void Start()
	{
		// SetSystemOpen is absent here because OnEnable, which runs before Start, already calls
		// it.
		SetActivityRedPoint();
		TFBoxCountTime();
		RefEveryDayCharge();
		SetOpenServiceBtn();
		SetKaiFuRed();
		MatchWaiting();
		SetWeekCount();
	}

	private void OnEnable()
	{
		// Open states are read before subscribing, so a function unlocked while disabled still
		// shows as open.
		SetSystemOpen();
		// Every handler added here must have a matching removal in OnDisable. Otherwise the
		// managers keep calling into a disabled or destroyed panel.
		GameCenter.mainPlayerMng.UpdateOpenFun += new Action<int>(SysOpenFunction);
		GameCenter.treasureBookMng.GetCheckSucEvent += new Action(SetActivityRedPoint);
		GameCenter.treasureBookMng.GetActiveServerDataEvent += new Action(SetActivityRedPoint);
		GameCenter.inventoryMng.GetTFBoxInfoEvent += new Action(TFBoxCountTime);
		GameCenter.inventoryMng.GetTFBoxSucces += new Action(TFBoxCountTime);
		GameCenter.investmentMng.OnGetEveryDayChargeUpdate += new Action(RefEveryDayCharge);
		GameCenter.mainPlayerMng.UpdateRedPointFun += new Action(SetKaiFuRed);
		GameCenter.dungeonMng.OnSuccMatchBattleUpdate += new Action(MatchWaiting);
		GameCenter.dungeonMng.OnCancleBattleMatchUpdate += new Action(MatchWaiting);
		GameCenter.toppkMng.OnIsMatchEvent += new Action(MatchWaiting);
		GameCenter.taskMng.GetPostWeekRewardStateEvent += new Action(SetWeekCount);
		GameCenter.boxingClubMng.OnBoxClubFirsetReward += new Action(SetWeekCount);
		GameCenter.boxingClubMng.OnGetBoxClubInfo += new Action(SetWeekCount);
		GameCenter.taskMng.PostTaskChangeEvent += new Action(SetWeekCount);
		GameCenter.taskMng.GetTenCountRewardSuccessEvent += new Action(SetWeekCount);
		GameCenter.taskMng.GuildeTaskChangeEvent += new Action(SetWeekCount);
		GameCenter.taskMng.GetGuildeStarAndCountEvent += new Action(SetWeekCount);
		GameCenter.taskMng.CampTaskChangeEvent += new Action(SetWeekCount);
		GameCenter.taskMng.GetCampStarAndCountEvent += new Action(SetWeekCount);
		GameCenter.trialFarmMng.OnTrialHurtUpdate += new Action(SetWeekCount);
		GameCenter.devilTeamMng.OnGetDevilPlayerList += new Action(MatchWaiting);
	}

	private void OnDisable()
	{
		// Removal works with new delegate instances because C# delegates compare equal when they
		// share the same target and method.
		GameCenter.mainPlayerMng.UpdateOpenFun -= new Action<int>(SysOpenFunction);
		GameCenter.treasureBookMng.GetCheckSucEvent -= new Action(SetActivityRedPoint);
		GameCenter.treasureBookMng.GetActiveServerDataEvent -= new Action(SetActivityRedPoint);
		GameCenter.inventoryMng.GetTFBoxInfoEvent -= new Action(TFBoxCountTime);
		GameCenter.inventoryMng.GetTFBoxSucces -= new Action(TFBoxCountTime);
		GameCenter.investmentMng.OnGetEveryDayChargeUpdate -= new Action(RefEveryDayCharge);
		GameCenter.mainPlayerMng.UpdateRedPointFun -= new Action(SetKaiFuRed);
		GameCenter.dungeonMng.OnSuccMatchBattleUpdate -= new Action(MatchWaiting);
		GameCenter.dungeonMng.OnCancleBattleMatchUpdate -= new Action(MatchWaiting);
		GameCenter.toppkMng.OnIsMatchEvent -= new Action(MatchWaiting);
		GameCenter.taskMng.GetPostWeekRewardStateEvent -= new Action(SetWeekCount);
		GameCenter.boxingClubMng.OnBoxClubFirsetReward -= new Action(SetWeekCount);
		GameCenter.boxingClubMng.OnGetBoxClubInfo -= new Action(SetWeekCount);
		GameCenter.taskMng.PostTaskChangeEvent -= new Action(SetWeekCount);
		GameCenter.taskMng.GetTenCountRewardSuccessEvent -= new Action(SetWeekCount);
		GameCenter.taskMng.GuildeTaskChangeEvent -= new Action(SetWeekCount);
		GameCenter.taskMng.GetGuildeStarAndCountEvent -= new Action(SetWeekCount);
		GameCenter.taskMng.CampTaskChangeEvent -= new Action(SetWeekCount);
		GameCenter.taskMng.GetCampStarAndCountEvent -= new Action(SetWeekCount);
		GameCenter.trialFarmMng.OnTrialHurtUpdate -= new Action(SetWeekCount);
		GameCenter.devilTeamMng.OnGetDevilPlayerList -= new Action(MatchWaiting);
	}

	private void SetOpenServiceBtn()
	{
		// The button is hidden when ShowOrHideBtn returns true and shown when it returns false.
		bool flag = GameCenter.openServiceMng.ShowOrHideBtn();
		if (chongbangBtn != null)
		{
			chongbangBtn.gameObject.SetActive(!flag);
		}
		if (actGrid != null)
		{
			actGrid.Reposition();
		}
	}

	private void SetSystemOpen()
	{
		if (adventureBtn != null)
		{
			adventureBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Dragon));
		}
		if (duorenBtn != null)
		{
			duorenBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.BatteringRam));
		}
		if (activityBtn != null)
		{
			activityBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Growhappy));
		}
	}

	/// <summary>
	/// Only the three button functions are handled, and each case can only switch a button on.
	/// Other unlocked functions fall through the switch with no effect.
	/// </summary>
	protected void SysOpenFunction(int ID)
	{
		// The event passes a sys-open config ID, not a FunctionType, so it is mapped to its sysId
		// first.
		FunctionType sysId = (FunctionType)ConfigMng.Instance.GetSysOpenRef(ID).sysId;
		switch (sysId)
		{
		case FunctionType.Dragon:
			if (adventureBtn != null)
			{
				adventureBtn.SetOpenState(true);
			}
			break;
		case FunctionType.BatteringRam:
			if (duorenBtn != null)
			{
				duorenBtn.SetOpenState(true);
			}
			break;
		case FunctionType.Growhappy:
			if (activityBtn != null)
			{
				activityBtn.SetOpenState(true);
			}
			break;
		}
	}

	/// <summary>
	/// A box with RemainTime 120 at realtimeSinceStartup 3000.7 gives time 120 + 3000 = 3120. With
	/// no box in progress, time is 0 and the timer is hidden.
	/// </summary>
	protected void TFBoxCountTime()
	{
		TFBoxInfo curProccingBox = GameCenter.inventoryMng.GetCurProccingBox();
		tfBoxtimer.gameObject.SetActive(curProccingBox != null);
		int time = (curProccingBox != null) ? (curProccingBox.RemainTime + (int)Time.realtimeSinceStartup) : 0;
		if (curProccingBox != null)
		{
			// This overrides the line above and hides the timer when the box has no time left.
			tfBoxtimer.gameObject.SetActive(curProccingBox.RemainTime > 0);
			tfBoxtimer.StartTimer(time);
			if (time >= 0)
			{
				// The timeout closure captures curProccingBox and time. On expiry it marks that
				// box Open and hides the timer.
				tfBoxtimer.onTimeOut = delegate
				{
					GameCenter.inventoryMng.SetState(curProccingBox, TFBoxInfo.State.Open);
					tfBoxtimer.gameObject.SetActive(false);
					SetTFBoxTip(time);
				};
			}
		}
		// Both tips are refreshed on every call, whether or not a box is running.
		SetTFBoxffectTip();
		SetTFBoxTip(time);
	}

	protected void SetTFBoxTip(int _time)
	{
		// The tip shows only when boxes exist and no countdown is running. With 2 boxes and time 0
		// it shows; with time 3120 it is hidden.
		bool active = GameCenter.inventoryMng.tfBoxInfoList.Count > 0 && !(_time > 0);
		tfBoxTip.SetActive(active);
	}

	protected void SetTFBoxffectTip()
	{
		// The effect shows only when the box list is non-empty and IsHaveOtherActionBox returns
		// false.
		bool active = GameCenter.inventoryMng.tfBoxInfoList.Count <= 0 || GameCenter.inventoryMng.IsHaveOtherActionBox();
		tfBoxEffectTip.SetActive(!active);
	}

	private void RefEveryDayCharge()
	{
		if (GameCenter.investmentMng.everyDayChargeIsOpen)
		{
			if (everyDayChargeBtn != null)
			{
				everyDayChargeBtn.gameObject.SetActive(true);
			}
		}
		else if (everyDayChargeBtn != null)
		{
			everyDayChargeBtn.gameObject.SetActive(false);
		}
		if (everyDayChargeBtn != null)
		{
			// The red dot is on whenever EveryDayChargeRedPoint holds at least one entry.
			everyDayChargeBtn.SetRedPoint(GameCenter.investmentMng.EveryDayChargeRedPoint.Count != 0);
		}
		if (actGrid != null)
		{
			actGrid.Reposition();
		}
	}

	private void SetKaiFuRed()
	{
		SetOpenServiceRedTip();
	}

	private void SetOpenServiceRedTip()
	{
		if (chongbangBtn != null)
		{
			// The dot stays lit while the first-open flag is set, even with no OpenServiceAct red
			// point.
			chongbangBtn.redPoint.SetActive(GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.OpenServiceAct) || GameCenter.openServiceMng.firstOpenServiceRed);
		}
	}

	private void MatchWaiting()
	{
		if (matchWaitObj != null)
		{
			// Shown if any dungeon match is pending, a toppk match is running, or the devil match
			// state is 1 with an empty player list.
			matchWaitObj.SetActive(GameCenter.dungeonMng.MatchBattleIDList.Count != 0 || GameCenter.toppkMng.isMatchToppk || (GameCenter.devilTeamMng.curDevilMatchState == 1 && GameCenter.devilTeamMng.devilPlayerList.Count == 0));
		}
	}

	private void SetActivityRedPoint()
	{
		// A null CurActivityEveryDaysInfo leaves the dot off. The dot also needs the Growhappy
		// function to be open.
		bool flag = GameCenter.treasureBookMng.CurActivityEveryDaysInfo != null && (GameCenter.treasureBookMng.CurActivityEveryDaysInfo.IsHaveRewardCanGet || GameCenter.treasureBookMng.CurActivityEveryDaysInfo.IsHaveActivityDays);
		if (actRedPoint != null)
		{
			actRedPoint.SetActive(flag && GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Growhappy));
		}
	}

	protected void SetWeekCount()
	{
		if (adventureBtn != null)
		{
			// The dot lights for any of these: more than 10 posts with getTenCountReward 0 (11
			// posts, unclaimed), a guild or camp reward flag equal to 2, pending week-reward or
			// trial-hurt entries, or a club reward reported by BoxClubInfo.
			adventureBtn.SetRedPoint((GameCenter.taskMng.curPostCount > 10 && GameCenter.taskMng.getTenCountReward == 0) || GameCenter.taskMng.getguildeTenCountReward == 2 || GameCenter.taskMng.campGetTenCountReward == 2 || GameCenter.taskMng.weekRewardRedPointList.Count != 0 || GameCenter.trialFarmMng.trialsHurtRedPointList.Count != 0 || (GameCenter.boxingClubMng.BoxClubInfo != null && GameCenter.boxingClubMng.BoxClubInfo.GetRewardDot()));
		}
	}

	/// <summary>
	/// The same sequence as Awake's requests plus Start, rerun so the panel matches the new scene
	/// state.
	/// </summary>
	public void OnSceneStateChange()
	{
		GameCenter.taskMng.C2S_AskPostWeekRewardData();
		GameCenter.boxingClubMng.C2S_GetClimbTowerData();
		SetActivityRedPoint();
		TFBoxCountTime();
		RefEveryDayCharge();
		SetOpenServiceBtn();
		SetKaiFuRed();
		MatchWaiting();
		SetWeekCount();
	}
}
