/*
 * Shows the player's current faction battle task: description, goal, star rating, round count and
 * coin and experience rewards scaled by stars. While enabled it listens to three task manager
 * events, first draws from the manager's cached state, then asks for fresh star and count data and
 * resets the current task info, so later events redraw the panel. SetStar and OnTaskUpDate both
 * end in Refresh, which reads CurInfo and the manager's counters each time rather than keeping its
 * own copy. The buttons either trace the task or lead to the starting NPC and close the window.
 */
using UnityEngine;
using System;

/// <summary>
/// 描述：势力血战测试界面 单个任务
/// 创建时间：2015-04-27
/// </summary>
public class CountryFightOneTask : MonoBehaviour
{
	public UILabel taskCount;
	public UILabel taskDes;
	public UILabel taskGoal;
	public UILabel coin;
	public UILabel exp;
	public UISprite star;
	public UIButton gotoBtn;
	public UIButton finishBtn;
	public GameObject noneObj;
	public GameObject haveObj;
	public ItemUIContainer container;
	public GameObject goBtn;
	/// <summary>
	/// 当前任务信息
	/// </summary>
	protected TaskInfo CurInfo
	{
		get { return GameCenter.taskMng.curCountryFightInfo; }
	}

	private void Awake()
	{
		UIEventListener.Get(gotoBtn.gameObject).onClick = GoToDoTask;
	}

	private void OnEnable()
	{
		GameCenter.taskMng.CountryFightTaskChangeEvent += Refresh;
		GameCenter.taskMng.GetCountryFightStarAndCountEvent += SetStar;
		GameCenter.taskMng.updateSingleTask += OnTaskUpDate;
		
		// Draw once from cached values so the panel is not blank while fresh data is requested.
		SetStar();
		OnTaskUpDate(CurInfo);

		GameCenter.taskMng.C2S_AskStarAndCount(GameCenter.taskMng.CurCountryTaskType);
		GameCenter.taskMng.SetCurCountryFightInfo();
	}

	private void OnDisable()
	{
		GameCenter.taskMng.CountryFightTaskChangeEvent -= Refresh;
		GameCenter.taskMng.GetCountryFightStarAndCountEvent -= SetStar;
		GameCenter.taskMng.updateSingleTask -= OnTaskUpDate;
	}

	private void Refresh()
	{
		TaskInfo info = CurInfo;
		const int count = 0;
		// The task counts as empty when there is none or 8 or more rounds are done; the zero-value
		// reward texts are then shown.
		bool empty = info == null || GameCenter.taskMng.curCountryCount >= 8;
		// True only before any round is taken: no task and a count of zero, which is when the go
		// button appears.
		bool empty2 = info == null && GameCenter.taskMng.curCountryCount == 0;
		int star = GameCenter.taskMng.curCountryFightStar;
		// Each star above the first adds percentEveryStar percent, e.g. 10 per star and 3 stars
		// give 0.2, so a reward of 100 coins becomes CeilToInt(120) = 120.
		float percent = (GameCenter.taskMng.percentEveryStar * (star - 1) / 100f);
		int coinValue = empty ? count : Mathf.CeilToInt(info.RewardCoin * (1 + percent));
		int expValue = empty ? count : Mathf.CeilToInt(info.RewardExp * (1 + percent));

		if (!empty && info.RewardList.Count > 0)
		{
			container.RefreshItems(info.RewardList, info.RewardList.Count, info.RewardList.Count);
		}

		noneObj.SetActive(GameCenter.taskMng.IsCanTaskCounryTask && info == null && GameCenter.taskMng.curCountryCount >= 8);
		haveObj.SetActive(!empty);
		if (goBtn != null) goBtn.gameObject.SetActive(GameCenter.taskMng.IsCanTaskCounryTask && empty2);
		taskDes.text = "[b]" + (empty ? string.Empty : info.TaskDescription);
		taskGoal.text = "[b]" + (empty ? string.Empty : info.TaskGoalText);
		coin.text = "[b]" + (empty ? count.ToString() : coinValue.ToString());
		exp.text = "[b]" + (empty ? count.ToString() : expValue.ToString());
		if (!empty)
		{
			// Exactly one of the go and finish buttons is shown, chosen by whether the task is
			// finished.
			gotoBtn.gameObject.SetActive(CurInfo.TaskState != TaskStateType.Finished);
			finishBtn.gameObject.SetActive(CurInfo.TaskState == TaskStateType.Finished);
		}
	}

	private void SetStar()
	{
		var star = GameCenter.taskMng.curCountryFightStar;
		// The star sprite is 70 wide per star, e.g. 3 stars give 210, and is zero wide when there
		// is no task.
		this.star.width = CurInfo != null ? 70 * star : 0;
		int tempCount = GameCenter.taskMng.curCountryCount;
		
		TextReplaceConfigRef desTextRef = ConfigMng.Instance.GetTextReplaceConfigRef(12);
		TextReplaceConfigRef desTextRef2 = ConfigMng.Instance.GetTextReplaceConfigRef(13);
		if(desTextRef != null && desTextRef2 != null)
		{
			// Text 12 with #0# replaced by the round count is used while a task exists and the
			// count is at most 9; otherwise the fixed text 13 is shown. Nothing is written if
			// either text is missing.
			taskCount.text = "[b]" + (((CurInfo != null && GameCenter.taskMng.curCountryCount <= 9)) ? desTextRef.textReplace.Replace("#0#", tempCount.ToString()) : desTextRef2.textReplace);
		}
		Refresh();
	}

	/// <summary>
	/// 任务更新时会被执行
	/// </summary>
	protected void OnTaskUpDate(TaskInfo _newTask)
	{
		// The new task argument is ignored; Refresh always reads CurInfo from the manager.
		if (CurInfo == null)
		{
			return;
		}

		Refresh();
	}

	public void GoToDoTask(GameObject obj)
	{
		GameCenter.curMainPlayer.GoTraceTask(CurInfo);
		GameCenter.uIMng.HideGUI(GUIType.COUNTRYFIGHTWND);
	}

	public void AskFinishCurPostTask()
	{
		GameCenter.curMainPlayer.GoTraceTask(CurInfo);
		GameCenter.uIMng.HideGUI(GUIType.COUNTRYFIGHTWND);
	}

	public void GoToTakeFirstTask()
	{
		// Sends the player to the manager's start NPC to take the first task.
		int npcID = GameCenter.taskMng.StartNpcID;
		GameCenter.curMainPlayer.GoTraceNPC(npcID);
	}
}
