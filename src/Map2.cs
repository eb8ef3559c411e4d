/*
 * Runs a second map panel holding welfare, lucky-chest, market, mall and recharge buttons. Awake
 * wires each button's click to a UI switch and asks for online-reward data. Start sets the chest
 * red dot, the recharge label and the recharge red dot. The welfare tip and the online countdown
 * update only through events subscribed in OnEnable and removed in OnDisable. Each handler
 * recomputes its widget from GameCenter managers and keeps no state of its own.
 */
using System;
using UnityEngine;

public class Map2 : GUIBase
{
	public GameObject fuliBtn;

	public GameObject welfareTipOut;

	public UITimer OnlineTimer;

	public CanDisButton randChestBtn;

	public CanDisButton marketBtn;

	public GameObject chargeRewardBtn;

	public GameObject firstLab;

	public GameObject againLab;

	public GameObject greatValueLab;

	public GameObject rechargeRedPoint;

	public CanDisButton store;

	private void Awake()
	{
		mutualExclusion = false;
		if (fuliBtn != null)
		{
			UIEventListener.Get(fuliBtn).onClick = delegate
			{
				// The reward toggle is set before switching, so the reward screen opens on the
				// Sign page.
				GameCenter.commonRewardMng.RewardSystemTypeToggle = RewardSystemType.Sign;
				GameCenter.uIMng.SwitchToUI(GUIType.COMMONDREWARD);
				GameCenter.rechargeRewardMng.C2S_RequestFestivalData();
			};
		}
		if (randChestBtn != null)
		{
			UIEventListener.Get(randChestBtn.gameObject).onClick = delegate
			{
				GameCenter.uIMng.SwitchToUI(GUIType.RANDCHEST);
			};
		}
		if (store != null)
		{
			UIEventListener.Get(store.gameObject).onClick = delegate
			{
				GameCenter.uIMng.SwitchToUI(GUIType.MALL);
			};
		}
		if (marketBtn != null)
		{
			UIEventListener.Get(marketBtn.gameObject).onClick = delegate
			{
				GameCenter.uIMng.SwitchToUI(GUIType.MARKETWND);
			};
		}
		if (chargeRewardBtn != null)
		{
			UIEventListener.Get(chargeRewardBtn.gameObject).onClick = delegate
			{
				// Routing follows the recharge stage. In audit mode the recharge window opens
				// directly. With no charges yet, the charge-reward screen opens. Otherwise
				// ChargeFirstID and FirstRewardState together choose the window. Any other pair of
				// values opens nothing.
				if (!GameCenter.instance.isPassAuditModel)
				{
					if (GameCenter.rechargeRewardMng.ChargeTimes < 1)
					{
						GameCenter.uIMng.SwitchToUI(GUIType.CHARGEREWARD);
					}
					else if (GameCenter.rechargeRewardMng.ChargeFirstID == 1)
					{
						if (GameCenter.rechargeRewardMng.FirstRewardState == 1)
						{
							GameCenter.uIMng.SwitchToUI(GUIType.CHARGEREWARD);
						}
						else if (GameCenter.rechargeRewardMng.FirstRewardState == 2)
						{
							GameCenter.uIMng.SwitchToUI(GUIType.NEWREFILLRECHARGEWND);
						}
					}
					else if (GameCenter.rechargeRewardMng.ChargeFirstID == 2)
					{
						if (GameCenter.rechargeRewardMng.FirstRewardState == 1)
						{
							GameCenter.uIMng.SwitchToUI(GUIType.NEWREFILLRECHARGEWND);
						}
						else if (GameCenter.rechargeRewardMng.FirstRewardState == 2)
						{
							GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE);
						}
					}
				}
				else
				{
					GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE);
				}
			};
		}
		// The reply to this request drives OnlineTime and SetWelfareTip through
		// GetOnlineDataEvent.
		GameCenter.commonRewardMng.C2S_AskServerData(RewardSystemType.OnlineReward);
	}

	private void Start()
	{
		SetRedPoint();
		RefreshRechargeLab();
		RefRechargeRedPoint();
	}

	private void OnEnable()
	{
		// Open states are read before subscribing, so functions unlocked while disabled are
		// reflected.
		SetSysOpen();
		GameCenter.mainPlayerMng.UpdateOpenFun += new Action<int>(SysOpenFunction);
		GameCenter.mainPlayerMng.UpdateRedPointFun += new Action(SetRedPoint);
		GameCenter.commonHeroEquipMng.HeroEquipGsRedPiontEvent += new Action(SetWelfareTip);
		GameCenter.commonRewardMng.GetOnlineDataEvent += new Action(OnlineTime);
		// GetOnlineDataEvent carries two handlers, so a data update restarts the countdown and
		// recomputes the welfare tip.
		GameCenter.commonRewardMng.GetOnlineDataEvent += new Action(SetWelfareTip);
		GameCenter.commonRewardMng.GetPlayerLevelEvent += new Action(SetWelfareTip);
		GameCenter.commonRewardMng.OnGetSuccessEnevevt += new Action(SetWelfareTip);
		GameCenter.newDailySignMng.OnGetDailySignData += new Action(SetWelfareTip);
		GameCenter.rechargeRewardMng.OnFirstChargeEvent += new Action(RefreshRechargeLab);
		GameCenter.rechargeRewardMng.OnFirstSuccUpdate += new Action(RefreshRechargeLab);
		// A first charge both swaps the recharge label and re-evaluates the recharge red dot.
		GameCenter.rechargeRewardMng.OnFirstChargeEvent += new Action(RefRechargeRedPoint);
		GameCenter.investmentMng.ChargeP11RedPiontEvent += new Action(RefRechargeRedPoint);
		GameCenter.inventoryMng.DiamondBuyGoldSuccessEvent += new Action(SetRedPoint);
		GameCenter.mainPlayerMng.starCraftMng.OnTigerRedPointUpdate += new Action(SetRedPoint);
	}

	private void OnDisable()
	{
		// Each removal mirrors an addition in OnEnable. Delegates built from the same target and
		// method compare equal, so new instances unsubscribe correctly.
		GameCenter.mainPlayerMng.UpdateOpenFun -= new Action<int>(SysOpenFunction);
		GameCenter.mainPlayerMng.UpdateRedPointFun -= new Action(SetRedPoint);
		GameCenter.commonHeroEquipMng.HeroEquipGsRedPiontEvent -= new Action(SetWelfareTip);
		GameCenter.commonRewardMng.GetOnlineDataEvent -= new Action(OnlineTime);
		GameCenter.commonRewardMng.GetOnlineDataEvent -= new Action(SetWelfareTip);
		GameCenter.commonRewardMng.GetPlayerLevelEvent -= new Action(SetWelfareTip);
		GameCenter.commonRewardMng.OnGetSuccessEnevevt -= new Action(SetWelfareTip);
		GameCenter.newDailySignMng.OnGetDailySignData -= new Action(SetWelfareTip);
		GameCenter.rechargeRewardMng.OnFirstChargeEvent -= new Action(RefreshRechargeLab);
		GameCenter.rechargeRewardMng.OnFirstSuccUpdate -= new Action(RefreshRechargeLab);
		GameCenter.rechargeRewardMng.OnFirstChargeEvent -= new Action(RefRechargeRedPoint);
		GameCenter.investmentMng.ChargeP11RedPiontEvent -= new Action(RefRechargeRedPoint);
		GameCenter.inventoryMng.DiamondBuyGoldSuccessEvent -= new Action(SetRedPoint);
		GameCenter.mainPlayerMng.starCraftMng.OnTigerRedPointUpdate -= new Action(SetRedPoint);
	}

	private void SetSysOpen()
	{
		if (marketBtn != null)
		{
			marketBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Market));
		}
		if (randChestBtn != null)
		{
			randChestBtn.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Luck));
		}
		if (store != null)
		{
			store.SetOpenState(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Mall));
		}
	}

	/// <summary>
	/// Only Market, Luck and Mall are handled, and each only switches its button on. The Luck case
	/// also refreshes the chest red dot, which depends on lottery state.
	/// </summary>
	protected void SysOpenFunction(int ID)
	{
		FunctionType sysId = (FunctionType)ConfigMng.Instance.GetSysOpenRef(ID).sysId;
		switch (sysId)
		{
		case FunctionType.Market:
			if (marketBtn != null)
			{
				marketBtn.SetOpenState(true);
			}
			break;
		case FunctionType.Luck:
			if (randChestBtn != null)
			{
				randChestBtn.SetOpenState(true);
			}
			SetRedPoint();
			break;
		case FunctionType.Mall:
			if (store != null)
			{
				store.SetOpenState(true);
			}
			break;
		}
	}

	private void SetRedPoint()
	{
		if (randChestBtn != null)
		{
			// Any one of the four lottery red points, or a free gold draw, lights the chest dot.
			if (GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.EquipRewardTigerMachine) || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.LotteryEquipRewardFree) || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.HeroRewardTigerMachine) || GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.LotteryHeroRewardFree) || GameCenter.inventoryMng.GoldCanFree)
			{
				randChestBtn.SetRedPoint(true);
			}
			else
			{
				randChestBtn.SetRedPoint(false);
			}
		}
	}

	protected void SetWelfareTip()
	{
		bool active;
		// The checks short-circuit left to right. The first true result lights the tip, and the
		// later checks are not evaluated.
		if (!SetOnlineTip() && !SetSevenTip() && !SetPlayerLev() && !SetHeroEquipGsWilfareTip() && !DailySignTip())
		{
			active = false;
		}
		else
		{
			active = true;
		}
		if (welfareTipOut != null)
		{
			welfareTipOut.SetActive(active);
		}
	}

	protected bool DailySignTip()
	{
		// A CurDayState of 0 counts as a pending daily sign; any other value does not.
		return GameCenter.newDailySignMng.CurDayState == 0;
	}

	protected void OnlineTime()
	{
		int countdown = 0;
		System.Collections.Generic.List<OnlineRewardInfo> list = GameCenter.commonRewardMng.onlineInfoList;
		// The countdown comes from the first non-null entry with time still left. Time 600 with
		// curValue 450 gives 150 seconds. Entries already finished, where Time is at or below
		// curValue, are skipped.
		for (int i = 0; i < list.Count; i++)
		{
			OnlineRewardInfo onlineRewardInfo = list[i];
			if (onlineRewardInfo != null)
			{
				int timeLeft = onlineRewardInfo.Time - onlineRewardInfo.curValue;
				if (timeLeft > 0)
				{
					countdown = timeLeft;
					break;
				}
			}
		}
		// With every entry finished, countdown stays 0 and no timer starts.
		if (countdown > 0)
		{
			OnlineTimer.StartIntervalTimer(countdown);
			// On expiry the online data is asked for again. If the reply raises
			// GetOnlineDataEvent, this method runs again and picks the next entry.
			OnlineTimer.onTimeOut = delegate
			{
				GameCenter.commonRewardMng.C2S_AskServerData(RewardSystemType.OnlineReward);
			};
		}
	}

	protected bool SetOnlineTip()
	{
		return GameCenter.commonRewardMng.GetOnlineTimes() > 0;
	}

	protected bool SetSevenTip()
	{
		return GameCenter.commonRewardMng.GetSevenRedShow();
	}

	public bool SetPlayerLev()
	{
		return GameCenter.commonRewardMng.GetOnlineRedShow();
	}

	protected bool SetHeroEquipGsWilfareTip()
	{
		bool result = false;
		// The tip needs the Gift function open and ActivitiesTimes above 0. It then lights if any
		// of the three red-point lists has an entry.
		if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Gift) && GameCenter.commonHeroEquipMng.ActivitiesTimes > 0)
		{
			if (GameCenter.commonHeroEquipMng.HeroAwakeRedPoint.Count == 0 && GameCenter.commonHeroEquipMng.EquipImpRedPoint.Count == 0 && GameCenter.commonHeroEquipMng.GsImpRedPoint.Count == 0)
			{
				result = false;
			}
			else
			{
				result = true;
			}
		}
		return result;
	}

	/// <summary>
	/// This mirrors the routing in the recharge click handler. A player with no charges sees
	/// firstLab. With ID 1, state 1 shows firstLab and state 2 shows againLab. With ID 2, state 1
	/// shows againLab and state 2 shows greatValueLab.
	/// </summary>
	private void RefreshRechargeLab()
	{
		if (GameCenter.rechargeRewardMng.ChargeTimes < 1)
		{
			if (firstLab != null)
			{
				firstLab.SetActive(true);
			}
			if (againLab != null)
			{
				againLab.SetActive(false);
			}
			if (greatValueLab != null)
			{
				greatValueLab.SetActive(false);
			}
		}
		else if (GameCenter.rechargeRewardMng.ChargeFirstID == 1)
		{
			if (GameCenter.rechargeRewardMng.FirstRewardState == 1)
			{
				if (firstLab != null)
				{
					firstLab.SetActive(true);
				}
				if (againLab != null)
				{
					againLab.SetActive(false);
				}
				if (greatValueLab != null)
				{
					greatValueLab.SetActive(false);
				}
			}
			else if (GameCenter.rechargeRewardMng.FirstRewardState == 2)
			{
				if (firstLab != null)
				{
					firstLab.SetActive(false);
				}
				if (againLab != null)
				{
					againLab.SetActive(true);
				}
				if (greatValueLab != null)
				{
					greatValueLab.SetActive(false);
				}
			}
		}
		else if (GameCenter.rechargeRewardMng.ChargeFirstID == 2)
		{
			if (GameCenter.rechargeRewardMng.FirstRewardState == 1)
			{
				if (firstLab != null)
				{
					firstLab.SetActive(false);
				}
				if (againLab != null)
				{
					againLab.SetActive(true);
				}
				if (greatValueLab != null)
				{
					greatValueLab.SetActive(false);
				}
			}
			else if (GameCenter.rechargeRewardMng.FirstRewardState == 2)
			{
				if (firstLab != null)
				{
					firstLab.SetActive(false);
				}
				if (againLab != null)
				{
					againLab.SetActive(false);
				}
				if (greatValueLab != null)
				{
					greatValueLab.SetActive(true);
				}
			}
		}
	}

	private void RefRechargeRedPoint()
	{
		// FirstRewardState 1 on its own lights the dot, as does any entry in the four investment
		// red-point lists.
		if (GameCenter.rechargeRewardMng.FirstRewardState == 1 || GameCenter.investmentMng.DiamondInvestmentPoint.Count != 0 || GameCenter.investmentMng.MonthInvestmentRedPoint.Count != 0 || GameCenter.investmentMng.VipInvestmentPoint.Count != 0 || GameCenter.investmentMng.CumulativeRedPoint.Count != 0)
		{
			if (rechargeRedPoint != null)
			{
				rechargeRedPoint.SetActive(true);
			}
		}
		else if (rechargeRedPoint != null)
		{
			rechargeRedPoint.SetActive(false);
		}
	}

	/// <summary>
	/// SetWelfareTip and OnlineTime are not called directly here; they follow from the online data
	/// reply through their event subscriptions.
	/// </summary>
	public void OnSceneStateChange()
	{
		GameCenter.commonRewardMng.C2S_AskServerData(RewardSystemType.OnlineReward);
		SetRedPoint();
		RefreshRechargeLab();
		RefRechargeRedPoint();
	}
}
