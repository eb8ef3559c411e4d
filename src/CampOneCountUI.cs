/*
 * Shows the current camp task from GameCenter.taskMng.curCampInfo: the star bar, the count text,
 * coin and exp rewards, description, goal, and which of the go, take and finish buttons is
 * visible. OnEnable draws once and then subscribes to three task-manager events, and OnDisable
 * unsubscribes the same three. Every path ends in Refresh. SetStar sets the star width and count
 * text before calling Refresh, so a star or count event redraws the whole panel. Both click
 * handlers send the player to trace the task, then swap the camp reward window for the fight and
 * skill UIs.
 */
using UnityEngine;

public class CampOneCountUI : MonoBehaviour
{
	public UILabel taskCount;
	
	public UILabel taskDes;
	
	public UILabel taskGoal;
	
	public UILabel coin;
	
	public UILabel exp;

	public UILabel costMaxStar;

	public UISprite star;

	public UIButton gotoBtn;

	public UIButton finishBtn;

	public UIButton gettaskBtn;

	public GameObject noneObj;

	public GameObject haveObj;

	public GameObject maxStarObj;

	protected TaskInfo CurInfo
	{
		get
		{
			return GameCenter.taskMng.curCampInfo;
		}
	}

	private void Awake()
	{
		if(gettaskBtn != null)
		{
			// The take and go buttons share one handler, and assigning with = replaces any earlier
			// onClick delegate.
			UIEventListener.Get(gettaskBtn.gameObject).onClick = GoToDoTask;
		}

		if(gotoBtn != null)
		{
			UIEventListener.Get(gotoBtn.gameObject).onClick = GoToDoTask;
		}
	}

	private void OnEnable()
	{
		// SetStar already ends in Refresh, and OnTaskUpDate calls Refresh again when a task
		// exists, so Refresh can run twice on enable.
		SetStar();

		OnTaskUpDate(CurInfo);

		GameCenter.taskMng.CampTaskChangeEvent += Refresh;

		GameCenter.taskMng.GetCampStarAndCountEvent += SetStar;	
		
		GameCenter.taskMng.updateSingleTask += OnTaskUpDate;
	}

	private void OnDisable()
	{
		GameCenter.taskMng.CampTaskChangeEvent -= Refresh;

		GameCenter.taskMng.GetCampStarAndCountEvent -= SetStar;

		GameCenter.taskMng.updateSingleTask -= OnTaskUpDate;
	}

	private void Refresh()
	{
		TaskInfo tkInfo = CurInfo;

		// canDo is true when there is nothing to show: either the count is past 10 (for example
		// 11) or there is no task. In that case noneObj shows and both rewards read 0.
		bool canDo = GameCenter.taskMng.curCampCount > 10 || tkInfo == null ;

		int blankValue = 0;

		int coinNum = !canDo ? CurInfo.RewardCoin : blankValue;

		int expNum = !canDo ? CurInfo.RewardExp : blankValue;

		coin.text = "[b]" + (!canDo ? coinNum.ToString() : blankValue.ToString());
		exp.text = "[b]" + (!canDo ? expNum.ToString() : blankValue.ToString());

		noneObj.SetActive(canDo);
		haveObj.SetActive(!canDo);

		costMaxStar.text = "[b]" + GameCenter.taskMng.costDiamondMaxStar;

		taskDes.text = "[b]" + (!canDo ? tkInfo.TaskDescription : string.Empty);
		taskGoal.text = "[b]" + (!canDo ? tkInfo.TaskGoalText : string.Empty);

		int starNum = GameCenter.taskMng.campCurStar;

		// With no task, maxStarObj keeps its last state. Otherwise it shows only for an
		// in-progress task with fewer than 5 stars.
		if(CurInfo !=null)
		{
			maxStarObj.SetActive(CurInfo.TaskState == TaskStateType.Process && starNum < 5);
		}

		// When canDo is true, the three buttons keep whatever visibility they had before.
		if(!canDo)
		{
			gotoBtn.gameObject.SetActive(CurInfo.TaskState == TaskStateType.Process);
			gettaskBtn.gameObject.SetActive(CurInfo.TaskState == TaskStateType.UnTake);
			finishBtn.gameObject.SetActive(CurInfo.TaskState == TaskStateType.Finished);
		}

	}

	private void SetStar()
	{
		int starNum = GameCenter.taskMng.campCurStar;

		// Each star is 70 units wide, so 3 stars give a width of 210. An untaken or missing task
		// gives 0.
		star.width = (CurInfo != null && CurInfo.TaskState != TaskStateType.UnTake) ? 70 * starNum : 0;

		int countValue = GameCenter.taskMng.curCampCount;

		TextReplaceConfigRef countRep = ConfigMng.Instance.GetTextReplaceConfigRef(4);
		
		TextReplaceConfigRef finishRep = ConfigMng.Instance.GetTextReplaceConfigRef(5);

		if(countRep != null && finishRep != null)
		{
			// With a task and a count of 7, the label is config 4's text with "#0#" replaced by
			// "7". Otherwise it is config 5's text. If either config is missing, the label is left
			// as it was.
			taskCount.text = "[b]" + (CurInfo != null && GameCenter.taskMng.curCampCount <= 10? countRep.textReplace.Replace("#0#", countValue.ToString())
			                          									: finishRep.textReplace);
		}



		Refresh();
	}

	protected void OnTaskUpDate(TaskInfo _newTask)
	{
		// The argument is ignored, because the redraw reads only CurInfo.
		if(CurInfo == null)
		{
			return;
		}


		Refresh();
	}

	public void AskMaxSatr()
	{
		GameCenter.taskMng.C2S_AskMaxSatr(TaskType.CampReward);
	}

	public void GoToDoTask()
	{
		GameCenter.curMainPlayer.GoTraceTask(CurInfo);

		GameCenter.uIMng.HideGUI(GUIType.CAMPREWARD);

		GameCenter.uIMng.SwitchToUI(GUIType.MAINFIGHT, GUIType.NONE);
		
		GameCenter.uIMng.SwitchToUI(GUIType.SKILLRELEASE, GUIType.NONE);
	}

	/// <summary>
	/// This overload has the GameObject parameter that UIEventListener click delegates need. Its
	/// body is the same as the parameterless version.
	/// </summary>
	public void GoToDoTask(GameObject obj)
	{
		GameCenter.curMainPlayer.GoTraceTask(CurInfo);
		
		GameCenter.uIMng.HideGUI(GUIType.CAMPREWARD);

		GameCenter.uIMng.SwitchToUI(GUIType.MAINFIGHT, GUIType.NONE);
		
		GameCenter.uIMng.SwitchToUI(GUIType.SKILLRELEASE, GUIType.NONE);
	}

	public void AskFinishCurCampTask()
	{
		// Only calls GoToDoTask, so it traces the task and switches UI instead of sending any
		// request.
		GoToDoTask();
	}
}
