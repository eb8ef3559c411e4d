/*
 * Wraps one fashion's server data and looks up its config row to expose its name, level, upgrade
 * cost and attribute lists. Attribute lists for the current level, the next level and the max
 * level are computed from base values plus per-level increments. The current and next-level lists
 * are rebuilt on every server update, while the max-level list is built only in the constructor.
 * UpdateFashion copies new server state in place and then raises OnFashionChangeEvent.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using st.net.NetBase;

public class FashionInfo : ActorInfo
{
    public Action OnFashionChangeEvent;


    private DressConfigRef fashionRef;
    private List<TitlesProp> prop = new List<TitlesProp>();
    private List<TitlesProp> nextProp = new List<TitlesProp>();
    private List<TitlesProp> finalProp = new List<TitlesProp>();
	

    /// <summary>
    /// Stored in the inherited sc field; the getter yields null if sc holds another type.
    /// </summary>
    protected FashionData serverData
    {
        get
        {
            return sc as FashionData;
        }
        set
        {
            sc = value;
        }
    }

    public FashionInfo(FashionData data) 
    {
        this.serverData = data;
        UpdateProp();
        UpdateFinalProp();
    }

    /// <summary>
    /// Each read does a fresh config lookup by configID and caches the result in fashionRef; a
    /// missing row is logged and null is returned.
    /// </summary>
    public DressConfigRef FashionRef
    {
        get
        {
            fashionRef = ConfigMng.Instance.GetCosmeticRef(serverData.configID);
            if (null == fashionRef)
            {
                Debug.LogError("找不到ID为："+serverData.configID+"的时装数据");
            }
            return fashionRef;
        }
    }

    public int ConfigID
    {
        get
        {
            return (null == this.serverData) ? 0 : serverData.configID;
        }
    }

    public string Des
    {
        get
        {
            return ConfigMng.Instance.GetCosmeticRef(ConfigID).des;
        }
    }

    public bool IsActive
    {
        get
        {
            return (null == this.serverData) ? false : serverData.isActive;
        }
    }

    public bool isWear
    {
        get
        {
            return (null == this.serverData) ? false : serverData.isWear;
        }
    }

    public int CurLev
    {
        get
        {
            return (null == this.serverData) ? 0 : serverData.fashionLev;
        }
    }

    public int MaxLev
    {
        get
        {
            return FashionRef.maxLv;
        }
    }

   
    public string FashionName
    {
        get
        {
            return (null == this.FashionRef) ? string.Empty : FashionRef.dressName;
        }
    }

    public int UpgradeCostItemID
    {
        get
        {
            return (null == this.FashionRef) ? 0 : FashionRef.upgradeItem;
        }
    }

    public int CostNumber
    {
        get
        {
            if (FashionRef != null)
            {
                // Cost grows linearly with level: with baseupgradeNum 10, incUpgradeNum 5 and
                // CurLev 3, the cost is 10 + 2 * 5 = 20.
                return FashionRef.baseupgradeNum + (this.CurLev - 1) * FashionRef.incUpgradeNum;
            }
            return 0;
        }
    }

    public List<int> EquipList
    {
        get
        {
            return FashionRef.dressEquip;
        }
    }

    public List<TitlesProp> Prop
    {
        get
        {
            return prop;
        }
    }

    public List<TitlesProp> NextProp
    {
        get
        {
            return nextProp;
        }
    }

    public List<TitlesProp> FinalProp
    {
        get
        {
            return finalProp;
        }
    }

    #region 网络协议
    public void UpdateFashion(item_model_clothes data)
    {
        // Uses the same state mapping as the FashionData constructor: 0 is inactive and 2 is worn.
        this.serverData.isActive = data.state == 0 ? false : true;
        this.serverData.isWear = data.state == 2 ? true : false;
        this.serverData.fashionLev = data.lev;
        // Only the current and next-level lists are refreshed here; finalProp keeps the values set
        // in the constructor.
        UpdateProp();

        if (null != this.OnFashionChangeEvent)
        {
            OnFashionChangeEvent();
        }
    }
  

    #endregion

    #region 业务
    private void UpdateProp()
    {
        prop.Clear();
        nextProp.Clear();
        if (FashionRef == null)
        {
            Debug.Log("fashionRef为空");
        }
        if (FashionRef != null) 
        {
            // baseProp and upgradeProp are indexed together, so upgradeProp needs at least as many
            // entries as baseProp. Level 1 gives the base value: with base 100, increment 20 and
            // CurLev 3, prop is 100 + 2 * 20 = 140 and nextProp is 100 + 3 * 20 = 160.
            for (int i = 0; i < FashionRef.baseProp.Count; i ++ )
            {
                TitlesProp pr = new TitlesProp();
                TitlesProp prn = new TitlesProp();
                pr.tag = FashionRef.baseProp[i].tag;
                pr.value = FashionRef.baseProp[i].value + (CurLev - 1) * FashionRef.upgradeProp[i].value;
                prop.Add(pr);
                prn.tag = FashionRef.baseProp[i].tag;
                prn.value = FashionRef.baseProp[i].value + CurLev  * FashionRef.upgradeProp[i].value;
                nextProp.Add(prn);
            }
        }
    }

    private void UpdateFinalProp()
    {
        finalProp.Clear();
        if (FashionRef == null)
        {
            Debug.Log("fashionRef为空");
        }
        if (FashionRef != null)
        {
            for (int i = 0; i < FashionRef.baseProp.Count; i++)
            {
                TitlesProp pr = new TitlesProp();
                pr.tag = FashionRef.baseProp[i].tag;
                // Same formula at MaxLev: base 100, increment 20 and MaxLev 10 give 100 + 9 * 20 =
                // 280.
                pr.value = FashionRef.baseProp[i].value + (MaxLev - 1) * FashionRef.upgradeProp[i].value;
                finalProp.Add(pr);
            }
        }
    }

    #endregion
}
