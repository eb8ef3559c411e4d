/*
 * Holds the client state for the sky ladder contest: the player's ladder info, the claim status
 * per reward id, the last match result and whether the player is queued. Init registers three
 * server message handlers; each stores its piece of state and then raises the matching Action for
 * the UI. Requests go out as generic action packets with fixed action codes. IsInToppkTime checks
 * the configured weekdays and time window against GameCenter.mainPlayerMng.TimeDate.
 */
#region MemberComparer
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;
#endregion

public class ToppkMng
{
	#region Delegate & Event
	public Action OnToppkScoreUpdate;
	/// <summary>
	/// Reward id to claim status as sent by the server; rebuilt from scratch on every reward
	/// message.
	/// </summary>
	public Dictionary<int,int> rewardDic = new Dictionary<int, int>();
	public bool isMatchToppk = false;//是否排队中
	public ToppkData toppkData;
	public Action OnToppkRewardUpdate;
	public int toppkResult;

	//土豪大赛匹配时间到
	public Action OnIsMatchEvent;
	#endregion

	#region Data Field ( Private )

	private static MessageST.MessDel bez = null;
	#endregion

	#region Method ( Private )

	#endregion

	#region Constructor & Override( Client only )
	/// <summary>
	/// A new instance is made only when GameCenter has none; otherwise the existing one unregisters
	/// its handlers and registers them again, so no handler is added twice, and isMatchToppk is
	/// reset to false.
	/// </summary>
	public static ToppkMng CreateNew()
	{
		if (GameCenter.toppkMng == null)
		{
			ToppkMng mng = new ToppkMng();
			mng.Init();

			return mng;
		}
		else
		{
			GameCenter.toppkMng.UnRegist();
			GameCenter.toppkMng.Init();
			return GameCenter.toppkMng;
		}
	}

	protected virtual void Init()
	{
		MsgHander.Regist(53862, S2C_GetToppkData);
		MsgHander.Regist(53863, S2C_GetToppkReward);
		MsgHander.Regist(53864, S2C_GetToppkResult);
	}

	protected virtual void UnRegist()
	{
		MsgHander.UnRegist(53862, S2C_GetToppkData);
		MsgHander.UnRegist(53863, S2C_GetToppkReward);
		MsgHander.UnRegist(53864, S2C_GetToppkResult);
		isMatchToppk = false;
	}
	#endregion

	#region Net Msg
	protected void S2C_GetToppkData(Pt _info)
	{
		pt_sky_ladder_info_d266 _pt = (_info) as pt_sky_ladder_info_d266;
		if(_pt != null)
		{
			// The first packet creates ToppkData; later ones copy fields into the same object, so
			// anything holding toppkData sees the new values.
			if(toppkData == null)
				toppkData = new ToppkData(_pt);
			else
				toppkData.Update(_pt);
		}
		// Raised even when the packet was not of the expected type.
		if(OnToppkScoreUpdate != null)
			OnToppkScoreUpdate.Invoke();
	}

	protected void S2C_GetToppkReward(Pt _info)
	{
		pt_sky_ladder_reward_d267 _pt = (_info) as pt_sky_ladder_reward_d267;
		if(_pt != null)
		{
			// Cleared before refilling so ids no longer sent drop out; a repeated id keeps its
			// last stat.
			rewardDic.Clear();
			for(int i =0 ;i<_pt.rewards.Count;i++)
			{
				reward_info info = _pt.rewards[i];
				rewardDic[(int)info.id] = (int)info.stat;
			}
		}
		if(OnToppkRewardUpdate != null)
			OnToppkRewardUpdate.Invoke();
	}

	protected void S2C_GetToppkResult(Pt _info)
	{
		pt_sky_ladder_scene_result_d268 _pt = (_info) as pt_sky_ladder_scene_result_d268;
		if(_pt != null)
		{
			toppkResult = _pt.result;
			// The finish UI is switched to only after toppkResult is stored.
			GameCenter.uIMng.SwitchToUI(GUIType.TOPPKFINISH,GUIType.NONE);
		}
	}
	#endregion
	public void C2S_GetToppkData()
	{
		pt_action_d002 _pt =  new pt_action_d002();
		_pt.action = 90;										// 行为<查看天梯大赛>
		NetMsgMng.SendMsg(_pt);
	}

	public void C2S_GetToppkRewardData()
	{
		pt_action_d002 _pt =  new pt_action_d002();
		_pt.action = 91;										// 行为<积分奖励>
		NetMsgMng.SendMsg(_pt);
	}

	public void C2S_GetToppkReward(int _id)
	{
		pt_action_int_d003 _pt =  new pt_action_int_d003();
		_pt.action = 92;										// 行为<领取积分奖励>
		_pt.data = (ulong)_id;										// 数据
		NetMsgMng.SendMsg(_pt);
	}

