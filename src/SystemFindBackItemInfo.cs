/*
 * Holds one resource-retrieval entry. It combines the server retrueve_info record with its
 * SystemRetrieveRef config, which is looked up by retrueve_id and cached on first access. A
 * RetrieveRewardRef is supplied later through UpdateRetrieveReward. Reward ids, names and counts
 * come from the config, while coin and diamond costs are the reward ref's unit spend times the
 * server retrieve count; both costs stay 0 until UpdateRetrieveReward is called.
 */
using st.net.NetBase;
using UnityEngine;

/// <summary>
/// 资源找回数据封装类。
/// </summary>
public class SystemFindBackItemInfo
{
	protected retrueve_info serverData;

	protected SystemRetrieveRef refData;

	protected int aId;

	protected string aLabel;

	protected int aLabelValue;

	protected int sId;

	protected string sLabel;

	protected int sLabelValue;

	protected int needCoin;

	protected int needDiamond;

	protected SystemRetrieveRef RefData
	{
		get
		{
			// Without server data there is no config id, so an error is logged and null is
			// returned. Every property built on RefData then falls back to its empty value.
			if (this.serverData == null)
			{
				Debug.LogError("资源找回服务端数据为空，无法获取资源找回的客户端静态配置数据，负责人：王明");
				return null;
			}
			if (this.refData == null)
			{
                this.refData = ConfigMng.Instance.GettemRetrieveRef((int)this.serverData.retrueve_id);
			}
			return this.refData;
		}
	}

	private RetrieveRewardRef retrieveReward;

	public RetrieveRewardRef RetrieveReward
	{
		get
		{
			return this.retrieveReward;
		}
	}

	public int ConfigID
	{
		get
		{
			return (this.serverData == null) ? -1 : ((int)this.serverData.retrueve_id);
		}
	}

	public string PlayWayName
	{
		get
		{
			return (this.RefData == null) ? string.Empty : this.RefData.name;
		}
	}

	public int SystemTimes
	{
		get
		{
			return (this.serverData == null) ? 0 : ((int)this.serverData.retrueve_time);
		}
	}

	public string IconWay
	{
		get
		{
			return (this.RefData == null) ? string.Empty : this.RefData.pic;
		}
	}

	public int AId
	{
		get
		{
			return (this.RefData == null) ? 0 : this.RefData.aReward;
		}
	}

	public string ALabel
	{
		get
		{
            EquipmentRef equipmentRef = ConfigMng.Instance.GetEquipmentRef(this.AId);
			if (equipmentRef != null)
			{
				// The last name found stays in aLabel, so a later failed lookup still returns the
				// previous name.
				this.aLabel = equipmentRef.name;
			}
			return (this.aLabel == null) ? string.Empty : this.aLabel;
		}
	}

	public int ALabelValue
	{
		get
		{
			return (this.RefData == null) ? 0 : this.RefData.aNumber;
		}
	}

	public int SId
	{
		get
		{
			return (this.RefData == null) ? 0 : this.RefData.sReward;
		}
	}

	public string SLabel
	{
		get
		{
            EquipmentRef equipmentRef = ConfigMng.Instance.GetEquipmentRef(this.SId);
			if (equipmentRef != null)
			{
				// Same caching as ALabel: the last name found survives a later failed lookup.
				this.sLabel = equipmentRef.name;
			}
			return (this.sLabel == null) ? string.Empty : this.sLabel;
		}
	}

	public int SLabelValue
	{
		get
		{
			return (this.RefData == null) ? 0 : this.RefData.sNumber;
		}
	}

	public int NeedCoin
	{
		get
		{
			// Example: an aspend of 100 with retrueve_time 3 gives 300.
			return (this.retrieveReward == null) ? 0 : (this.retrieveReward.aspend * (int)this.serverData.retrueve_time);
		}
	}

	public int NeedDiamond
	{
		get
		{
			return (this.retrieveReward == null) ? 0 : (this.retrieveReward.sspend * (int)this.serverData.retrueve_time);
		}
	}

	public SystemFindBackItemInfo(retrueve_info _serverData)
	{
		this.serverData = _serverData;
	}

	/// <summary>
	/// Leaves serverData null, so ConfigID reads -1, SystemTimes reads 0, and RefData logs an error
	/// and returns null.
	/// </summary>
	public SystemFindBackItemInfo()
	{
	}

	public void UpdateRetrieveReward(RetrieveRewardRef _retrieveReward)
	{
		this.retrieveReward = _retrieveReward;
	}
}
