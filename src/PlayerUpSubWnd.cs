/*
 * Sub-window listing the counters needed for the next breakthrough, plus its rewards. OnOpen
 * records the stage, builds the lists and subscribes CreateAndRefreshTask to the stage event;
 * OnClose unsubscribes. Each refresh reuses pooled task and reward rows. Each row reports its
 * completion through CountNum into curFinishNum, and that total decides whether the breakthrough
 * button or the disabled one is shown. When the stage rises while the window is open, the show
 * window is opened.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 主角突破子界面
/// </summary>
public class PlayerUpSubWnd : SubWnd {

		/// <summary>
		/// 主角突破任务grid
		/// </summary>
	public UIGrid taskGird;

		/// <summary>
		/// 主角突破任务预制
		/// </summary>
	public GameObject taskPrefab;

		/// <summary>
		/// 突破奖励grid
		/// </summary>
	public UIGrid rewardGird;

		/// <summary>
		/// 突破奖励预制
		/// </summary>
	public GameObject rewardPrefab;

		/// <summary>
		/// 突破按钮
		/// </summary>
	public UIButton upLevBtn;

		/// <summary>
		/// 不可突破按钮
		/// </summary>
		public GameObject cantUpBtn;

		/// <summary>
		/// 阶段数
		/// </summary>
	public UILabel stageNum;

		/// <summary>
		/// 上侧信息节点
		/// </summary>
	public GameObject topGo;

		/// <summary>
		/// 下侧信息节点
		/// </summary>
	public GameObject downGo;

		/// <summary>
		/// 没有突破任务提示的节点
		/// </summary>
	public GameObject noneGo;

		/// <summary>
		/// 当前突破数据
		/// </summary>
	private PlayerUpRef playerUpRef;

		/// <summary>
		/// 当前完成突破目标数
		/// </summary>
	private int curFinishNum;

		/// <summary>
		/// 上次打开界面阶段
		/// </summary>
	private int oldStage;


		/// <summary>
		/// 突破数据列表
		/// </summary>
	private List<PlayerUpTaskUI> playerUpList = new List<PlayerUpTaskUI>();

		/// <summary>
		/// 奖励列表
		/// </summary>
	private List<ItemUI> rewardList = new List<ItemUI>();

	private void Awake()
	{
		if( null != upLevBtn )
		{
			UIEventListener.Get(upLevBtn.gameObject).onClick = OnClickUpLevBtn;
		}
	}

    protected override void OnOpen()
    {
        base.OnOpen();

		// Baseline for detecting a stage increase in later event-driven refreshes. The first
		// refresh, right below, never triggers the show window because the stage still equals
		// oldStage.
		oldStage = GameCenter.mainPlayerMng.curPlayerStage;

		CreateAndRefreshTask();

		GameCenter.mainPlayerMng.OnGetPlayerStageEvent += CreateAndRefreshTask;

    }
    
    protected override void OnClose()
    {
        base.OnClose();

		// Cleared so a later open starts counting from zero.
		curFinishNum = 0;

		GameCenter.mainPlayerMng.OnGetPlayerStageEvent -= CreateAndRefreshTask;

    }

	/// <summary>
	/// 创建和刷新突破任务
	/// </summary>
	void CreateAndRefreshTask()
	{
		// CountNum only ever increments, so it must start at zero here. Otherwise finished
		// counters from the previous refresh would add up and could show the breakthrough button
		// too early.
		curFinishNum = 0;

		playerUpRef = ConfigMng.Instance.GetPlayerUpRef( GameCenter.mainPlayerMng.curPlayerStage + 1 );

		// A missing config or an openLv of 0 takes the else branch, which hides both info nodes
		// and shows the "no tasks" node.
		if( null != playerUpRef && playerUpRef.openLv > 0 )
		{
			if(null != topGo)
			{
				topGo.SetActive(true);
			}

			if(null != downGo)
			{
				downGo.SetActive(true);
			}

			if(null != noneGo)
			{
				noneGo.SetActive(false);
			}


			// All pooled rows are hidden first, and then only as many as there are counters are
			// re-enabled.
			for (int i = 0; i < playerUpList.Count; i++)
			{
				if(playerUpList[i] != null)
				{
					playerUpList[i].gameObject.SetActive(false);
				}
			}

			for( int i = 0; i < playerUpRef.counterList.Count; i ++ )
			{

				// The pool only grows when a counter index has no row yet; rows are never
				// destroyed, only hidden.
				if( playerUpList.Count <= i )
				{
					GameObject taskObj = Instantiate(taskPrefab) as GameObject; 

					PlayerUpTaskUI taskItem = taskObj.GetComponent<PlayerUpTaskUI>();

					taskObj.transform.parent = taskGird.transform;

					taskObj.transform.localPosition = Vector3.zero;

					taskObj.transform.localScale = Vector3.one;

					playerUpList.Add(taskItem);

				}
				playerUpList[i].gameObject.SetActive(true);

				// The row calls CountNum synchronously with its finished flag, so after this loop
				// curFinishNum equals the number of finished counters.
				playerUpList[i].SetPlayerUpTaskInfo(playerUpRef,i,CountNum);
			}

			if( null != taskGird)
			{
				taskGird.Reposition();
			}

			CreateAndRefreshReward();

			// With 3 counters and 2 finished, 2 >= 3 is false, so cantUpBtn shows; once all 3 are
			// finished, upLevBtn shows. A config with zero counters makes canShow true.
			bool canShow = curFinishNum >= playerUpRef.counterList.Count;

			if( null != upLevBtn )
			{
				upLevBtn.gameObject.SetActive( canShow );
			}

			if(null != cantUpBtn)
			{
				cantUpBtn.SetActive(!canShow);
			}

			if( null != stageNum )
			{
				stageNum.text = playerUpRef.upDse;
			}

			// Raises the baseline before opening PLAYERUPSHOW, so a further refresh at the same
			// stage does not open it again.
			if(oldStage < GameCenter.mainPlayerMng.curPlayerStage)
			{
				oldStage = GameCenter.mainPlayerMng.curPlayerStage;

				GameCenter.uIMng.SwitchToUI(GUIType.PLAYERUPSHOW, GUIType.NONE);
			}

		}
		else
		{
			if(null != topGo)
			{
				topGo.SetActive(false);
			}
			
			if(null != downGo)
			{
				downGo.SetActive(false);
			}

			if(null != noneGo)
			{
				noneGo.SetActive(true);
			}
		}

	}

	/// <summary>
	/// Callback handed to every task row; unfinished rows leave the count unchanged.
	/// </summary>
	void CountNum (bool _finish)
	{
		if(_finish)
		{
			curFinishNum ++;
		}
	}

	/// <summary>
	/// 创建刷新奖励
	/// </summary>
	void CreateAndRefreshReward()
	{
		// Same pooling as the task list: hide every reward slot, then grow and fill only as many
		// as the config lists.
		if( null != playerUpRef )
		{
			for (int i = 0; i < rewardList.Count; i++)
			{
				if(rewardList[i] != null)
				{
					rewardList[i].gameObject.SetActive(false);
				}
			}

			for( int i = 0; i < playerUpRef.rewardList.Count; i ++ )
			{
				if( rewardList.Count <= i )
				{
					GameObject itemObj = Instantiate(rewardPrefab) as GameObject;

					ItemUI item = itemObj.GetComponent<ItemUI>();
					
					itemObj.transform.parent = rewardGird.transform;
					
					itemObj.transform.localPosition = Vector3.zero;
					
					itemObj.transform.localScale = Vector3.one;

					rewardList.Add(item);
				}
				rewardList[i].gameObject.SetActive(true);
				
				// Builds a preview-only item from the reward ID and count for display.
				EquipmentInfo ei = new EquipmentInfo(playerUpRef.rewardList[i].rewardID, playerUpRef.rewardList[i].rewardNum, EquipmentBelongTo.PREVIEW);

				rewardList[i].FillInfo(ei);
			}

			if( null != rewardGird)
			{
				rewardGird.Reposition();
			}
		}
	}

		/// <summary>
		/// 点击突破按钮
		/// </summary>
		/// <param name="_go">Go.</param>
	void OnClickUpLevBtn(GameObject _go)
	{
		// Only sends the request; the list refreshes when mainPlayerMng raises
		// OnGetPlayerStageEvent while the window is open.
		GameCenter.mainPlayerMng.C2S_ReqUpLev();
	}





}
