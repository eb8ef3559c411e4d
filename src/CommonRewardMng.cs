/*
 * Keeps the client's view of the seven-day login, player-level and online reward systems in step
 * with the server. CreateNew either builds a new manager or re-initialises the one already held by
 * GameCenter. Init fills each list from a config table for the player's profession, registers the
 * network handlers and a level-change listener, and then asks the server for the state of all
 * three systems. Server replies go through S2C_GetRewardSeverData, which marks claimed entries,
 * pushes the current progress value into every entry, sorts the list and raises an event. Claims
 * are sent by the C2S methods, and S2C_GotSuccess applies each confirmed claim, plays the reward
 * effect and raises success events.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 奖励系统管理，包括七日登陆，等级奖励等
/// </summary>
public 	class 	CommonRewardMng 
{
	/// <summary>
	/// Set from rewards_state on each seven-day data reply, and reset to 0 by both Init and
	/// UnRegist.
	/// </summary>
	protected	int	 curLoginSevenDays;	//当前已领取天数

	/// <summary>
	/// 当前系统类型
	/// </summary>
	protected RewardSystemType rewardSystemType = RewardSystemType.SevenDaysReward;
	/// <summary>
	/// Init and UnRegist both put this back to SevenDaysReward.
	/// </summary>
	public	RewardSystemType	RewardSystemTypeToggle
	{
		get{ return rewardSystemType; }
		set{ rewardSystemType = value; }
	}
	public	int CurLoginSevenDays
	{
		get{ return curLoginSevenDays; }
		set{ curLoginSevenDays = value; }
	}

	/// <summary>
	/// 七天登陆信息
	/// </summary>
	public	List<SevenDaysRewardInfo> sevenDaysInfoList = new List<SevenDaysRewardInfo>();
	/// <summary>
	/// 等级奖励信息
	/// </summary>
	public	List<PlayerLevelRewardInfo> playerLevelInfoList = new List<PlayerLevelRewardInfo>();
	/// <summary>
	/// 在线奖励信息
	/// </summary>
	public	List<OnlineRewardInfo> onlineInfoList = new List<OnlineRewardInfo>();

	public 	System.Action	OnGetSevenDaysDate;
	/// <summary>
	/// Reset to 0 by Init.
	/// </summary>
	public	int				SynchroTime;		//主动向服务器同步时间
	public 	System.Action	GetPlayerLevelEvent;
	public 	System.Action	GetOnlineDataEvent;

	public 	System.Action				OnGetOnlineRewardId;
	/// <summary>
	/// Written from the d509 rewardid just before OnGetOnlineRewardId fires, so listeners should
	/// read it inside that callback.
	/// </summary>
	public	int				OnlineId;

	public	System.Action	OnGetSuccessEnevevt;
	public	System.Action<SevenDaysRewardInfo>		GetSevenDaysSuccessEvent;
	public	System.Action<PlayerLevelRewardInfo>	GetPlayerLevelSuccessEvent;
	public	System.Action<OnlineRewardInfo>		GetOnlineSuccessEvent;

	public	CommonRewardMng(){}
	/// <summary>
	/// 实例化奖励管理
	/// </summary>
	public	static	CommonRewardMng	CreateNew(MainPlayerMng _mng)
	{
		// With no player manager, the error is logged and null is returned, so callers must check
		// the result.
		if (_mng == null)
		{
			Debug.LogError("主角管理类为空，构造CommonRewardMng失败，程序：张明");
			return null;
		}

		// When a manager already exists, UnRegist first removes its old handlers and listener so
		// Init does not register them twice. The same instance is then re-initialised and
		// returned, so references held elsewhere stay usable.
		if (GameCenter.commonRewardMng == null)
		{
			CommonRewardMng mng = new CommonRewardMng();
			mng.Init(_mng);
			return mng;
		}
		else
		{
			GameCenter.commonRewardMng.UnRegist(_mng);
			GameCenter.commonRewardMng.Init(_mng);
			return GameCenter.commonRewardMng;
		}
	}
	/// <summary>
	/// 初始化
	/// </summary>
	private void Init(MainPlayerMng _mng)
	{
		// The lists are cleared because a re-init on an existing instance would otherwise append
		// every config row a second time.
		this.sevenDaysInfoList.Clear();
		this.playerLevelInfoList.Clear();
		this.onlineInfoList.Clear();

		this.CurLoginSevenDays = 0;

		this.SynchroTime = 0;

		this.InitSevenDaysInfoList(_mng);
		this.InitPlayerLevelInfoList(_mng);
		this.InitOnlineInfoList(_mng);

		// Registers handlers for message ids. UnRegist removes exactly these four pairs, so the
		// two lists must be changed together.
		MsgHander.Regist(53537, S2C_GotSuccess);	//领取成功
		MsgHander.Regist(53538, S2C_GetRewardSeverData);
		MsgHander.Regist(53616, S2C_OpenShareGameWnd);
		MsgHander.Regist(54537, S2C_GetOnlineRewardId);

		// Every base-attribute update now reaches AskPlayerLevelRewardData, which re-queries the
		// level reward state only when the level changed.
		_mng.MainPlayerInfo.OnBaseUpdate += AskPlayerLevelRewardData;

		//初始化当前数据状态
		this.C2S_AskServerData(RewardSystemType.SevenDaysReward);
		// One state query per system. These are sent after the lists are built and the handlers
		// registered, so the replies in S2C_GetRewardSeverData find entries to update.
		this.C2S_AskServerData(RewardSystemType.PlayerLevelReward);
		this.C2S_AskServerData(RewardSystemType.OnlineReward);

		RewardSystemTypeToggle = RewardSystemType.SevenDaysReward;
	}
	/// <summary>
	/// 初始化七日登陆信息
	/// </summary>
	protected	void	InitSevenDaysInfoList(MainPlayerMng _mng)
	{
		FDictionary dailyRewardTable = ConfigMng.Instance.GetDailyRewardRefTable();
		foreach(DailyRewardRef objDaliy in dailyRewardTable.Values)
		{
			// One entry per config row, built for the player's profession. The list keeps the
			// table's enumeration order until the first server reply sorts it.
			SevenDaysRewardInfo info = new SevenDaysRewardInfo(objDaliy, _mng.MainPlayerInfo.Prof);
			if (info != null)
			{
				this.sevenDaysInfoList.Add(info);

			}
		}
	}
	/// <summary>
	/// 初始化玩家等级信息
	/// </summary>
	protected	void	InitPlayerLevelInfoList(MainPlayerMng _mng)
	{
		FDictionary levelRewardTable = ConfigMng.Instance.GetLevelRewardTable();
		foreach(LevelRewardRef objLevel in levelRewardTable.Values)
		{
			PlayerLevelRewardInfo info = new PlayerLevelRewardInfo(objLevel, _mng.MainPlayerInfo.Prof);
			if (info != null)
			{
				this.playerLevelInfoList.Add(info);
			}
		}
	}
	/// <summary>
	/// 初始化在线奖励信息
	/// </summary>
	protected	void	InitOnlineInfoList(MainPlayerMng _mng)
	{
		FDictionary onlineRewardTable = ConfigMng.Instance.GetOnlineRewardTable();
		foreach(OnlineRewardRef objOnline in onlineRewardTable.Values)
		{
			OnlineRewardInfo info = new OnlineRewardInfo(objOnline, _mng.MainPlayerInfo.Prof);
			if (info != null)
			{
				onlineInfoList.Add(info);
			}
		}
	}
	/// <summary>
	/// 注销消息
	/// </summary>
	private	void	UnRegist(MainPlayerMng _mng)
	{
		// Must mirror the registrations made in Init, or later re-inits would leave duplicate
		// handlers behind.
		_mng.MainPlayerInfo.OnBaseUpdate -= AskPlayerLevelRewardData;

		MsgHander.UnRegist(53537, S2C_GotSuccess);	//领取成功
		MsgHander.UnRegist(53538, S2C_GetRewardSeverData);
		MsgHander.UnRegist(53616, S2C_OpenShareGameWnd);
		MsgHander.UnRegist(54537, S2C_GetOnlineRewardId);

		this.CurLoginSevenDays = 0;

		RewardSystemTypeToggle = RewardSystemType.SevenDaysReward;
	}
	#region 领取奖励
	/// <summary>
	/// 服务器返回奖励数据
	/// </summary>
	protected	void	S2C_GetRewardSeverData(st.net.NetBase.Pt _pt)
	{
		pt_rewards_return_d122 _pt_reward = _pt as pt_rewards_return_d122;
		// rewards_type chooses which list to update. Values other than the three known systems are
		// ignored.
		switch((RewardSystemType)_pt_reward.rewards_type)
		{
		case RewardSystemType.SevenDaysReward:
			UpdateSevenDaysData(_pt_reward);
			break;
		case RewardSystemType.PlayerLevelReward:
			UpdatePlayerLevelData(_pt_reward);
			break;
		case RewardSystemType.OnlineReward:
			UpdateOnlineData(_pt_reward);
			break;
		}
	}
	/// <summary>
	/// 更新七日登陆数据
	/// </summary>
	protected	void	UpdateSevenDaysData(pt_rewards_return_d122 _pt)
	{
		// rewards_state is the current login day count, and the receive list holds claimed day
		// numbers matched against Days. For example, state 3 with list [1,2] marks days 1 and 2 as
		// claimed, gives every entry the value 3, and then sorts the list.
		int curDay = _pt.rewards_state;
		this.CurLoginSevenDays = _pt.rewards_state;
		for (int i=0; i<_pt.rewards_receive_list.Count; ++i)
		{
			int days = (int)_pt.rewards_receive_list[i].rewards_id;
			this.sevenDaysInfoList.Find(delegate(SevenDaysRewardInfo info){
				return info.Days == days;
			}).UpdataServerData();
		}

		for (int i=0; i<sevenDaysInfoList.Count; ++i)
		{
			this.sevenDaysInfoList[i].UpdataServerDataValue(curDay);
		}

		this.sevenDaysInfoList.Sort(InfoSort);
		if (OnGetSevenDaysDate != null)
			OnGetSevenDaysDate();
	}
	/// <summary>
	/// 更新等级奖励数据
	/// </summary>
	protected	void	UpdatePlayerLevelData(pt_rewards_return_d122 _pt)
	{
		// Here rewards_state is the player's level, and claimed ids are matched against Level. Ids
		// with no matching entry are skipped.
		int curLevel = _pt.rewards_state;
		PlayerLevelRewardInfo info = null;
		for (int i=0; i<_pt.rewards_receive_list.Count; ++i)
		{
			info = this.playerLevelInfoList.Find(delegate(PlayerLevelRewardInfo temp){
				return temp.Level == _pt.rewards_receive_list[i].rewards_id;
			});
			if (info != null)
				info.UpdataServerData();
		}

		for (int i=0; i<playerLevelInfoList.Count; ++i)
		{
			playerLevelInfoList[i].UpdataServerDataValue(curLevel);
		}

		if (GetPlayerLevelEvent != null)
			GetPlayerLevelEvent();
		this.playerLevelInfoList.Sort(InfoSort);
	}
	/// <summary>
	/// 更新在线奖励数据
	/// </summary>
	protected	void	UpdateOnlineData(pt_rewards_return_d122 _pt)
	{
		// Here rewards_state is the online progress value, and claimed ids are matched against
		// each entry's id.
		int curOnline = _pt.rewards_state;
		for (int i=0; i<_pt.rewards_receive_list.Count; ++i)
		{
			this.onlineInfoList.Find(delegate(OnlineRewardInfo info){
				return info.id == _pt.rewards_receive_list[i].rewards_id;
			}).UpdataServerData();
		}

		for (int i=0; i<onlineInfoList.Count; ++i)
		{
			onlineInfoList[i].UpdataServerDataValue(curOnline);
		}

		if (GetOnlineDataEvent != null)
			GetOnlineDataEvent();
		this.onlineInfoList.Sort(InfoSort);
	}
	protected	void	S2C_GetOnlineRewardId(st.net.NetBase.Pt _pt)
	{
		pt_prepare_online_reward_d509 _pt509 = _pt as pt_prepare_online_reward_d509;
		if (_pt509 != null)
		{
			this.OnlineId = (int)_pt509.rewardid;
			if (OnGetOnlineRewardId != null)
				OnGetOnlineRewardId();
		}
	}
	/// <summary>
	/// Sorts in ascending order of needValue. For entries needing 30 and 60, the result is 30 - 60
	/// = -30, so the first entry comes first.
	/// </summary>
	public	int		InfoSort(CommonRewardInfoBase _e1, CommonRewardInfoBase _e2)
	{
		return 	_e1.needValue - _e2.needValue;
	}
	/// <summary>
	/// 成功领取奖励，弹出动画效果
	/// </summary>
	protected	void	S2C_GotSuccess(st.net.NetBase.Pt _pt)
	{
		pt_receive_rewards_succeed_d121 _pt121 = _pt as pt_receive_rewards_succeed_d121;
		
		// For each confirmed claim, success_action chooses the system and success_data names the
		// entry: a day number, a level or an online reward id.
		for (int i=0;i<_pt121.get_success_list.Count; ++i)
		{
			int rewardType = (int)_pt121.get_success_list[i].success_action; //奖励类型
			int rewardValue = (int)_pt121.get_success_list[i].success_data;	//奖励数据，天数，玩家等级等

			switch((RewardSystemType)rewardType)
			{
			case RewardSystemType.SevenDaysReward:
				SevenDaysRewardInfo sevenDaysInfo = this.sevenDaysInfoList.Find(delegate(SevenDaysRewardInfo temp){
					return temp.Days == rewardValue;
				});
				sevenDaysInfo.UpdataServerDataAfterGoted();

				// The gift type is set before RandomBoxReward so the box effect uses the common
				// style. The effect plays only when the current stage is a PlayGameStage.
				GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
				PlayGameStage _sevenDaysPlayGameStage = GameCenter.curGameStage as PlayGameStage;
				if (_sevenDaysPlayGameStage != null)
					_sevenDaysPlayGameStage.RandomBoxReward(sevenDaysInfo.rewardList);//播放领取特效

				if (GetSevenDaysSuccessEvent != null)
					GetSevenDaysSuccessEvent(sevenDaysInfo);
				break;

			case RewardSystemType.PlayerLevelReward:
				PlayerLevelRewardInfo playerInfo = this.playerLevelInfoList.Find(delegate(PlayerLevelRewardInfo temp){
					return temp.Level == rewardValue;
				});
				playerInfo.UpdataServerDataAfterGoted();

				GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
				PlayGameStage _playerPlayGameStage = GameCenter.curGameStage as PlayGameStage;
				if (_playerPlayGameStage != null)
					_playerPlayGameStage.RandomBoxReward(playerInfo.rewardList);

				if (GetPlayerLevelSuccessEvent != null)
					GetPlayerLevelSuccessEvent(playerInfo);
				break;

			case RewardSystemType.OnlineReward:
				OnlineRewardInfo onlineInfo = this.onlineInfoList.Find(delegate(OnlineRewardInfo temp){
					return temp.id == rewardValue;
				});

				GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;
				onlineInfo.UpdataServerDataAfterGoted();
		
				PlayGameStage _onlinePlayGameStage = GameCenter.curGameStage as PlayGameStage;
				if (_onlinePlayGameStage != null)
					_onlinePlayGameStage.RandomBoxReward(onlineInfo.rewardList);

				if (GetOnlineSuccessEvent != null)
					GetOnlineSuccessEvent(onlineInfo);
				break;
			}
		}
		// Fires once after all entries are processed, including when the success list is empty.
		if (OnGetSuccessEnevevt != null)
			OnGetSuccessEnevevt();
	}
	/// <summary>
	/// 服务器向客户端发起的查询是否微信登陆分享游戏界面
	/// </summary>
	public	void	S2C_OpenShareGameWnd(st.net.NetBase.Pt _pt)
	{
		// Passes the share state and time from the d170 packet to the OpenGameShare listener as
		// integers.
		pt_wechat_rewards_d170 _pt170 = _pt as pt_wechat_rewards_d170;
		if (OpenGameShare != null)
			OpenGameShare((int)_pt170.wechat_rewards_state, (int)_pt170.wechat_rewards_time);
	}
	public  System.Action<int, int> OpenGameShare;
	#endregion

	#region 客户端向服务器请求领取奖励

	/// <summary>
	/// 请求领取七日登陆奖励
	/// </summary>
	public	void	C2S_AskGetSevenDaysReward(int _days)
	{
		// Each claim is one action code plus the target value carried as a ulong.
		pt_action_int_d003	_pt = new pt_action_int_d003();
		_pt.action = 1070;
		_pt.data = (ulong)_days;
		NetMsgMng.SendMsg(_pt);
	}
	/// <summary>
	/// 请求领取玩家等级奖励
	/// </summary>
	public 	void	C2S_AskGetPlayerLevelReward(int _level)
	{
		pt_action_int_d003	_pt = new pt_action_int_d003();
		_pt.action = 1069;
		_pt.data = (ulong)_level;
		NetMsgMng.SendMsg(_pt);
	}

	/// <summary>
	/// 请求在线奖励ID
	/// </summary>
	public	void	C2S_ReqGetOnlineRewardId()
	{
		pt_action_d002 _pt = new pt_action_d002();
		_pt.action = 4019;
		NetMsgMng.SendMsg(_pt);
	}

	/// <summary>
	/// 请求领取在线奖励
	/// </summary>
	public 	void	C2S_AskGetOnlineReward(OnlineRewardInfo _info)
	{
		// The claim is dropped with no packet sent when the entry is null or when JugeBagIsEnough
		// reports that the bag cannot hold its rewards.
		if (_info == null)
			return;

		if (GameCenter.inventoryMng.JugeBagIsEnough(_info.rewardList) == false)
			return;

		pt_action_int_d003	_pt = new pt_action_int_d003();
		_pt.action = 4020;
		_pt.data = (ulong)_info.id;
		NetMsgMng.SendMsg(_pt);
	}

	/// <summary>
	///  请求领取CDK奖励
	/// </summary>
	public	void	C2S_AskCDKReward(string _cdk)
	{
		// An empty code shows client message 141 instead of sending anything. The code is
		// upper-cased before it is sent.
		if (string.IsNullOrEmpty(_cdk))
		{
			GameCenter.messageMng.AddClientMsg(141);
			return;
		}

		pt_action_string_d004 _pt = new pt_action_string_d004();
		_pt.action = 8017;
		_pt.data = _cdk.ToUpper();
		NetMsgMng.SendMsg(_pt);
	}

	/// <summary>
	/// 请求领取玩家等级奖励数据提示
	/// </summary>
	public 	void	AskPlayerLevelRewardData(ActorBaseTag tag, int value, bool _fromAbility)
	{
		// Only changes to the Level tag trigger a new level reward query. All other attribute
		// updates are ignored.
		if (tag == ActorBaseTag.Level)
		{
			this.C2S_AskServerData(RewardSystemType.PlayerLevelReward);
		}
	}

	/// <summary>
	/// 请求玩家当前数据状态
	/// </summary>
	public	void	C2S_AskServerData(RewardSystemType _type)
	{
		pt_action_int_d003 _pt = new pt_action_int_d003();
		_pt.action = 1071;
		// The system type's enum value is sent as data, and the answer arrives in
		// S2C_GetRewardSeverData.
		_pt.data = (ulong)_type;
		NetMsgMng.SendMsg(_pt);
	}
	/// <summary>
	/// 向服务器请求领取游戏分享奖励
	/// </summary>
	public	void	C2S_AskShareGameReward(int id)
	{
		pt_action_d002 _pt = new pt_action_d002();
		// The caller's id is used directly as the action code.
		_pt.action = id;
		NetMsgMng.SendMsg(_pt);
	}
	public	void C2S_AskInTestReward()
	{
		pt_action_d002 _pt = new pt_action_d002();
		_pt.action = 8040;
		NetMsgMng.SendMsg(_pt);
	}
	#endregion

	#region 辅助
	/// <summary>
	/// 获得可领取的在线物品的次数
	/// </summary>
	public	int		GetOnlineTimes()
	{
		// Counts entries whose required Time has been reached (Time - curValue <= 0), then
		// subtracts the entries already claimed. For example, with Times 60, 300 and 900 and
		// curValue 400, two are reached; if one is claimed, the result is 1.
		int num = 0;
		int receiveNum = 0;
		for (int i=0; i<onlineInfoList.Count; ++i)
		{
			OnlineRewardInfo info = onlineInfoList[i];
			if (info != null)
			{
				int curTime = info.Time - info.curValue;
				if (curTime <= 0)
				{
					num += 1;
				}

				if (info.rewardState == RewardState.IsGoted)
					receiveNum += 1;
			}
		}

		int canGetNum = num - receiveNum;
		return canGetNum;
	}

	/// <summary>
	/// 获得七日登陆是否显示小红点
	/// </summary>
	public	bool	GetSevenRedShow()
	{
		// Returns true at the first entry in the CanGet state. An empty list gives false.
		bool isReceive = false;
		for (int i=0; i<sevenDaysInfoList.Count;++i)
		{
			if (sevenDaysInfoList[i] != null && sevenDaysInfoList[i].rewardState == RewardState.CanGet)
			{
				isReceive = true;
				break;
			}
		}

		return isReceive;
	}
	/// <summary>
	/// 获得等级奖励是否显示小红点
	/// </summary>
	public	bool	GetOnlineRedShow()
	{
		// Despite the method's name, this scans the player-level list and returns true at the
		// first entry in the CanGet state.
		bool isReceive = false;
		for (int i=0; i<playerLevelInfoList.Count; ++i)
		{
			if (playerLevelInfoList[i] != null && playerLevelInfoList[i].rewardState == RewardState.CanGet)
			{
				isReceive = true;
				break;
			}
		}

		return isReceive;
	}
	#endregion
}
