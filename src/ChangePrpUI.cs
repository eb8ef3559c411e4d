/*
 * Shows a popup summarizing what the next breakthrough stage requires. RefeshChangeUI reads the
 * config for the current stage + 1, fills one PlayerUpTaskUI row per counter in popup mode, hides
 * unused rows, and sets the stage and reward text. Awake wires the close button to hide the popup,
 * and the go button to hide it and switch to the INFORMATION window's PlayerUpSubWnd. CreateNew
 * clones the popup under a given parent.
 */
using UnityEngine;

/// <summary>
/// 主角突破属性提升提示界面
/// </summary>
public class ChangePrpUI : MonoBehaviour 
{
		/// <summary>
		/// 突破阶段
		/// </summary>
	public UILabel stageLabel;

		/// <summary>
		/// 突破任务
		/// </summary>
	public PlayerUpTaskUI[] changeTask;

		/// <summary>
		/// 提升属性
		/// </summary>
	public UILabel rewardLabel;
	
		/// <summary>
		/// 关闭界面按钮
		/// </summary>
	public GameObject closeBtn;

		/// <summary>
		/// 跳转到突破界面按钮
		/// </summary>
	public GameObject goPlayerWndBtn;
	

	private void Awake()
	{
		UIEventListener.Get(goPlayerWndBtn).onClick = delegate(GameObject go) 
			{
				gameObject.SetActive(false);

				GameCenter.uIMng.SwitchToUI(GUIType.INFORMATION,SubGUIType.PlayerUpSubWnd,GUIType.NONE);

			  };


		if(null != closeBtn)
		{
			UIEventListener.Get(closeBtn).onClick = delegate(GameObject go) 
			{
				gameObject.SetActive(false);

			};
		}
	}

	/// <summary>
	/// 刷新界面信息
	/// </summary>
	public void RefeshChangeUI()
	{
		// Looks up the stage after the current one. If there is no config for it, nothing is
		// touched and the labels keep their previous text.
		PlayerUpRef uPRef = ConfigMng.Instance.GetPlayerUpRef( GameCenter.mainPlayerMng.curPlayerStage + 1 );

		if( null != uPRef )
		{
			int counterNum = uPRef.counterList.Count;

			// Rows past the config's counter count are hidden. Counters beyond changeTask.Length
			// get no row.
			for( int i = 0;i < changeTask.Length; i++ )
			{
				if( i < counterNum )
				{
					changeTask[i].gameObject.SetActive(true);

					changeTask[i].SetChangePropUIInfo(uPRef,i);
				}
				else
				{
					changeTask[i].gameObject.SetActive(false);
				}
			}

			if( null != stageLabel )
			{
				stageLabel.text = uPRef.upDse;
			}

			if( null != rewardLabel )
			{
				rewardLabel.text = uPRef.rewardDse;
			}
		}

	}

	public ChangePrpUI CreateNew( Transform _parent )
	{

		// Clones this component's whole GameObject, then resets the copy's local scale and
		// position under _parent before returning its ChangePrpUI.
		GameObject goObj = Instantiate(gameObject) as GameObject;
		
		goObj.transform.parent = _parent;
		
		goObj.transform.localScale = Vector3.one;
		
		goObj.transform.localPosition = Vector3.zero;
		
		ChangePrpUI c = goObj.GetComponent<ChangePrpUI>();
		
		return c;
	}

}
