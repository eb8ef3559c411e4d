/*
 * A panel for the ten-count camp reward showing daily coin and exp from the current player exp
 * config, the reward items, "n/10" progress and a claim button. OnEnable draws and subscribes to
 * three events. Refresh redraws everything, SetObj redraws the count and states, and SetNoneObj
 * redraws only the states. AskTenCountReward sends the claim request.
 */
using UnityEngine;
using System.Collections.Generic;

public class CampTenCountUI : MonoBehaviour
{
	public UILabel coin;

	public UILabel exp;

	public ItemUIContainer container;

	public UILabel taskCount;

	public GameObject haveObj;

	public GameObject noneObj;

	public UIButton getTenCountBtn;

	public UILabel processLabel;

	public UILabel processValue;

	private void Awake()
	{
	}
	
	private void OnEnable()
	{
		Refresh();
		
		GameCenter.taskMng.PostTaskRewardChangeEvent += Refresh;

		GameCenter.taskMng.GetCampStarAndCountEvent += SetObj;	

		GameCenter.taskMng.GetTenCountRewardSuccessEvent += SetNoneObj;
	}
	
	private void OnDisable()
	{
		GameCenter.taskMng.PostTaskRewardChangeEvent -= Refresh;

		GameCenter.taskMng.GetCampStarAndCountEvent -= SetObj;

		GameCenter.taskMng.GetTenCountRewardSuccessEvent -= SetNoneObj;
	}

	private void Refresh()
	{
		List<EquipmentInfo> equipInfoList = GameCenter.taskMng.rewardList;

		PlayerExpRef playerExpref = GameCenter.taskMng.curPlayerExpRef;

		coin.text = "[b]" + playerExpref.dailyCoin.ToString();

		exp.text = "[b]" + playerExpref.dailyExp.ToString();

		container.RefreshItems(equipInfoList, 3, equipInfoList.Count);

		SetObj();

	}

	private void SetObj()
	{
		// The count is shown minus one and clamped to 0..10. A curCampCount of 1 gives "0/10", 0
		// also gives "0/10", and 11 or more gives "10/10".
		int takeCount = Mathf.Clamp(GameCenter.taskMng.curCampCount - 1, 0, 10); 

		taskCount.text = "[b]" + takeCount.ToString() + "/10";

		SetNoneObj();
	}

	private void SetNoneObj()
	{
		int takeCount = Mathf.Clamp(GameCenter.taskMng.curCampCount - 1, 0, 10); 

		int getCount = GameCenter.taskMng.campGetTenCountReward;
		
		processValue.text = "[b]" + takeCount + "/10";

		// A campGetTenCountReward of 2 shows the claim button. A value of 1 shows noneObj in place
		// of haveObj. Any other value shows haveObj without the button.
		getTenCountBtn.gameObject.SetActive(getCount == 2);

		// Reads the activeSelf just set, so the progress label and the claim button are always
		// opposite.
		processLabel.gameObject.SetActive(!getTenCountBtn.gameObject.activeSelf);

		haveObj.SetActive(!(getCount == 1));
		
		noneObj.SetActive(getCount == 1);
	}

	public void AskFinishAllPostTask()
	{
	}

	public void AskTenCountReward()
	{
		GameCenter.taskMng.C2S_AskTenCountReward(TaskType.CampReward);
	}
}