	//匹配
	public void C2S_MatchToppk()
	{
		pt_action_int_d003 _pt =  new pt_action_int_d003();
		_pt.action = 89;										// 行为<请求匹配>
		_pt.data = 1;											// 0表示取消匹配；1表示请求匹配

		NetMsgMng.SendMsg(_pt);
	}

	public void C2S_MatchToppkCancle()
	{
		pt_action_two_int_d012 _d = new pt_action_two_int_d012();

		_d.action = 21;
		_d.data_One = 3;
		_d.data_Two = 1;

		NetMsgMng.SendMsg(_d);
	}

	/// <summary>
	/// 是否在匹配中
	/// </summary>
	/// <returns>是否在匹配中.</returns>
	public bool IsAbandonToppkMatch(Action _callBack)
	{
		// Returns at once. When queued it posts confirm message 274 and returns true; the cancel
		// request and _callBack run only if the player confirms, and refusing does nothing. When
		// not queued it returns false and _callBack is not called.
		if(isMatchToppk)
		{
			GameCenter.messageMng.AddClientMsg(274, (object[] a) =>
				{
					C2S_MatchToppkCancle();
					_callBack();
				}
				, (object[] a) =>
				{
					// 不做任何处理
				});
		}
		return isMatchToppk;
	}


	/// <summary>
	/// 是否实在报名时间
	/// </summary>
	/// <returns><c>true</c>, if now is within the open weekdays and hours, <c>false</c> otherwise.</returns>
	public bool IsInToppkTime()
	{
		bool isWeek = false;
		SkyLadderRef _ref = ConfigMng.Instance.GetSkyLadderRef(1);
		if(_ref!=null)
		{
			// The configured start and end strings get ":00" appended and are parsed by
			// Convert.ToDateTime, which throws on a string it cannot parse.
			DateTime _start = Convert.ToDateTime(_ref.startTime +":00");
			DateTime _end =  Convert.ToDateTime(_ref.endTime +":00");
			DateTime now = GameCenter.mainPlayerMng.TimeDate;
			// The weekday is compared as DayOfWeek's int value, where Sunday is 0 and Monday is 1,
			// so openWeeks must use that numbering.
			isWeek = _ref.openWeeks.FindAll(item => item == (int)now.DayOfWeek).Count == 0? false:true;
			// Only a return of 0 from JugeMentTimeIsInside counts as inside; a closed weekday
			// skips the time check.
			if(isWeek && GameCenter.timeMng.JugeMentTimeIsInside(_start,_end,now) == 0)
				isWeek = true;
			else
				isWeek = false;
		}

		// False when config row 1 is missing.
		return isWeek;
	}
}

/// <summary>
/// Wraps the latest ladder info packet and exposes its fields as ints, each reading 0 while no
/// packet is held.
/// </summary>
public class ToppkData
{
public pt_sky_ladder_info_d266 serverData;
	public ToppkData(pt_sky_ladder_info_d266 _data)
	{
		this.serverData = _data;
	}

	public void Update(pt_sky_ladder_info_d266 _data)
	{
		if(serverData == null)
			this.serverData = _data;
		else
		{
			serverData.rank = _data.rank;
			serverData.score = _data.score;
			serverData.total = _data.total;
			serverData.win = _data.win;
			serverData.lose = _data.lose;
			serverData.reward_time = _data.reward_time;
			serverData.max_score = _data.max_score;
			serverData.times = _data.times;
		}
	}

	public int MyScore
	{
		get{ return serverData!=null? (int)serverData.score : 0;}
	}

	public int MyRank
	{
		get{ return serverData!=null? (int)serverData.rank : 0;}
	}

	public int TotalGames
	{
		get{ return serverData!=null? (int)serverData.total : 0;}
	}

	public int WinGames
	{
		get{ return serverData!=null? (int)serverData.win : 0;}
	}

	public int LoseGames
	{
		get{ return serverData!=null? (int)serverData.lose : 0;}
	}

	public int RewardTime
	{
		get{ return serverData!=null? (int)serverData.reward_time : 0;}
	}

	public int MaxScore
	{
		get{ return serverData!=null? (int)serverData.max_score : 0;}
	}

	public int HaveTimes
	{
		get{ 
			int _max = MaxTimes;
			// Remaining attempts are MaxTimes minus used times, floored at 0: with 12 max and 5
			// used it returns 7, with 14 used it returns 0; with no packet it returns 0.
			int _my = serverData!=null?(_max-(int)serverData.times) < 0? 0:(_max-(int)serverData.times):0;
			return _my;
		}
	}
	public int MaxTimes
	{
		get{ 
			ParaConfigRef _ref = ConfigMng.Instance.GetParaRef(1099);
			// Falls back to 12 when that param row is missing.
			return _ref != null? (int)_ref.val:12;
		}
	}
}
