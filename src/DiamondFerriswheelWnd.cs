/*
 * Runs a diamond-cost wheel window. On open it asks the activity manager for wheel data, and when
 * the reply arrives RefreshWheelWnd fills in the countdown, the cost, the remaining tries and a
 * pooled list of record labels. The take-part button sends a start request. The manager's select
 * event then calls StartWheel, which spins the pointer tween, and the tween's finish calls
 * EndPlayWheel to claim the reward. isStartWheel stays set for the whole spin and blocks both
 * buttons; if the window closes mid-spin, OnClose claims the reward instead.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class DiamondFerriswheelWnd : GUIBase
{
	public UIButton closeBtn;
	public UITimer timerLab;
	public UIGrid recordGird;
	public UILabel recordPrefab;
	public UIButton takePartBtn;
	public UILabel needDimonLab;
	public UILabel haveTimesLab;

	public TweenRotation pointRot;

	/// <summary>
	/// Template text from config entry 125. RefreshWheelWnd swaps its #0#, #1# and #2# markers for
	/// a record's name, item and count.
	/// </summary>
	protected string recordTxtReplace;
    protected pt_act_diamond_sky_wheel_d296 data;
	/// <summary>
	/// Record labels kept across refreshes; labels not needed by the current data are hidden rather
	/// than destroyed.
	/// </summary>
	protected List<UILabel> recordList = new List<UILabel> ();

	protected bool isStartWheel;
	void Awake()
	{
		mutualExclusion = true;
		layer = GUIZLayer.NORMALWINDOW;
		
		if (closeBtn != null)
		{
			UIEventListener.Get(closeBtn.gameObject).onClick = (g)=>{
				// Closing is ignored while the wheel spins, so the spin can run to its end and
				// claim the reward.
				if(!isStartWheel)
				{
					TryClose();
				}
			};
		}
		if(takePartBtn != null)
		{
			UIEventListener.Get(takePartBtn.gameObject).onClick = OnClickTakePartBtn;
		}
		TextReplaceConfigRef duotRef = ConfigMng.Instance.GetTextReplaceConfigRef(125);
		if(duotRef != null)
		{
			recordTxtReplace = duotRef.textReplace;
		}
	}

	protected override void OnOpen ()
	{
		base.OnOpen ();
		GameCenter.gmActivityMng.C2S_GetDimondWheelData();
	}

	protected override void OnClose ()
	{
		base.OnClose ();
        if (isStartWheel)
        {
            // Sends the reward request that EndPlayWheel would otherwise send when the spin
            // finishes, then clears the flag.
            GameCenter.gmActivityMng.C2S_GetDimondWheelReward();
            isStartWheel = false;
        }
	}

	protected override void HandEvent (bool _bind)
	{
		base.HandEvent (_bind);
		if(_bind)
		{
			GameCenter.gmActivityMng.OnGetDimondWheelDataEvent += RefreshWheelWnd;
			GameCenter.gmActivityMng.OnGetDimondSelectEvent +=StartWheel;
            // Removing first keeps EndPlayWheel from being registered twice if binding runs again.
            EventDelegate.Remove(pointRot.onFinished, EndPlayWheel);
			EventDelegate.Add(pointRot.onFinished, EndPlayWheel);
		}
		else
		{
			GameCenter.gmActivityMng.OnGetDimondWheelDataEvent -= RefreshWheelWnd;
			GameCenter.gmActivityMng.OnGetDimondSelectEvent -= StartWheel;
			EventDelegate.Remove(pointRot.onFinished, EndPlayWheel);
		}
	}

	void OnClickTakePartBtn(GameObject _go)
	{
		if(isStartWheel)
			return;
		if(data != null)
		{
            if (data.count > 0)
			{
                // Compares the inventory count of item id 2 with the cost; on a shortfall, that
                // same id is passed to client message 12.
                if (GameCenter.inventoryMng.GetNumberByID(2) >= data.need_diamo)
				{
					GameCenter.gmActivityMng.C2S_GetStartDimondWheel();
				}
				else
				{
					GameCenter.messageMng.AddClientMsg(12, 2, true);
				}
			}
			else
			{
				//剩余参与次数为0
				GameCenter.messageMng.AddClientMsg(271);
			}
		}
	}

	void RefreshWheelWnd()
	{
        data = GameCenter.gmActivityMng.dimondSkyWheelData;
        if (data != null)
		{
            if (data.start_time > 0 && data.end_time > 0)
			{
				if(timerLab != null)
				{
                    // Seconds left are end_time minus the player's current time; when the timer
                    // runs out, the window hides itself.
                    timerLab.StartIntervalTimer((int)data.end_time - GameCenter.mainPlayerMng.CurTime);
					timerLab.onTimeOut = (g)=>{GameCenter.uIMng.HideGUI(GUIType.DIMONDFERRISWHEELWND);};
				}

				for(int i = 0; i < recordList.Count; i++)
				{
					if(recordList[i] !=null)
					{
						recordList[i].gameObject.SetActive(false);
					}
				}

                // Labels are matched to records by index, and a new one is cloned under the grid
                // only when the pool is shorter than the record list.
                for(int i = 0; i < data.infos.Count; i++)
				{
					if(recordList.Count<=i)
					{
						UILabel record = Instantiate(recordPrefab) as UILabel;
						record.transform.parent = recordGird.transform;
						record.transform.localPosition = Vector3.zero;
						record.transform.localScale = Vector3.one;
						recordList.Add(record);
					}
					if(recordList[i] != null)
					{
                        gamble_record _record = data.infos[i];
						if(_record != null)
						{
							recordList[i].gameObject.SetActive(true);
							// Each value is wrapped in an NGUI colour tag ([RRGGBBAA] ... [-])
							// before it replaces its marker.
							recordList[i].text = recordTxtReplace.Replace("#0#","[E2A153FF]"+_record.name+"[-]").Replace("#1#","[8EDC55FF]"+_record.item+"[-]").Replace("#2#","[8EDC55FF]"+_record.num+"[-]");
						}
					}
				}

				if(recordGird!=null)
				{
					recordGird.Reposition();
				}

				if (needDimonLab != null)
				{
					needDimonLab.text = data.need_diamo.ToString();
				}
				if (haveTimesLab != null)
				{
					haveTimesLab.text = data.count.ToString();
				}
			}
			else
			{
				// A non-positive start or end time closes the window instead of drawing it.
				GameCenter.uIMng.HideGUI(GUIType.DIMONDFERRISWHEELWND);
			}
		}
	}

	//播放选中动画
	public void StartWheel(int _selectIndex)
	{
		isStartWheel = true;
		Quaternion preRot = pointRot.transform.localRotation;
		pointRot.ResetToBeginning();
		int rotNum = Random.Range(6, 15);
		// Spins 6 to 14 full turns (the integer Random.Range excludes 15), plus 45 degrees per
		// index, backed off by 22.5. For example, index 3 with 6 turns gives -(2160 + 135 - 22.5)
		// = -2272.5.
		float endRot = -(rotNum * 360 + (45 * _selectIndex - 22.5f));
		
		// Starting from the current angle keeps the pointer from snapping back before the new
		// spin.
		pointRot.from = preRot.eulerAngles;
		pointRot.to = new Vector3(0, 0, endRot);
		pointRot.duration = 6;
		pointRot.PlayForward();
	}

	public void EndPlayWheel()
	{	
		GameCenter.gmActivityMng.C2S_GetDimondWheelReward();
		isStartWheel = false;
	}
}
