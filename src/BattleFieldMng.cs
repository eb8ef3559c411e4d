/*
 * Keeps the client-side battlefield state and turns server pushes into that state. Init registers
 * one handler per message code with MsgHander; each handler casts the incoming Pt to its packet
 * type, copies the values into fields, and then raises the matching Action so open windows can
 * refresh, sometimes opening or hiding a window through GameCenter.uIMng first. The C2S_ methods
 * send action packets through NetMsgMng, and the server's answers come back through those
 * handlers. CreateNew either builds an instance or reuses GameCenter.battleFieldMng, calling
 * UnRegist before Init so handlers are not added twice. Two comparers at the end give sort orders
 * for BattleFieldInfo lists.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;

public class BattleFieldMng
{
	// 战场进入状态数组更新事件（进入界面后可见，所以用事件通知）
	public Action OnBattleTimesDicUpdate;

    // 战场类型
    protected BattleReport battleReport;
	/// <summary>
	/// Keyed by the int war id of each e11f entry, with BattleFieldInfo values; rebuilt from
	/// scratch by every S2C_GotBattleUseTimes and read through GetBattleTimesById.
	/// </summary>
	protected FDictionary battleTimesDic = new FDictionary();
    protected int campTwo;
    protected int campThree;
    protected int playerPoint;
    protected int killPlayer;
    protected int killRank;
    protected int continueKill;
    /// <summary>
    /// Last nonzero streak value that opened the kill window in S2C_GotBattleReportInfo; compared
    /// with curContinueKill so the same value does not reopen it, and reset to 0 by
    /// C2S_RequestBattleUseNum.
    /// </summary>
    protected int cacheCurContinueKill;
    protected int curContinueKill;
    protected int speed;

	// 战场实时战报信息更新事件
	public Action OnBattleReportUpdate;

	// 战场准备状态事件
	public System.Action<int> OnBattleReadyEvent;

	// 队伍信息改变事件
	public System.Action OnBattleTeamChangeEvent;

	/// <summary>
	/// uids of teammates who reported ready. S2C_TeammateReady appends without checking for
	/// duplicates, and S2C_GetBattleReady and S2C_SuccessEnter empty it, so it spans one ready
	/// countdown.
	/// </summary>
	protected List<ulong> battleReadyMemList = new List<ulong>();

	// 红方占领态数
	protected AlxResource redResourceNum;
	// 蓝方占领态数
	protected AlxResource blueResourceNum;
	// 战场占领态数更新
	public System.Action OnResourceNumUpdate;

	// 战歌玩家取消抢夺了对红方旗子的抢夺
	protected int redCamp;
	// 战歌玩家抢夺了红方的旗子
	protected FlagGrab redFlag;
	// 战歌玩家取消抢夺了对蓝方的抢夺
	protected int blueCamp;
	// 战歌玩家抢夺了蓝方的旗子
	protected FlagGrab blueFlag;
	public System.Action OnFlagNumUpdateEvent;
	
	protected FightOnePointArea fightOneArea = FightOnePointArea.Green;
	// 站点1战场人物所在区域发生改变
	public System.Action OnFightOneAreaUpdate;

	// 战场结算相关信息更新事件
	public Action OnBattleSettlementUpdate;
	protected BattleResult battleResult;
	protected BattleReport battleSettlementType;
	protected int complete;
	protected int prevent;
	protected int settlementRank;
	protected int killUser;
	protected int killContinue;
	protected int score;
	protected int killMonter;
	protected int killEnemyUser;
	protected int killCaptain;
	protected int selfDamage;
	public List<EquipmentInfo> battleSettlementList = new List<EquipmentInfo>();

	// 战场统计信息更新事件
	public Action OnBattleDamageInfoUpdate;
	/// <summary>
	/// Keyed by damage rank; battleDamageList holds the same BattleFieldInfo objects in message
	/// order.
	/// </summary>
	protected FDictionary battleDamageDic = new FDictionary();
	public List<BattleFieldInfo> battleDamageList = new List<BattleFieldInfo>();

	// 战场评级相关信息更新事件
	public Action OnBattleGradeUpdate;
	/// <summary>
	/// Starts at 5, so GradeString reads "S" until a grade or settlement message overwrites it.
	/// </summary>
	protected int gradeNum = 5;
	/// <summary>
	/// Filled from the battlefield config in S2C_GotBattleReportInfo; ExpString uses it to find the
	/// grade reward config, so it stays 0 until a report arrives.
	/// </summary>
	private int battleGradeId;
	public int gradeTimes;

	// 阿拉希相关信息更新事件
	public Action OnAlexInfoUpdate;
	public Action OnAlexPointUpdate;
	/// <summary>
	/// Set true by an Alex info push and false by the Alex settlement.
	/// </summary>
	protected bool hasAlex;
	protected int alexCountDownTime;
	protected uint redScore;
	protected uint redFlagNum;
	protected uint blueScore;
	protected uint blueFlagNum;
	/// <summary>
	/// S2C_GotAlexGuide points this field at the message's own list, so it is replaced by
	/// reference, not refilled.
	/// </summary>
	public List<st.net.NetBase.reward_info> alexPointList = new List<st.net.NetBase.reward_info>();
	protected BattleResult alexResult;
	public List<EquipmentInfo> AlexRewardList = new List<EquipmentInfo>();

	// 战场伤害更改事件
	public uint totalDamage;
	/// <summary>
	/// uid to damage; each broadcast overwrites the ids it carries, and other entries stay until
	/// UnRegist clears the table.
	/// </summary>
	public Dictionary<ulong, uint> playerDamageDic = new Dictionary<ulong, uint>();
	public Action OnPlayerDamageChangeEvent;

	// 战场进入状态数组的属性
	public FDictionary BattleTimesDic
	{
		get { return battleTimesDic; }
	}

	// 战场类型属性
	public BattleReport BattleReport
	{
		get { return battleReport; }
		set { battleReport = value; }
	}
	// 战场实时战报属性
	public int CampTwo
	{
		get { return campTwo; }
		set { campTwo = value; }
	}

	public int CampThree
	{
		get { return campThree; }
		set { campThree = value; }
	}

	public int PlayerPoint
	{
		get { return playerPoint; }
		set { playerPoint = value; }
	}

	public int KillPlayer
	{
		get { return killPlayer; }
		set { killPlayer = value; }
	}

	public int KillRank
	{
		get { return killRank; }
		set { killRank = value; }
	}

	public int ContinueKill
	{
		get { return continueKill; }
		set { continueKill = value; }
	}

	public int CurContinueKill
	{
		get { return curContinueKill; }
		set { curContinueKill = value; }
	}

	public int Speed
	{
		get { return speed; }
		set { speed = value; }
	}

	public List<ulong> BattleReadyMemList
	{
		get { return battleReadyMemList; }
	}

	public AlxResource RedResourceNum
	{
		get { return redResourceNum; }
		set { redResourceNum = value; }
	}

	public AlxResource BlueResourceNum
	{
		get { return blueResourceNum; }
		set { blueResourceNum = value; }
	}

	public int RedCamp
	{
		get { return redCamp; }
		set { redCamp = value; }
	}

	public FlagGrab RedFlagNum
	{
		get { return redFlag; }
		set { redFlag = value; }
	}

	public int BlueCamp
	{
		get { return blueCamp; }
		set { blueCamp = value; }
	}

	public FlagGrab BlueFlagNum
	{
		get { return blueFlag; }
		set { blueFlag = value; }
	}

	public FightOnePointArea FightOneArea
	{
		get { return fightOneArea; }
		set 
		{
			fightOneArea = value;
		}
	}

	// 战场结算相关属性
	public BattleResult BattleResult
	{
		get { return battleResult; }
		set { battleResult = value; }
	}

	public BattleReport BattleSettlementType
	{
		get { return battleSettlementType; }
		set { battleSettlementType = value; }
	}

	public int Complete
	{
		get { return complete; }
		set { complete = value; }
	}

	public int Prevent
	{
		get { return prevent; }
		set { prevent = value; }
	}

	public int SettlementRank
	{
		get { return settlementRank; }
		set { settlementRank = value; }
	}

	public int KillUser
	{
		get { return killUser; }
		set { killUser = value; }
	}

	public int KillContinue
	{
		get { return killContinue; }
		set { killContinue = value; }
	}

	public int Score
	{
		get { return score; }
		set { score = value; }
	}

	public int KillMonter
	{
		get { return killMonter; }
		set { killMonter = value; }
	}

	public int KIllEnemyUser
	{
		get { return killEnemyUser; }
		set { killEnemyUser = value; }
	}

	public int KillCaptain
	{
		get { return killCaptain; }
		set { killCaptain = value; }
	}

	public int SelfDamage
	{
		get { return selfDamage; }
		set { selfDamage = value; }
	}

	// 战场评级相关属性
	public string GradeString
	{
		get
		{
			// Maps 0 to an empty string and 1..5 to D, C, B, A, S; any other value keeps the
			// default, e.g. gradeNum 7 gives "S".
			string grade = "S";
			switch (gradeNum)
			{
				case 0: grade = string.Empty; break;
				case 1: grade = "D"; break;
				case 2: grade = "C"; break;
				case 3: grade = "B"; break;
				case 4: grade = "A"; break;
				case 5: grade = "S"; break;
			}
			return grade;
		}
	}

	public int ExpString
	{
		get
		{
			int exp = 0;
			BattleGradeRef cfg = ConfigMng.Instance.GetBattleGradeRef(battleGradeId);
			// For gradeNum 3 this reads getReward[2]; gradeNum 0 or a missing config gives 0.
			// getReward must hold at least gradeNum entries or the index throws.
			if (cfg != null && gradeNum > 0)
			{
				exp = cfg.getReward[gradeNum - 1].exp;
			}
			return exp;
		}
	}

	// 阿拉希相关属性
	public bool HasAlex
	{
		get { return hasAlex; }
		set { hasAlex = value; }
	}

	public int AlexCountDownTime
	{
		get { return alexCountDownTime; }
	}

	public uint RedScore
	{
		get { return redScore; }
	}

	public uint RedFlag
	{
		get { return redFlagNum; }
	}

	public uint BlueScore
	{
		get { return blueScore; }
	}

	public uint BlueFlag
	{
		get { return blueFlagNum; }
	}

	public BattleResult AlexResult
	{
		get { return alexResult; }
	}

	/// <summary>
	/// 构造函数
	/// </summary>
	/// <param name="_mng">主角管理类对象</param>
	public static BattleFieldMng CreateNew(MainPlayerMng _mng)
	{
		// Returns null without touching any registration when no main player manager is given.
		if (_mng == null)
		{
			Debug.LogError("主角管理类为空，构造BattleFieldMng失败，程序：王小明");
			return null;
		}

		// The new instance is not stored in GameCenter here; the caller keeps the returned object.
		if (GameCenter.battleFieldMng == null)
		{
			BattleFieldMng singleton = new BattleFieldMng();
			singleton.Init(_mng);
			return singleton;
		}

		// Unregistering first keeps each message code bound to one handler on this object and
		// empties the lists and damage table before Init resets the counters.
		GameCenter.battleFieldMng.UnRegist(_mng);
		GameCenter.battleFieldMng.Init(_mng);
		return GameCenter.battleFieldMng;
	}

	/// <summary>
	/// 通过id获取BattleTimesDic中的数据配置
	/// </summary>
	/// <param name="_id">战场id</param>
	public BattleFieldInfo GetBattleTimesById(int _id)
	{
		// Returns null for an id the last e11f message did not contain, and for any id before that
		// message arrives.
		if (battleTimesDic.ContainsKey(_id))
		{
			return battleTimesDic[_id] as BattleFieldInfo;
		}
		return null;
	}

	protected void Init(MainPlayerMng _mng)
	{
		// 战场次数
		MsgHander.Regist(0xE11F, S2C_GotBattleUseTimes);
		
		// 战场实时战报
		MsgHander.Regist(0xE120, S2C_GotBattleReportInfo);
		
		// 战场获取评级信息
		MsgHander.Regist(0xD28A, S2C_GotBattleGradeInfo);
		
		// 战场获取结算信息
		MsgHander.Regist(0xE121, S2C_GotBattleSettlement);
		
		// 战场获取统计信息
		MsgHander.Regist(0xD241, S2C_GotBattleDamageInfo);

		// 阿拉希占领态
		MsgHander.Regist(0xD305, S2C_GotBattleAlx);

		// 战歌玩家抢夺了对面旗子的情况
		MsgHander.Regist(0xD306, S2C_GotBattleFlag);

		// 站点1战场人物所在的区域状态
		MsgHander.Regist(0xE12B, S2C_GotBattleFightOneArea);

		// 执行战场准备推送
		MsgHander.Regist(0xD243, S2C_GetBattleReady);

		// 队员准备推送
		MsgHander.Regist(0xD244, S2C_TeammateReady);

		// 倒计时结束，进入战场
		MsgHander.Regist(0xD245, S2C_SuccessEnter);

		// 阿拉希相关信息
		MsgHander.Regist(0xD28E, S2C_GotAlexInfo);
		MsgHander.Regist(0xD28F, S2C_GotAlexGuide);
		MsgHander.Regist(0xD28D, S2C_GotAlexInfoSettlement);

		// 获取战场中伤害信息
		MsgHander.Regist(0xD29D, S2C_GetDamageData);

		// Resets the settlement result and counters; the lists and damage table are emptied only
		// by UnRegist.
		battleResult = BattleResult.None;
		battleSettlementType = BattleReport.None;
		complete = 0;
		prevent = 0;
		settlementRank = 0;
		killUser = 0;
		killContinue = 0;
		score = 0;
		killMonter = 0;
		killEnemyUser = 0;
		killCaptain = 0;

		hasAlex = false;
	}

	protected void UnRegist(MainPlayerMng _mng)
	{
		// 战场次数
		MsgHander.UnRegist(0xE11F, S2C_GotBattleUseTimes);

		// 战场实时战报
		MsgHander.UnRegist(0xE120, S2C_GotBattleReportInfo);

		// 战场获取评级信息
		MsgHander.UnRegist(0xD28A, S2C_GotBattleGradeInfo);

		// 战场获取结算信息
		MsgHander.UnRegist(0xE121, S2C_GotBattleSettlement);

		// 战场获取统计信息
		MsgHander.UnRegist(0xD241, S2C_GotBattleDamageInfo);

		// 阿拉希占领态
		MsgHander.UnRegist(0xD305, S2C_GotBattleAlx);

		// 战歌玩家更新了对面的旗子
		MsgHander.UnRegist(0xD306, S2C_GotBattleFlag);

		// 站点1战场人物所在的区域状态
		MsgHander.UnRegist(0xE12B, S2C_GotBattleFightOneArea);

		// 执行战场准备推送
		MsgHander.UnRegist(0xD243, S2C_GetBattleReady);

		// 队员准备推送
		MsgHander.UnRegist(0xD244, S2C_TeammateReady);

		// 倒计时结束，进入战场
		MsgHander.UnRegist(0xD245, S2C_SuccessEnter);

		// 阿拉希相关信息
		MsgHander.UnRegist(0xD28E, S2C_GotAlexInfo);
		MsgHander.UnRegist(0xD28F, S2C_GotAlexGuide);
		MsgHander.UnRegist(0xD28D, S2C_GotAlexInfoSettlement);

		// 获取战场中伤害信息
		MsgHander.UnRegist(0xD29D, S2C_GetDamageData);

		battleReadyMemList.Clear();
		battleTimesDic.Clear();
		battleSettlementList.Clear();
		battleResult = BattleResult.None;
		battleSettlementType = BattleReport.None;
		complete = 0;
		prevent = 0;
		settlementRank = 0;
		killUser = 0;
		killContinue = 0;
		score = 0;
		killMonter = 0;
		killEnemyUser = 0;
		killCaptain =0;

		totalDamage = 0;
		playerDamageDic.Clear();
	}

	// 战场各项目状态
	protected void S2C_GotBattleUseTimes(Pt _info)
	{
		pt_ret_war_times_e11f infoReplay = _info as pt_ret_war_times_e11f;
		// Cleared before the null check, so a packet that fails the cast leaves the table empty
		// and raises no event.
		battleTimesDic.Clear();
		if (infoReplay != null)
		{
			int num = infoReplay.wars.Count;
			if (num > 0)
			{
				for (int i = 0; i < num; i++)
				{
					war_info_list temp = infoReplay.wars[i];
					// If a war_id repeats in one message, the first entry is kept.
					if (!battleTimesDic.ContainsKey((int)temp.war_id))
					{
						battleTimesDic[(int)temp.war_id] = new BattleFieldInfo(temp);
					}
				}
			}
			// 战场数据表改变
			if (OnBattleTimesDicUpdate != null)
			{
				OnBattleTimesDicUpdate();
			}
		}
		else
		{
			Debug.LogError("战场剩余次数协议解析出错");
		}
	}

	// 战场实时战报数据
	protected void S2C_GotBattleReportInfo(Pt _info)
	{
		pt_ret_war_report_e120 infoReplay = _info as pt_ret_war_report_e120;
		if (infoReplay != null)
		{
			// Battle type and grade id change only when the config has this id; the counters below
			// are copied either way.
			BattleFieldRef battleFieldRef = ConfigMng.Instance.GetBattleFieldRef((int)infoReplay.id);
			if (battleFieldRef != null)
			{
				BattleReport = (BattleReport)battleFieldRef.wartype;
				battleGradeId = battleFieldRef.geadeId;
			}

			CampTwo = (int)infoReplay.camp2score;
			CampThree = (int)infoReplay.camp3score;
			PlayerPoint = (int)infoReplay.exp;
			KillPlayer = (int)infoReplay.usrkill;
			KillRank = (int)infoReplay.killsort;
			ContinueKill = (int)infoReplay.continuekill;
			CurContinueKill = (int)infoReplay.curcontinuekill;
			Speed = (int)infoReplay.speed;
			// Only in Melee: with the cache at 3, a new value of 3 does nothing, while 4 opens the
			// kill window and caches 4; a value of 0 never opens it.
			if (BattleReport == BattleReport.Melee && CurContinueKill != 0 && cacheCurContinueKill != CurContinueKill)
			{
				cacheCurContinueKill = CurContinueKill;
				GameCenter.uIMng.SwitchToUI(GUIType.BATTLEFKILL);
			}
			
			if (OnBattleReportUpdate != null)
			{
				OnBattleReportUpdate();
			}
		}
		else
		{
			Debug.LogError("战场的实时战斗信息协议解析出错");
		}
	}

	// 战场评级相关信息
	protected void S2C_GotBattleGradeInfo(Pt _info)
	{
		pt_update_war_grade_d28a infoReplay = _info as pt_update_war_grade_d28a;
		if (infoReplay != null)
		{
			// Grade is kept for GradeString and ExpString; the time goes to the public gradeTimes.
			gradeNum = (int)infoReplay.grade;
			gradeTimes = (int)infoReplay.time;

			// 更新事件
			if (OnBattleGradeUpdate != null)
			{
				OnBattleGradeUpdate();
			}
		}
	}

	// 阿拉希战场旗子占领情况
	protected void S2C_GotBattleAlx(Pt _info)
	{
		pt_flag_count_d305 infoReplay = _info as pt_flag_count_d305;
		if (infoReplay != null)
		{
			// Raw flag counts are cast straight to AlxResource for each side.
			RedResourceNum = (AlxResource)infoReplay.flag_count1;
			BlueResourceNum = (AlxResource)infoReplay.flag_count2;
			
			if (OnResourceNumUpdate != null)
			{
				OnResourceNumUpdate();
			}
		}
		else
		{
			Debug.LogError("阿拉希战场时的旗子占领情况协议解析出错");
		}
	}

	// 战歌战场时双方抢夺旗子情况
	protected void S2C_GotBattleFlag(Pt _info)
	{
		pt_flag_status_d306 infoReplay = _info as pt_flag_status_d306;
		if (infoReplay != null)
		{
			// flag_camp 11 updates the red flag and 12 the blue; any other value changes neither,
			// but the event still fires.
			if (infoReplay.flag_camp == 11)
			{
				RedFlagNum = (FlagGrab)infoReplay.flag_status; 
			}
			else if(infoReplay.flag_camp == 12)
			{
				BlueFlagNum = (FlagGrab)infoReplay.flag_status; 
			}
			
			if (OnFlagNumUpdateEvent != null)
			{
				OnFlagNumUpdateEvent();
			}
		}
		else
		{
			Debug.LogError("战歌战场时的抢夺对面的旗子情况协议解析出错");
		}
	}

	// 站点1战场人物所在区域情况
	protected void S2C_GotBattleFightOneArea(Pt _info)
	{
		pt_ret_war_usr_area_e12b infoReplay = _info as pt_ret_war_usr_area_e12b;
		if (infoReplay != null)
		{
			// The area value passes through int before the cast to FightOnePointArea.
			FightOneArea = (FightOnePointArea)(int)infoReplay.area;

			if (OnFightOneAreaUpdate != null)
			{
				OnFightOneAreaUpdate();
			}
		}
		else
		{
			Debug.LogError("站点1站场的人物所在区域情况协议解析出错");
		}
	}

	// 战场同步准备信息
	protected void S2C_GetBattleReady(Pt _pt)
	{
		pt_team_war_seq_d243 infoReplay = _pt as pt_team_war_seq_d243;
		if (infoReplay != null)
		{
			// Starts a fresh ready list, opens the ready window, then passes war_id to listeners.
			battleReadyMemList.Clear();
			GameCenter.uIMng.SwitchToUI(GUIType.BATTLEREADYWND);

			if (OnBattleReadyEvent != null)
			{
				OnBattleReadyEvent((int)infoReplay.war_id);
			}
		}
	}

	// 战场队员准备
	protected void S2C_TeammateReady(Pt _pt)
	{
		pt_war_ready_notify_d244 infoReplay = _pt as pt_war_ready_notify_d244;
		if (infoReplay != null)
		{
			// Each notice adds one uid; listeners rebuild the team view from BattleReadyMemList.
			battleReadyMemList.Add(infoReplay.uid);

			if (OnBattleTeamChangeEvent != null)
			{
				OnBattleTeamChangeEvent();
			}
		}
	}

	// 战场进入
	protected void S2C_SuccessEnter(Pt _pt)
	{
		pt_war_ready_finish_d245 infoReplay = _pt as pt_war_ready_finish_d245;
		if (infoReplay != null)
		{
			// Entering ends the countdown, so the ready list is emptied and the ready window
			// hidden.
			battleReadyMemList.Clear();
			GameCenter.uIMng.HideGUI(GUIType.BATTLEREADYWND);
		}
	}

	// 战场结算信息
	protected void S2C_GotBattleSettlement(Pt _info)
	{
		pt_war_over_e121 infoReplay = _info as pt_war_over_e121;

		// 两种情况：1.正常结算   2.离线结算
		battleSettlementList.Clear();
		// The reward list is cleared and the settlement window opened before the null check, so a
		// failed cast still shows the window with no rewards.
		GameCenter.uIMng.SwitchToUI(GUIType.BATTLESETTLEMENT);

		if (infoReplay != null)
		{
			this.BattleResult = (BattleResult)infoReplay.result;
			// A lost battle sets settlementMng.NeedStongWnd.
			if (this.BattleResult == BattleResult.Fail)
			{
				GameCenter.settlementMng.NeedStongWnd = true;
			}
			// An id of 0 sets the type to None without a config lookup; an unknown nonzero id logs
			// and leaves the previous type.
			if (infoReplay.id == 0)
			{
				battleSettlementType = BattleReport.None;
			}
			else
			{
				BattleFieldRef battleFieldRef = ConfigMng.Instance.GetBattleFieldRef((int)infoReplay.id);
				if (battleFieldRef != null)
				{
					battleSettlementType = (BattleReport)battleFieldRef.wartype;
				}
				else
				{
					Debug.LogError("战场表中找不到id为：" + (int)infoReplay.id + " 的配置。");
				}
			}
			
			gradeNum = 0;
			// gradeNum now holds the settlement score, so GradeString and ExpString show the final
			// grade.
			gradeNum = (int)infoReplay.score;

			for (int i = 0; i < infoReplay.items.Count; i++)
			{
				int sendId = (int)infoReplay.items[i].item_id;
				int sendNum = (int)infoReplay.items[i].item_num;
				// Each item becomes a preview EquipmentInfo with its id and count, in message
				// order.
				EquipmentInfo tempEquipment = new EquipmentInfo(sendId, sendNum, EquipmentBelongTo.PREVIEW);
				if (tempEquipment != null)
				{
					battleSettlementList.Add(tempEquipment);
				}
			}

			if (OnBattleSettlementUpdate != null)
			{
				OnBattleSettlementUpdate();
			}
		}
		else
		{
			Debug.LogError("战场结算协议解析出错");
		}
	}

	// 战报数据统计
	protected void S2C_GotBattleDamageInfo(Pt _info)
	{
		pt_war_damage_rank_d241 infoReplay = _info as pt_war_damage_rank_d241;
		// Both collections are cleared before the null check, so a failed cast leaves them empty
		// without opening the window.
		battleDamageDic.Clear();
		battleDamageList.Clear();

		if (infoReplay != null)
		{
			GameCenter.uIMng.SwitchToUI(GUIType.DAMAGESTATISTICSWND);

			SelfDamage = infoReplay.my_damage;
			int num = infoReplay.damages.Count;
			if (num > 0)
			{
				for (int i = 0; i < num; i++)
				{
					war_damage temp = infoReplay.damages[i];

					// If a rank repeats, only the first entry is kept in both the table and the
					// list.
					if (!battleDamageDic.ContainsKey(temp.rank))
					{
						battleDamageDic[temp.rank] = new BattleFieldInfo(temp);
						battleDamageList.Add(battleDamageDic[temp.rank] as BattleFieldInfo);
					}
				}
			}

			if (OnBattleDamageInfoUpdate != null)
			{
				OnBattleDamageInfoUpdate();
			}
		}
		else
		{
			Debug.LogError("战场的伤害详细信息协议解析错误");
		}
	}
	
	// 阿拉希的战场实时数据
	protected void S2C_GotAlexInfo(Pt _info)
	{
		pt_camp_flag_report_d28e infoReplay = _info as pt_camp_flag_report_d28e;
		if (infoReplay != null)
		{
			// 开始阿拉希倒计时
			hasAlex = true;

			// score2 and flag2 go to blue, score3 and flag3 to red.
			blueScore = infoReplay.score2;
			redScore = infoReplay.score3;

			blueFlagNum = infoReplay.flag2;
			redFlagNum = infoReplay.flag3;

			if (OnAlexInfoUpdate != null)
			{
				OnAlexInfoUpdate();
			}
		}
	}

	// 阿拉希战场中各个占领点的信息
	protected void S2C_GotAlexGuide(Pt _info)
	{
		pt_camp_flag_state_d28f infoReplay = _info as pt_camp_flag_state_d28f;
		if (infoReplay != null)
		{
			alexPointList.Clear();
			alexPointList = infoReplay.flags_info;

			if (OnAlexPointUpdate != null)
			{
				OnAlexPointUpdate();
			}
		}
	}

	// 阿拉希战场结果
	protected void S2C_GotAlexInfoSettlement(Pt _info)
	{
		pt_camp_flag_result_d28d infoReplay = _info as pt_camp_flag_result_d28d;
		if (infoReplay != null)
		{
			hasAlex = false;
			alexResult = (BattleResult)infoReplay.result;
			// Keeps drop entries whose first profession requirement equals the main player's Prof
			// or is 0; entries with an empty requirement list are dropped.
			List<DropContentRef> dropList = ConfigMng.Instance.GetDropItemListByDropId((int)infoReplay.reward);
			List<DropContentRef> sendDropList = null;
			if (dropList != null)
			{
				sendDropList = dropList.FindAll(
					delegate(DropContentRef temp) { return temp.profNeededList.Count > 0 && (temp.profNeededList[0] == GameCenter.mainPlayerMng.MainPlayerInfo.Prof || temp.profNeededList[0] == 0); }
				);
			}
			else
			{
				Debug.LogError("掉落表中找不到：" + infoReplay.reward + " 的掉落id配置。");
			}

			// Cleared even when the drop id is missing, so the Alex settlement window then shows
			// no rewards.
			AlexRewardList.Clear();
			if (sendDropList != null)
			{
				for (int i = 0; i < sendDropList.Count; i++)
				{
					int sendId = sendDropList[i].rewardItemId;
					int sendNum = sendDropList[i].rewardNum;
					AlexRewardList.Add(new EquipmentInfo(sendId, sendNum, EquipmentBelongTo.PREVIEW));
				}
			}

			// The window opens after AlexRewardList is filled, and OnAlexInfoUpdate fires again,
			// now with hasAlex false.
			GameCenter.uIMng.SwitchToUI(GUIType.ALEXSETTLEMENT);

			if (OnAlexInfoUpdate != null)
			{
				OnAlexInfoUpdate();
			}
		}
	}

	public void S2C_GetDamageData(Pt _pt)
	{
		pt_demage_broadcast_d29d infoReplay = _pt as pt_demage_broadcast_d29d;
		if (infoReplay != null)
		{
			// The total is replaced; per-player values are written by id, skipping null entries.
			totalDamage = infoReplay.all_demage;
			for (int i = 0; i < infoReplay.infos.Count; i++)
			{
				demage_list temp = infoReplay.infos[i];
				if (temp !=	null)
				{
					playerDamageDic[temp.id] = temp.demage;
				}
			}

			if (OnPlayerDamageChangeEvent != null) 
				OnPlayerDamageChangeEvent();
		}
	}

    public void C2S_ReqGetDamageInfo()
    {
        // Action 166 goes out as a plain d002 packet with no data.
        pt_action_d002 pt = new pt_action_d002 { action = 166 };
        NetMsgMng.SendMsg(pt);
    }

	/// <summary>
	/// 向服务器请求战场进入状态数组
	/// </summary>
	public void C2S_RequestBattleUseNum()
	{
		pt_action_d002 pt = new pt_action_d002 { action = 8035 };
		NetMsgMng.SendMsg(pt);

        // Resets the streak and its cache so a new streak value in the next report reopens the
        // kill window.
        CurContinueKill = 0;
        cacheCurContinueKill = 0;
	}

	/// <summary>
	/// 向服务器发送请求匹配战场信息
	/// </summary>
	/// <param name="_id">匹配战场的id</param>
	public void C2S_RequestMatchBattle(ulong _id)
	{
		pt_action_int_d003 pt = new pt_action_int_d003 { action = 8026, data = _id };
		NetMsgMng.SendMsg(pt);
	}

	/// <summary>
	/// 取消匹配某战场
	/// </summary>
	public void C2S_CancleBattleMatch(ulong _id)
	{
		pt_action_int_d003 pt = new pt_action_int_d003 { action = 8027, data = _id };
		NetMsgMng.SendMsg(pt);
	}

	/// <summary>
	/// 第一次进入战场状态返回
	/// </summary>
	public void C2S_BattleSureOrCancel(ulong _date)
	{
		pt_action_int_d003 pt = new pt_action_int_d003 { action = 8037, data = _date };
		NetMsgMng.SendMsg(pt);

		// Clearing the match list makes IsBattleMatch return false until dungeonMng adds ids
		// again.
		GameCenter.dungeonMng.MatchBattleIDList.Clear();
		if (GameCenter.dungeonMng.OnCancleBattleMatchUpdate != null)
			GameCenter.dungeonMng.OnCancleBattleMatchUpdate();
	}

	/// <summary>
	/// 请求战场伤害数据
	/// </summary>
	public void C2S_ReqBattleDamage()
	{
		// Only this request carries a fresh serialize id in seq.
		pt_action_d002 pt = new pt_action_d002 { action = 54, seq = NetMsgMng.CreateNewSerializeID() };
		NetMsgMng.SendMsg(pt);
	}

	/// <summary>
	/// 队员通知准备信息
	/// </summary>
	public void C2S_BattleTeamateConfirm()
	{
		pt_action_d002 pt = new pt_action_d002 { action = 56 };
		NetMsgMng.SendMsg(pt);
	}

	/// <summary>
	/// 队长进入战场
	/// </summary>
	/// <param name="_date">战场ID</param>
	public void C2S_TeamateLeaderEnter(ulong _date)
	{
		pt_action_int_d003 pt = new pt_action_int_d003 { action = 55, data = _date };
		NetMsgMng.SendMsg(pt);
	}

	/// <summary>
	/// 是否报名过战场,有返回true，否则返回false
	/// </summary>
	/// <returns></returns>
	public bool IsBattleMatch()
	{
		bool isBattleMatch = false;
		
		// Reads dungeonMng's match list; any entry counts as being matched.
		if(GameCenter.dungeonMng.MatchBattleIDList.Count != 0)
		{
			isBattleMatch = true;
		}

		return isBattleMatch;
	}

	public bool IsAbandonBattleMatch(Action _callBack)
	{
		bool isBattleMatch = IsBattleMatch();
		if (isBattleMatch)
		{
			// Shows client message 274 and returns at once, before the player answers; only the
			// confirm callback cancels matches and runs _callBack, and the other callback does
			// nothing.
			GameCenter.messageMng.AddClientMsg(274, (objs) =>
			{
				for (int i = 0; i < ConfigMng.Instance.GetBattleFieldRefTable().Count; i++)
				{
					// With a table of 4 rows this sends cancel requests for ids 1, 2, 3 and 4.
					C2S_CancleBattleMatch((ulong)(i + 1));
				}
				_callBack();
			}, (objs) => { });
		}
		return isBattleMatch;
	}
}

/// <summary>
/// Lazily created shared comparer for sorting battlefield entries.
/// </summary>
public class BattleComparer : IComparer<BattleFieldInfo>
{
    private static BattleComparer instance;

    public static BattleComparer Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new BattleComparer();
            }

            return instance;
        }
    }

    /// <summary>
    /// Orders by BattleState descending, then HasAdditional descending, then ID ascending; e.g. two
    /// entries with equal state and HasAdditional sort by smaller ID first. A null argument logs
    /// and counts as equal.
    /// </summary>
    public int Compare(BattleFieldInfo _x, BattleFieldInfo _y)
    {
        if (_x == null || _y == null)
        {
            Debug.LogError("排序列表中存在空数据,比较失败!");
            return 0;
        }

        if (_y != null && _x != null)
        {
            int result = _y.BattleState.CompareTo(_x.BattleState);
            if (result != 0)
            {
                return result;
            }

            result = _y.HasAdditional.CompareTo(_x.HasAdditional);
            if (result != 0)
            {
                return result;
            }

            result = _x.ID.CompareTo(_y.ID);
            if (result != 0)
            {
                return result;
            }

            return result;
        }

        return 0;
    }
}
/// <summary>
/// Lazily created shared comparer for damage lists.
/// </summary>
public class BattleDamageComparer : IComparer<BattleFieldInfo>
{
	private static BattleDamageComparer instance;
	
	public static BattleDamageComparer Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new BattleDamageComparer();
			}
			
			return instance;
		}
	}
	
	/// <summary>
	/// Orders by DamageRank ascending, so rank 1 comes first; a null argument logs and counts as
	/// equal.
	/// </summary>
	public int Compare(BattleFieldInfo _x, BattleFieldInfo _y)
	{
		if (_x == null || _y == null)
		{
			Debug.LogError("排序列表中存在空数据,比较失败!");
			return 0;
		}
		
		if (_y != null && _x != null)
		{
			int result = _x.DamageRank.CompareTo(_y.DamageRank);
			if (result != 0)
			{
				return result;
			}
			
			return result;
		}
		
		return 0;
	}
}
