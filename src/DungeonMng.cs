/*
 * Keeps the client-side state for dungeons and matchmaking: per-group dungeon counts and cleared
 * dungeons, queued dungeon groups and battle ids, matched teammates and who has confirmed ready,
 * the scene countdown, wave count, stamina value and sweep rewards. Server messages reach the S2C_
 * handlers registered with MsgHander in Init. Each handler rewrites its fields and then fires the
 * matching Action, so UI code subscribes to those Actions and reads the public properties. C2S_
 * methods only build and send a request; any result arrives later through a handler, not as a
 * return value. Matchmaking messages carry a sort field: 1 updates dungeon match state, 2 battle
 * match ids, and 3 the toppk manager's match flag.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;

public class DungeonMng
{
	/// <summary>
	/// Keyed by group_id from the count reply, with DungeonInfo values; rebuilt from scratch on
	/// every such reply.
	/// </summary>
	protected FDictionary dungeonInfoDictionary = new FDictionary();

	public System.Collections.Generic.List<EquipmentInfo> dungeonSweepList = new System.Collections.Generic.List<EquipmentInfo>(); //扫荡后领取的奖励物品

	/// <summary>
	/// Starts at -1 and is set back to -1 by C2S_RequestQuitDG before the quit request is sent.
	/// </summary>
	protected int dungeonTime = -1;

	public System.Collections.Generic.List<int> CurPassList = new System.Collections.Generic.List<int>();//当前计数器中已经被通关的副本列表
	/// <summary>
	/// Taken from stamina_data; it keeps its old value when the reply is not the expected message
	/// type.
	/// </summary>
	public int CurPhiscTime;
	
	public Action OnDungeonInfoListUpdate;
	public Action OnDungeonSweepUpdate;

	public Action OnPhiscTimeUpdate;
	public Vector3 curDungeonPoint = new Vector3();

	/// <summary>
	/// Receives the step value from the server; the step is not stored anywhere in this class.
	/// </summary>
	public Action<int > OnGetDungeonStage;
	public int DungeonTime
	{
		set
		{
			dungeonTime = value;
		}
		get
		{
			return dungeonTime;
		}
	}
	/// <summary>
	/// Absolute end time on the same clock as mainPlayerMng.CurTime, e.g. time_len 120 received at
	/// CurTime 5000 gives 5120, so remaining time is this value minus the current CurTime.
	/// </summary>
	protected int synchroTime;
	public int SynchroTime
	{
		set
		{
			synchroTime = value;
		}
		get
		{
			return synchroTime;
		}
	}
	public Action OnDungeonTimeUpdate;

	protected int expTrialWave;
	public int ExpTrialWave
	{
		set
		{
			expTrialWave = value;
		}
		get
		{
			return expTrialWave;
		}
	}
	public Action OnExpTrialWaveUpdate;

	/// <summary>
	/// -10 after Init or UnRegist; otherwise the group of the dungeon in the latest start or stop
	/// match message.
	/// </summary>
	protected int matchDGGroupID;
	public int MatchDGGroupID
	{
		set
		{
			matchDGGroupID = value;
		}
		get
		{
			return matchDGGroupID;
		}
	}

	/// <summary>
	/// Holds the dungeon id itself from the start match message, not a group id; -10 until one
	/// arrives.
	/// </summary>
	protected int diffID;
	public int DiffID
	{
		set
		{
			diffID = value;
		}
		get
		{
			return diffID;
		}
	}

	public Action OnDungeonMatchUpdate;

	/// <summary>
	/// Maps dungeon group id to the dungeon id queued for it; any entry makes IsDungeonMatch return
	/// true.
	/// </summary>
	protected System.Collections.Generic.Dictionary<int, int > dgMatchIDDic = new System.Collections.Generic.Dictionary<int, int>();
	public System.Collections.Generic.Dictionary<int, int > DGMatchIDDic
	{
		get
		{
			return dgMatchIDDic;
		}
	}

	/// <summary>
	/// Keyed by member name, with DungeonInfo values built from the match success list; cleared
	/// only by the finish message, Init or UnRegist.
	/// </summary>
	protected FDictionary dgMatchPlayerDic = new FDictionary();
	public FDictionary DGMatchPlayerDic
	{
		get
		{
			return dgMatchPlayerDic;
		}
	}

	/// <summary>
	/// Set from the success message's dungeon config; unchanged if that config is missing.
	/// </summary>
	protected int matchSuccGroupID;
	public int MatchSuccGroupID
	{
		set
		{
			matchSuccGroupID = value;
		}
		get
		{
			return matchSuccGroupID;
		}
	}

	public Action OnDGMatchPlayerUpdate;
	public Action OnStoptMatchUpdate;

	public Action OnMatchReadyCancleUpdate;
	protected string matchReadySuccName;
	public string MatchReadySuccName
	{
		set
		{
			matchReadySuccName = value;
		}
		get
		{
			return matchReadySuccName;
		}
	}
	/// <summary>
	/// Names of players who confirmed ready, in arrival order and without duplicates; cleared when
	/// the ready step is cancelled.
	/// </summary>
	protected System.Collections.Generic.List<string > matchReadySuccList = new System.Collections.Generic.List<string>();
	public System.Collections.Generic.List<string > MatchReadySuccList
	{
		get
		{
			return matchReadySuccList;
		}
	}
	
	public Action OnMatchReadySuccUpdate;

	public Action OnClearMatchInfoEvent;

	protected int matchBattleID;
	public int MatchBattleID
	{
		set
		{
			matchBattleID = value;
		}
		get
		{
			return matchBattleID;
		}
	}
	/// <summary>
	/// Every battle id currently queued; MatchBattleID is only the latest one, and 0 means none.
	/// </summary>
	protected System.Collections.Generic.List<int> matchBattleIDList = new System.Collections.Generic.List<int>();
	public System.Collections.Generic.List<int> MatchBattleIDList
	{
		get
		{
			return matchBattleIDList;
		}
	}

	public Action OnSuccMatchBattleUpdate;
	public Action OnCancleBattleMatchUpdate;

	public Action OnBattleSureInfoUpdate;

	/// <summary>
	/// These three flags are set instead of switching windows when a match succeeds while the
	/// loading UI is current; nothing in this class sets them back to false.
	/// </summary>
	protected bool isNeedOpenToppkReady = false;
	public bool IsNeedOpenToppkReady
	{
		set
		{
			isNeedOpenToppkReady = value;
		}
		get
		{
			return isNeedOpenToppkReady;
		}
	}

	protected bool isNeedOpenDungeonReady = false;
	public bool IsNeedOpenDungeonReady
	{
		set
		{
			isNeedOpenDungeonReady = value;
		}
		get
		{
			return isNeedOpenDungeonReady;
		}
	}

	protected bool isNeedOpenBattleReady = false;
	public bool IsNeedOpenBattleReady
	{
		set
		{
			isNeedOpenBattleReady = value;
		}
		get
		{
			return isNeedOpenBattleReady;
		}
	}
    
    /// <summary>
    /// Returns the existing GameCenter.dungeonMng after UnRegist and Init, so its handlers are
    /// registered once and its caches are emptied, or builds and initialises a new instance if
    /// there is none.
    /// </summary>
    public static DungeonMng CreateNew()
	{
	   if(GameCenter.dungeonMng == null)
	   {
		    DungeonMng dm = new DungeonMng();
		    dm.Init();
			return dm;
	   }
	   else
	   {
		   GameCenter.dungeonMng.UnRegist();
		   GameCenter.dungeonMng.Init ();
		   return GameCenter.dungeonMng;
	   }
	}
	
	/// <summary>
	/// Keys are dungeon group ids, not dungeon ids; returns null for an unknown group.
	/// </summary>
	public DungeonInfo GetDungeonInfoById(int _id)
	{
		if(dungeonInfoDictionary.ContainsKey(_id))
		{
			return dungeonInfoDictionary[_id] as DungeonInfo;
		} 
		else
		{
			return null;
		}
	}
	
	/// <summary>
	/// Registers twelve server handlers and puts every match cache back to its empty state.
	/// </summary>
	protected void Init()
	{
		MsgHander.Regist(0xD206, S2C_GotDGFreeNum);//副本次数请求返回
		
		MsgHander.Regist(0xD217, S2C_StartMatch);//开启匹配
		MsgHander.Regist(0xD215, S2C_StoptMatch);//取消匹配
		MsgHander.Regist(0xD218, S2C_MatchSucc);//匹配成功
		MsgHander.Regist(0xD216, S2C_MatchReadyCancle);//匹配防止超时取消匹配
		MsgHander.Regist(0xD219, S2C_MatchReadySucc);//当前玩家已准备通知
		MsgHander.Regist(0xD301, S2C_MatchFinishClearCaches);//匹配已完成，清除匹配信息
		
		MsgHander.Regist(0xD223, S2C_GotDGTime);//返回副本场景剩余时间
		MsgHander.Regist(0xD224, S2C_GotExpTrialWaveNum);//返回体验试炼当前波数
		
		MsgHander.Regist(0xE127, S2C_GotDungeonSweepReward);//返回副本扫荡完成，并返回相关物品
        MsgHander.Regist(0xD412, S2C_GetPhysicalTimes);
        MsgHander.Regist(0xD269, S2C_GetDungeonStep);
        
		// 0 and -10 act as the "no match" markers that the rest of the class compares against.
		MatchBattleID = 0;
		matchBattleIDList.Clear();
		MatchDGGroupID = -10;
		DiffID = -10;
		
		dungeonInfoDictionary.Clear();
		dgMatchIDDic.Clear();
		dgMatchPlayerDic.Clear();
		matchReadySuccList.Clear();
		dungeonSweepList.Clear();
	}

	/// <summary>
	/// Removes each registration Init makes, pairing the same code with the same handler, then
	/// clears the same caches.
	/// </summary>
	protected void UnRegist()
	{
		MsgHander.UnRegist(0xD206, S2C_GotDGFreeNum);
		
		MsgHander.UnRegist(0xD217, S2C_StartMatch);//开启匹配
		MsgHander.UnRegist(0xD215, S2C_StoptMatch);//取消匹配
		MsgHander.UnRegist(0xD218, S2C_MatchSucc);//匹配成功
		MsgHander.UnRegist(0xD216, S2C_MatchReadyCancle);
		MsgHander.UnRegist(0xD219, S2C_MatchReadySucc);
		MsgHander.UnRegist(0xD301, S2C_MatchFinishClearCaches);
		
		MsgHander.UnRegist(0xD223, S2C_GotDGTime);//返回副本场景剩余时间
		MsgHander.UnRegist(0xD224, S2C_GotExpTrialWaveNum);
		
		MsgHander.UnRegist(0xE127, S2C_GotDungeonSweepReward);
        MsgHander.UnRegist(0xD412, S2C_GetPhysicalTimes);
        MsgHander.UnRegist(0xD269, S2C_GetDungeonStep);
		dungeonInfoDictionary.Clear();
		dgMatchIDDic.Clear();
		dgMatchPlayerDic.Clear();
		matchReadySuccList.Clear();
		dungeonSweepList.Clear();
		
		MatchDGGroupID = -10;
		matchBattleIDList.Clear();
		DiffID = -10;
		MatchBattleID = 0;
	}
	
	/// <summary>
	/// The dictionary is cleared before the null check, so a reply of the wrong type empties it
	/// without firing OnDungeonInfoListUpdate.
	/// </summary>
	protected void S2C_GotDGFreeNum(Pt _info)
	{
		pt_copy_times_d206 msg = _info as pt_copy_times_d206;
		
		dungeonInfoDictionary.Clear();
		
		if(msg != null)
		{
			int num = msg.copys.Count;
			if(num > 0)
			{
				for(int i=0; i<num; ++i)
				{
					copy_times tmpIS = msg.copys[i];
					// When a group id appears twice in one reply, the first entry wins.
					if(!dungeonInfoDictionary.ContainsKey((int)tmpIS.group_id))
					{
						dungeonInfoDictionary[(int)tmpIS.group_id] = new DungeonInfo(tmpIS);
					}
				}
			}
	       // CurPassList is replaced wholesale with the passed ids of this reply.
	       CurPassList.Clear();
			for(int i=0;i<msg.passed.Count;i++)
	        {
				CurPassList.Add((int)msg.passed[i]);
			}
			if(OnDungeonInfoListUpdate != null)
			{
				OnDungeonInfoListUpdate();
			}
		}
	}
	
	protected void S2C_StartMatch(Pt _info)
	{
		pt_start_match_d217 msg = _info as pt_start_match_d217;
		
		if(msg != null)
		{
			// Only sorts 1, 2 and 3 are handled; any other sort changes nothing.
			if(msg.sort == 1)
			{
				DungeonRef _ref = ConfigMng.Instance.GetDungeonRef((int)msg.id);
				if(_ref != null)
				{
					MatchDGGroupID = _ref.dugnengroupID;
				
					DiffID = (int)msg.id;
				
					// Example: starting dungeon 1003 of group 10 stores 10 → 1003; a later start
					// of 1004 in group 10 keeps 1003 in the map while DiffID becomes 1004.
					if(!dgMatchIDDic.ContainsKey(MatchDGGroupID))
					{
						dgMatchIDDic.Add(MatchDGGroupID, DiffID);
					}
					if(OnDungeonMatchUpdate != null)
					{
						OnDungeonMatchUpdate();
					}
				}
				else
				{
                    Debug.LogError("副本表中找不到id为："+(int)msg.id + " 的配置，请找策划人员张三配置。");
				}
			}
			else if(msg.sort == 2)
			{

				MatchBattleID = (int)msg.id;
				if(!matchBattleIDList.Contains(MatchBattleID))
				{
					matchBattleIDList.Add(MatchBattleID);
				}
				if(OnSuccMatchBattleUpdate != null)
				{
					OnSuccMatchBattleUpdate();
				}
			}
			else if(msg.sort == 3)
			{
				GameCenter.toppkMng.isMatchToppk=true;
				if(GameCenter.toppkMng.OnIsMatchEvent!=null)
				{
					GameCenter.toppkMng.OnIsMatchEvent();
				}
			}	
		}
	}
	
	protected void S2C_StoptMatch(Pt _info)
	{
		pt_stop_match_d215 msg = _info as pt_stop_match_d215;
		
		if(msg != null)
		{
			if(msg.sort == 1)
			{
				DungeonRef _ref = ConfigMng.Instance.GetDungeonRef((int)msg.id);
				if(_ref != null)
				{
					MatchDGGroupID = _ref.dugnengroupID;
				}
				else
				{
					Debug.LogError("副本表中找不到id为："+(int)msg.id + " 的配置，请找策划人员张三配置。");
				}
				
				// If the config lookup fails, MatchDGGroupID keeps its previous value and that
				// group's entry is the one removed.
				if(dgMatchIDDic.ContainsKey(MatchDGGroupID))
				{
					dgMatchIDDic.Remove(MatchDGGroupID);
				}
				if(OnStoptMatchUpdate != null)
				{
					OnStoptMatchUpdate();
				}
			}
			else if(msg.sort == 2)
			{
				
				MatchBattleID = (int)msg.id;
				if(matchBattleIDList.Contains(MatchBattleID))
				{
					matchBattleIDList.Remove(MatchBattleID);
				}
				// The id is only used for removal and is then reset to 0.
				MatchBattleID = 0;
				if(OnCancleBattleMatchUpdate != null)
				{
					OnCancleBattleMatchUpdate();
				}
			}
			else if(msg.sort == 3)
			{
				GameCenter.toppkMng.isMatchToppk=false;
				if(GameCenter.toppkMng.OnIsMatchEvent!=null)
				{
					GameCenter.toppkMng.OnIsMatchEvent();
				}
			}
		}
	}
	
	/// <summary>
	/// The player is put back to normal and stopped before the null check, so this happens for any
	/// message under this code.
	/// </summary>
	protected void S2C_MatchSucc(Pt _info)
	{
		pt_match_succ_d218 msg = _info as pt_match_succ_d218;
		
		//如果此时玩家正在被寻路，则需设置玩家为普通状态
		GameCenter.curMainPlayer.GoNormal();
		GameCenter.curMainPlayer.StopForCheckMsg();

		if(msg != null)
		{
			if(msg.sort == 1)
			{
				// During loading the window is not opened; only the matching IsNeedOpen flag is
				// raised.
				if(GameCenter.uIMng.CurOpenType != GUIType.LOADING)
				{
					GameCenter.uIMng.SwitchToUI(GUIType.DUNGEONREADY, GUIType.NONE);
				}
				else
				{
					IsNeedOpenDungeonReady = true;
				}
					
				int num = msg.memebers.Count;
				{
					DungeonRef _ref = ConfigMng.Instance.GetDungeonRef((int)msg.id);
					if(_ref != null)
					{
						MatchSuccGroupID = _ref.dugnengroupID;
					}
					else
					{
						Debug.LogError("副本表中找不到id为："+(int)msg.id + " 的配置，请找策划人员张三配置。");
					}
				}
				
				if(num > 0)
				{
					for(int i=0; i<num; ++i)
					{
						match_succ_list tmpIS = msg.memebers[i];
						// A name already present keeps its earlier entry rather than being
						// overwritten.
						if(!dgMatchPlayerDic.ContainsKey(tmpIS.name))
						{
							dgMatchPlayerDic[tmpIS.name] = new DungeonInfo(tmpIS);
						}
					}
				}
				if(OnDGMatchPlayerUpdate != null)
				{
					OnDGMatchPlayerUpdate();
				}
			}
			else if(msg.sort == 2)
			{
				if(GameCenter.uIMng.CurOpenType != GUIType.LOADING)
				{
					GameCenter.uIMng.SwitchToUI(GUIType.BATTLESURE, GUIType.NONE);
				}
				else
				{
					IsNeedOpenBattleReady = true;
				}
				
				if(OnBattleSureInfoUpdate != null)
				{
					OnBattleSureInfoUpdate();
				}
			}
			else if(msg.sort == 3)
			{
				GameCenter.toppkMng.isMatchToppk=false;
				if(GameCenter.uIMng.CurOpenType != GUIType.LOADING)
				{
					GameCenter.uIMng.SwitchToUI(GUIType.TOPPKSURE, GUIType.NONE);
				}
				else
				{
					IsNeedOpenToppkReady = true;
				}
			}	
		}
	}
	
	/// <summary>
	/// Closes the ready window and forgets who was ready, but keeps the queued groups and matched
	/// players.
	/// </summary>
	protected void S2C_MatchReadyCancle(Pt _info)
	{
		pt_match_ready_cancel_d216 msg = _info as pt_match_ready_cancel_d216;
		
		if(msg != null)
		{
			GameCenter.uIMng.HideGUI(GUIType.DUNGEONREADY);
			
			matchReadySuccList.Clear();
			if(OnMatchReadyCancleUpdate != null)
			{
				OnMatchReadyCancleUpdate();
			}
		}
	}
	
	protected void S2C_MatchReadySucc(Pt _info)
	{
		pt_submit_ready_d219 msg = _info as pt_submit_ready_d219;
		
		if(msg != null)
		{
			MatchReadySuccName = msg.name;
			if(!matchReadySuccList.Contains(MatchReadySuccName))
			{
				matchReadySuccList.Add(MatchReadySuccName);
			}
			if(OnMatchReadySuccUpdate != null)
			{
				OnMatchReadySuccUpdate();
			}
		}
	}
	
	/// <summary>
	/// Clears all match caches except MatchDGGroupID, DiffID and MatchSuccGroupID, which keep their
	/// last values.
	/// </summary>
	protected void S2C_MatchFinishClearCaches(Pt _info)
	{
		pt_match_finish_d301 msg = _info as pt_match_finish_d301;
		
		if(msg != null)
		{
			dgMatchIDDic.Clear();
			dgMatchPlayerDic.Clear();
			matchReadySuccList.Clear();
			
			MatchBattleID = 0;
			matchBattleIDList.Clear();
			
			if(OnClearMatchInfoEvent != null)
			{
				OnClearMatchInfoEvent();
			}
		}
	}
	
	protected void S2C_GotDGTime(Pt _info)
	{
		pt_copy_exist_time_d223 msg = _info as pt_copy_exist_time_d223;
		
		if(msg != null)
		{
			DungeonTime = msg.time_len;
			SynchroTime = DungeonTime + GameCenter.mainPlayerMng.CurTime;
			if(OnDungeonTimeUpdate != null)
			{
				OnDungeonTimeUpdate();
			}
		}
	}
	
	protected void S2C_GotExpTrialWaveNum(Pt _info)
	{
		pt_crowd_num_d224 msg = _info as pt_crowd_num_d224;
		
		if(msg != null)
		{
			ExpTrialWave = msg.num;
			if(OnExpTrialWaveUpdate != null)
			{
				OnExpTrialWaveUpdate();
			}
		}
	}
	
	/// <summary>
	/// The reward list is cleared before the null check, so a wrong-type message leaves it empty
	/// and fires no event.
	/// </summary>
	protected void S2C_GotDungeonSweepReward(Pt _info)
	{
		pt_ret_fast_copy_e127 msg = _info as pt_ret_fast_copy_e127;

		dungeonSweepList.Clear();
		
		if(msg != null)
		{
		    // msg.id is looked up in the group-keyed dictionary; a missing key is only logged, and
		    // rewards are still processed.
		    if(!dungeonInfoDictionary.ContainsKey((int)msg.id))
			{
			    Debug.Log("副本列表中找不到ID为"+msg.id+"的对象，修改状态失败!");	
			}
			else
			{
			   DungeonInfo info =dungeonInfoDictionary[(int)msg.id] as DungeonInfo;
				if(info != null)
				{
					info.Update(msg);
				}
			}
		
        
			for(int i = 0; i < msg.items.Count; i++)
			{ 
				int itid = (int)msg.items[i].item_id;
				int itnum = (int)msg.items[i].item_num;
				// Rewards are built as preview items from each id and count pair in server order.
				dungeonSweepList.Add(new EquipmentInfo(itid,itnum,EquipmentBelongTo.PREVIEW));
			}
			
			if(dungeonSweepList != null)
			{
				// The gift type is set before the reward display runs; the display only happens
				// when the current stage is a PlayGameStage.
				GameCenter.inventoryMng.gifttype=GiftType.EffctCommon;
				PlayGameStage stage=GameCenter.curGameStage as PlayGameStage;
				if(stage!=null)
    			{
					stage.RandomBoxReward(dungeonSweepList);
				}  
			}


			if(OnDungeonSweepUpdate != null)
			{
				OnDungeonSweepUpdate();
			}  
		}
	}

    /// <summary>
    /// OnPhiscTimeUpdate fires even when the message is not the expected type, and listeners then
    /// read the previous value.
    /// </summary>
    protected void S2C_GetPhysicalTimes(Pt _info)
    {
        pt_stamina_time_d412 msg = _info as pt_stamina_time_d412;

        if (msg != null)
        {
            CurPhiscTime = (int)msg.stamina_data;
        }
        if (OnPhiscTimeUpdate != null)
        {
            OnPhiscTimeUpdate();
        }
    }

    protected void S2C_GetDungeonStep(Pt _info)
    {
        pt_update_dungeons_step_d269 msg = _info as pt_update_dungeons_step_d269;
        if (msg != null)
        {
            if (OnGetDungeonStage != null)
            {
                OnGetDungeonStage((int)msg.step);
            }
        }
    }

	/// <summary>
	/// Each request sends a fixed action code in a shared generic message type; the reply comes
	/// through the matching S2C_ handler.
	/// </summary>
	public void C2S_RequestDGFreeNum()
	{
		pt_action_d002 msg = new pt_action_d002{
			action = 15
		};
		NetMsgMng.SendMsg(msg);
	}

	public void C2S_RequestSingleIntoDG(int _id)
	{
		// Some requests attach a sequence id from CreateNewSerializeID and others send none.
		pt_action_int_d003 msg = new pt_action_int_d003
		{
			action = 16,
			data = (ulong)_id,
			seq = NetMsgMng.CreateNewSerializeID()
		};
		NetMsgMng.SendMsg(msg);
	}
	
	public void C2S_RequestResetDG(int _id)
	{
		pt_action_int_d003 msg = new pt_action_int_d003
		{
			action = 18,
			data = (ulong)_id
		};
		NetMsgMng.SendMsg(msg);
	}
	
	public void C2S_RequestMatch(int _id)
	{
		pt_req_match_d214 msg = new pt_req_match_d214
		{
			id = (uint)_id
		};
		NetMsgMng.SendMsg(msg);
	}
	
	/// <summary>
	/// _sort uses the same meaning as the sort field in the match replies, and _id is the dungeon
	/// or battle id to leave.
	/// </summary>
	public void C2S_MatchQueueCancle(int _sort, int _id)
	{
		pt_action_two_int_d012 msg = new pt_action_two_int_d012
		{
			action = 21,
			data_One = (ulong)_sort,
			data_Two = (ulong)_id
		};
		NetMsgMng.SendMsg(msg);
	}
	
	public void C2S_MatchReadyWndCancle()
	{
		pt_action_d002 msg = new pt_action_d002
		{
			action = 22
		};
		NetMsgMng.SendMsg(msg);
	}
	
	public void C2S_MatchReadyWndReady()
	{
		pt_action_d002 msg = new pt_action_d002
		{
			action = 23
		};
		NetMsgMng.SendMsg(msg);
	}

	/// <summary>
	/// Uses action 17 when the main player info exists and is alive, and 1339 in every other case,
	/// including a missing manager or info.
	/// </summary>
	public void C2S_RequestQuitDG()
	{
		int cmd = 17;
		if(GameCenter.mainPlayerMng != null && GameCenter.mainPlayerMng.MainPlayerInfo != null
			&& GameCenter.mainPlayerMng.MainPlayerInfo.IsAlive)
		{
			cmd = 17;
		}
		else
		{
			cmd = 1339;
		}

		//临时重置试炼时间
		DungeonTime = -1;

        //确保状态被正确的设置为非试炼状态
        GameCenter.trialFarmMng.IsInTrials = false;

		// Local state is reset before the request is sent, so it stays reset even if the server
		// never answers.
		pt_action_d002 msg = new pt_action_d002{
			action = cmd,
			seq = NetMsgMng.CreateNewSerializeID(),
		};
		
		NetMsgMng.SendMsg(msg);
	}
	
	public void C2S_RequestDgSweep(int _dungeonID)
	{
		pt_action_two_int_d012 msg = new pt_action_two_int_d012
        {
        	action = 8036,
			data_One = (ulong)_dungeonID,
            data_Two = 1,
            seq = NetMsgMng.CreateNewSerializeID()
        };
		
		NetMsgMng.SendMsg(msg);
	}

    public void C2S_ReqGetPhiceTime()
    {
        pt_action_d002 msg = new pt_action_d002
        {
            action = 1334
        };
        NetMsgMng.SendMsg(msg);
    }

    public void C2S_ReqBuyPhiceTime()
    {
        pt_action_d002 msg = new pt_action_d002
        {
            action = 1335
        };
        NetMsgMng.SendMsg(msg);
    }
	
	static MessageST.MessDel adb;
	/// <summary>
	/// True while any dungeon group is queued, judged only from dgMatchIDDic.
	/// </summary>
	public bool IsDungeonMatch()
	{
		bool isInTask = false;
		if(dgMatchIDDic.Count != 0)
		{
			isInTask = true;
		}
		return isInTask;
	}

	/// <summary>
	/// Returns at once whether a dungeon queue exists; when it does, it shows client message 274,
	/// and only the confirm branch later sends sort 1 cancels for the listed ids and runs
	/// _callBack. The result does not wait for the player's choice, so a true result means the
	/// callback may run later, or never if the player declines.
	/// </summary>
	public bool IsAbandonDungeonMatch(System.Action _callBack)
	{
		bool isInTask = IsDungeonMatch();
		if(isInTask)
		{
			GameCenter.messageMng.AddClientMsg(274, (object[] a) =>
			{
				C2S_MatchQueueCancle(1, 1);
				C2S_MatchQueueCancle(1, 2);
				C2S_MatchQueueCancle(1, 3);
				C2S_MatchQueueCancle(1, 4);
				C2S_MatchQueueCancle(1, 5);
				C2S_MatchQueueCancle(1, 6);
				C2S_MatchQueueCancle(1, 9);
				C2S_MatchQueueCancle(1, 10);
				C2S_MatchQueueCancle(1, 11);
				C2S_MatchQueueCancle(1, 12);
				C2S_MatchQueueCancle(1, 13);
				C2S_MatchQueueCancle(1, 14);
				_callBack();
				return;
			}
			,(object[] a) =>
			{
				return;
			});
		}
		return isInTask;
	}
}
