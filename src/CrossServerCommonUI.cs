/*
 * Fills one cross-server activity card. Each public Refresh method loads the activity's config
 * record by a fixed id, stores it and passes it to RefereshRefData. That method writes the name
 * and description, writes a remaining/limit count for ids 4 and 7, and points the details button
 * at the shared reward panel. The escort and city-experience variants also write rewardLabel
 * themselves, using counts from their own managers. CrossServerMainWnd calls one variant per card.
 */
using UnityEngine;
using st.net.NetBase;
public class CrossServerCommonUI : MonoBehaviour
{
	public UILabel nameLabel;					//活动名称
	public UILabel openTimeLabel;				//开始时间
	public UILabel rewardLabel;					//次数
	public GameObject desBtn;					//查看详情
	public CrossServerRewardUI crossServerRewardUI;
	CrossServerRef crossServerRef;

	/// <summary>
	/// A null record leaves the card untouched. Each call replaces the details-button handler, so
	/// the panel always opens with the record from the latest refresh.
	/// </summary>
	void RefereshRefData(CrossServerRef _data)
	{
		if (_data != null)
		{
			if (nameLabel != null)
			{
				nameLabel.text = _data.name;
			}

			if (openTimeLabel != null)
			{
				openTimeLabel.text = _data.des;
			}

			//采集资源次数
			if (_data.id == 4 || _data.id == 7)
			{
				if (rewardLabel != null)
				{
					rewardLabel.text = GameCenter.inventoryMng.SurplusUseTime(7) + "/" + ConfigMng.Instance.GetUseLimitRef(7).limitTimes;
				}
			}

			if (desBtn != null)
			{
				UIEventListener.Get(desBtn).onClick = delegate (GameObject a) {
					crossServerRewardUI.SetData(_data);
				};
			}
		}
	}

	//走镖财产
	public	void	RefreshDartData()
	{
		pt_escort_car_info_d288 info	=	GameCenter.dartMng.dartCarAlongInfo;
		if (info	!=	null)
		{
			if (rewardLabel != null)
			{
				// Shows runs left out of three, e.g. info.num 1 gives "2/3"; with no escort info
				// yet, all three are shown as left.
				rewardLabel.text = (3-info.num) + "/3";
			}
		}
		else
		{
			if (rewardLabel != null)
			{
				rewardLabel.text = "3/3";
			}
		}
		// Id 1 is neither 4 nor 7, so RefereshRefData keeps the escort count written above.
		crossServerRef = ConfigMng.Instance.GetCrossServerRefForId(1);
		RefereshRefData(crossServerRef);
	}

	//定制BOSS
	public void	RefeshBossData()
	{
		crossServerRef = ConfigMng.Instance.GetCrossServerRefForId(2);
		RefereshRefData(crossServerRef);
	}

	//艾利克斯入侵
	public void	RefeshAlexData()
	{
		crossServerRef = ConfigMng.Instance.GetCrossServerRefForId(3);
		RefereshRefData(crossServerRef);
	}

	//采集资源胜
	public void	RefreshCollectShengData()
	{
		crossServerRef = ConfigMng.Instance.GetCrossServerRefForId(4);
		RefereshRefData(crossServerRef);
	}

	//采集资源多
	public void	RefreshCollectDuoData()
	{
		crossServerRef = ConfigMng.Instance.GetCrossServerRefForId(7);
		RefereshRefData(crossServerRef);
	}

	//王城消耗王城经验胜
	public void	RefreshCityExpSheng()
	{
		crossServerRef = ConfigMng.Instance.GetCrossServerRefForId(5);
		RefereshRefData(crossServerRef);
		if (rewardLabel != null)
		{
			// Written after RefereshRefData, so this count is the one left on the label.
			rewardLabel.text = GameCenter.inventoryMng.CurUseMaxCount + "/" + GameCenter.inventoryMng.CurCityExpUseMaxTime;
		}
	}

	//王城消耗王城经验多
	public void	RefreshCityExpDuo()
	{
		crossServerRef = ConfigMng.Instance.GetCrossServerRefForId(6);
		RefereshRefData(crossServerRef);
		if (rewardLabel != null)
		{
			rewardLabel.text = GameCenter.inventoryMng.CurUseMaxCount + "/" + GameCenter.inventoryMng.CurCityExpUseMaxTime;
		}
	}
}
