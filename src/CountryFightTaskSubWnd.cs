/*
 * Sub window that, each time it opens, shows the protect, attack or no-task panels and tips from
 * the task manager's state: whether a faction task can be taken, its current type, the player's
 * level and camp. The protect and attack panels need both a takeable task and enough level; the
 * tips are optional and skipped when not set.
 */
using UnityEngine;

/// <summary>
/// 描述：四国活动任务界面
/// 创建时间：2015-04-30
/// </summary>
public class CountryFightTaskSubWnd : SubWnd
{
	public GameObject noTask;
	public GameObject protectObj;
	public GameObject attackObj;
	public GameObject downObj;

	public GameObject protectTip;
	public GameObject attackTip;
	public GameObject noTip;
	public GameObject levelTip;

	private void Awake()
	{

	}

	private void OnEnable()
	{
	}

	private void OnDisable()
	{

	}

	private void Refresh()
	{
		bool isCanTask = GameCenter.taskMng.IsCanTaskCounryTask;
		bool isLevelCan = GameCenter.taskMng.MainPlayLevelIsEnough;
		noTask.SetActive(!isCanTask);
		protectObj.SetActive(isCanTask && GameCenter.taskMng.CurCountryTaskType == TaskType.CountryDailyProtect && isLevelCan);
		attackObj.SetActive(isCanTask && GameCenter.taskMng.CurCountryTaskType == TaskType.CountryDaily && isLevelCan);
		downObj.SetActive(isCanTask && isLevelCan);

		if(protectTip != null)
		{
			// The protect tip shows for a CountryDaily task when the player is in the Alliance
			// camp.
			protectTip.SetActive(isCanTask && GameCenter.taskMng.CurCountryTaskType == TaskType.CountryDaily && GameCenter.mainPlayerMng.MainPlayerInfo.Camp == (int)CampType.Alliance);
		}
		if(attackTip != null)
		{
			// Must run after protectTip is set, since it reads that tip's state: the attack tip
			// shows only when a task is takeable and the protect tip is not showing.
			attackTip.SetActive(isCanTask && !(protectTip != null && protectTip.activeSelf));
		}
		if(noTip != null)
		{
			noTip.SetActive(!isCanTask);
		}
		if (levelTip != null)
		{
			levelTip.gameObject.SetActive(!isLevelCan);
		}
		
	}

	protected override void OnOpen()
	{
		base.OnOpen();
		Refresh();
	}

	protected override void OnClose()
	{
		base.OnClose();
	}

	protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
	}
}
