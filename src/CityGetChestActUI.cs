/*
 * Fills the city chest activity panel from GameCenter.dartMng.cityGetChestData: the chest count
 * against a configured maximum, the experience gained and a countdown. The panel hides itself when
 * the countdown runs out or is already at zero.
 */
using UnityEngine;
using st.net.NetBase;


public class CityGetChestActUI : MonoBehaviour
{
	public UITimer countTimer;
	public UILabel expGetLabel;
	public UILabel boxGetLabel;

	private pt_city_box_data_d28c curCityChestData;
	
	public void RefreshData()
	{
		curCityChestData = GameCenter.dartMng.cityGetChestData;
		if (curCityChestData != null)
		{
			ParaConfigRef maxGetChestNumRef = ConfigMng.Instance.GetParaRef(1091);
			// The maximum comes from para config 1091, or is 6 when that config is missing; a
			// count of 3 then shows "3/6".
			int maxNum = maxGetChestNumRef != null ? (int)maxGetChestNumRef.val : 6;
			if (boxGetLabel != null)
			{
				boxGetLabel.text = (int)curCityChestData.count+"/"+maxNum;
			}
			if (expGetLabel != null)
			{
				expGetLabel.text = curCityChestData.exp.ToString();
			}
			
            if (countTimer != null)
			{
				countTimer.StartIntervalTimer((int)this.curCityChestData.time);
				countTimer.onTimeOut = delegate(GameObject a)
				{
					this.gameObject.SetActive(false);
				};
			}
			
			if (curCityChestData.time <= 0)
			{
				this.gameObject.SetActive(false);
			}
		}
	}
}
