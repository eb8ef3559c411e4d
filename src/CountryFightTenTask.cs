/*
 * Shows a tip when the faction battle run is over, meaning no current task or a step past 10, and
 * checks again each time star and count data arrive.
 */
using UnityEngine;

/// <summary>
/// 描述：势力血战测试界面 十轮任务
/// 创建时间：2015-04-29
/// </summary>
public class CountryFightTenTask : MonoBehaviour
{
	public GameObject tip;
	private void Awake()
	{

	}

	private void OnEnable()
	{
		Refresh();
		GameCenter.taskMng.GetCountryFightStarAndCountEvent += SetObj;
	}

	private void OnDisable()
	{
		GameCenter.taskMng.GetCountryFightStarAndCountEvent -= SetObj;
	}

	private void Refresh()
	{
		SetObj();
	}

	private void SetObj()
	{
		TaskInfo info = GameCenter.taskMng.curCountryFightInfo;
		bool done = info == null || info.Step > 10;
		tip.gameObject.SetActive(done);
	}
}
