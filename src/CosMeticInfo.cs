/*
 * Turns a server clothes record into CosmeticData, then CosmeticInfo resolves its dress config by
 * configID and derives current and next-level properties and upgrade cost from the level.
 * UpdateCosmetic overwrites state and level, rebuilds the property lists, then fires OnChangeEvent
 * so listeners read fresh values. The server record is stored in the inherited sc field and read
 * back through serverData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CosmeticData : ActorData{
    public int configID;
	public bool isActive;
	public bool isWear;
	public int cosmeticLv;

    public CosmeticData(){ }

    public CosmeticData(st.net.NetBase.item_model_clothes _info){
        configID = (int)_info.type;
        // A nonzero state means active, and state 2 also means worn; for example, state 1 gives
        // active but not worn.
        isActive = _info.state != 0;
        isWear = _info.state == 2;
        cosmeticLv = _info.lev;
    }
}

public class CosmeticInfo : ActorInfo{
	public Action OnChangeEvent;

	protected DressConfigRef cosmeticRef;
    protected List<TitlesProp> propList = new List<TitlesProp>();
    protected List<TitlesProp> nextPropList = new List<TitlesProp>();

	public CosmeticInfo (CosmeticData _data){
        serverData = _data;
		UpdateProp();
	}

	#region 服务器数据
	protected CosmeticData serverData{
		get{
			return sc as CosmeticData;
		}
		set{
			sc = value;
		}
	}
	#endregion

	#region 更新
	public void UpdateCosmetic(st.net.NetBase.item_model_clothes _data){
        serverData.isActive = _data.state != 0;
        serverData.isWear = _data.state == 2;
        serverData.cosmeticLv = _data.lev;
		UpdateProp();
		if (null != OnChangeEvent)
			OnChangeEvent ();
	}
	#endregion

	#region 数据获取
	public DressConfigRef CosmeticRef{
		get{
            // Looks up the config on every access and logs an error when it is missing. It also
            // refreshes the cosmeticRef field that ItemId reads.
            cosmeticRef = ConfigMng.Instance.GetCosmeticRef(serverData.configID);
            if (cosmeticRef == null)
                Debug.LogError("找不到ID为：" + serverData.configID + "的时装数据，请检查时装表，策划配表负责：王五");
			return cosmeticRef;
		}
	}

    public int ConfigID{
        get{
            return serverData == null ? 0 : serverData.configID;
        }
    }

    public int ItemId{
        get{
            // Reads the field last set by CosmeticRef, which UpdateProp fills in the constructor.
            return cosmeticRef == null ? 0 : cosmeticRef.dressItem;
        }
    }

    public bool IsActive{
        get{
            return serverData == null ? false : serverData.isActive;
        }
    }

    public bool IsWear{
        get{
            return serverData == null ? false : serverData.isWear;
        }
    }

    public int CurLevel{
        get{
            return serverData == null ? 0 : serverData.cosmeticLv;
        }
    }

	public int MaxLevel{
        get{
            return CosmeticRef.maxLv;
        }
	}
		
    public string CosName{
        get{
            return CosmeticRef == null ? string.Empty : CosmeticRef.dressName;
        }
    }

    public string CosDes{
        get{
            return CosmeticRef == null ? string.Empty : CosmeticRef.des;
        }
    }

    public int UpCostItemId{
        get{
            return CosmeticRef == null ? 0 : CosmeticRef.upgradeItem;
        }
    }

    public int CostNum{
        get{
            if(CosmeticRef != null)
                return CosmeticRef.baseupgradeNum + (CurLevel - 1) * CosmeticRef.incUpgradeNum; //时装基础消耗 + 时装每级成长消耗 * (时装提升前的等级-1)
            return 0;
        }
    }

    public List<int> EquipList{
        get{
            return CosmeticRef.dressEquip;
        }
    }
		
	public List<TitlesProp> PropList{
		get{
			return propList;
		}
	}

    public List<TitlesProp> NextPropList{
      get{
            return nextPropList;
        }
    }
    #endregion

    #region function
    protected void UpdateProp(){
		// Both lists are cleared first so repeated updates replace entries instead of appending.
		propList.Clear ();
        nextPropList.Clear();
        if (CosmeticRef != null)
        {
            for (int _cnt = 0; _cnt < CosmeticRef.baseProp.Count; _cnt++)
            {
                TitlesProp _prop = new TitlesProp(), _nprop = new TitlesProp();
                _prop.tag = CosmeticRef.baseProp[_cnt].tag;
                // upgradeProp is indexed in step with baseProp. For example, base 100, upgrade 10
                // and level 3 give 120 now and 130 at the next level.
                _prop.value = CosmeticRef.baseProp[_cnt].value + (CurLevel - 1) * CosmeticRef.upgradeProp[_cnt].value;
                propList.Add(_prop);
                _nprop.tag = CosmeticRef.baseProp[_cnt].tag;
                _nprop.value = CosmeticRef.baseProp[_cnt].value + (CurLevel) * CosmeticRef.upgradeProp[_cnt].value;
                nextPropList.Add(_nprop);
            }
        }
	}
    #endregion
}
