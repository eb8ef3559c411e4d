/*
 * Holds the main player's wing state as reported by the server. S2C_GetWingAllData, registered for
 * message 54316, replaces the equipped wing config, level, exp, worn skin and skin levels, and
 * reloads the worn model when the wing or skin changed. It then fires OnWingDataUpdate, fires
 * OnEquipWingUpdate only after a reload, and recomputes the red points. The C2S_ methods only send
 * requests. CreateNew reuses an existing instance by calling UnRegist before Init, and backpack
 * updates re-check both red points.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class WingMng
{
    /// <summary>
    /// Config of the equipped wing; null when the reported wing id has no config.
    /// </summary>
    public WinglevelRef curWingLevelRef;
    /// <summary>
    /// Owned wing level; it picks the level config used for items, exp and stars.
    /// </summary>
    public int curWingLev = 1;

    public float curExp;

    /// <summary>
    /// Worn skin id; 0 or less means the wing's own model is shown.
    /// </summary>
    public int curWingIllusionId;

    /// <summary>
    /// Maps skin id to level for each skin in the last data message; rebuilt on every message.
    /// </summary>
    public Dictionary<int, int> haveActiveIllusionDic = new Dictionary<int, int>();

    public System.Action OnEquipWingUpdate;

    public System.Action OnWingDataUpdate;

    public bool isFirstC2SGetWingData;

    public static WingMng CreateNew(MainPlayerMng _main)
    {
        if(_main.wingMng == null)
        {
            WingMng wingmng = new WingMng();
            wingmng.Init(_main);
            return wingmng;
        }
        else
        {
            // Calling UnRegist before Init keeps handlers from being registered twice on the
            // reused instance.
            _main.wingMng.UnRegist(_main);
            _main.wingMng.Init(_main);
            return _main.wingMng;
        }
    }

    protected void Init(MainPlayerMng _main)
    {
        isFirstC2SGetWingData = true;
        MsgHander.Regist(54316, S2C_GetWingAllData);
        if(_main.MainPlayerInfo != null)
        {
            // A worn skin wins over the wing when choosing the initial model.
            int currentSkinId = _main.MainPlayerInfo.CurWingSkinId;
            int currentWingId = _main.MainPlayerInfo.CurWingId;
            if(currentSkinId > 0)
            {
                WingIllusionRef illusionCfgRef = ConfigMng.Instance.GetWingIllusionRef(currentSkinId);
                if(illusionCfgRef != null)
                {
                    UpdateWing(illusionCfgRef.model, _main);
                }
            }
            else if(currentWingId > 0)
            {
                WinglevelRef levelCfgRef = ConfigMng.Instance.GetWingRef(currentWingId);
                if (levelCfgRef != null)
                {
                    int modelId = _main.MainPlayerInfo.Camp == (int)Camp.FSK ? levelCfgRef.modelTwo : levelCfgRef.modelThree;
                    UpdateWing(modelId, _main);
                }
            }
        }


        GameCenter.inventoryMng.OnBackpackUpdate += ShowRedPoint;
        GameCenter.inventoryMng.OnBackpackUpdate += ShowWingIllusionRedPoint;

        // OpenWing fetches the wing data when the wing system opens.
        _main.UpdateOpenFun += OpenWing;
    }

    protected void UnRegist(MainPlayerMng _main)
    {
        isFirstC2SGetWingData = false;
        MsgHander.UnRegist(54316, S2C_GetWingAllData);
        GameCenter.inventoryMng.OnBackpackUpdate -= ShowRedPoint;
        GameCenter.inventoryMng.OnBackpackUpdate -= ShowWingIllusionRedPoint;

        _main.UpdateOpenFun -= OpenWing;
    }
    protected void S2C_GetWingAllData(Pt _pt)
    {
        pt_wing_info_d42c data = _pt as pt_wing_info_d42c;
        if(data != null)
        {
            bool isChangeModel = false;
            // A skin id above 0 means a skin is worn, and its model is loaded when it differs from
            // the stored skin id; otherwise the wing model is considered.
            if (data.current_skin <= 0)
            {
                // Only reload the model when the wing id changed, when the first non-zero wing
                // id arrives, or when a worn skin was taken off.
                if (curWingLevelRef == null && data.current_wing_id > 0 || (curWingLevelRef != null && curWingLevelRef.id != data.current_wing_id) || (curWingIllusionId > 0 && data.current_wing_id > 0))
                {
                    WinglevelRef cfgRef = ConfigMng.Instance.GetWingRef((int)data.current_wing_id);
                    if (cfgRef != null)
                    {
                        isChangeModel = true;
                        int modelId = GameCenter.mainPlayerMng.MainPlayerInfo.Camp == (int)Camp.FSK ? cfgRef.modelTwo : cfgRef.modelThree;
                        UpdateWing(modelId);
                    }
                }
            }
            else if (curWingIllusionId != data.current_skin)
            {
                WingIllusionRef illusionRef = ConfigMng.Instance.GetWingIllusionRef((int)data.current_skin);
                if(illusionRef != null)
                {
                    isChangeModel = true;
                    UpdateWing(illusionRef.model);
                }
            }

            // State is replaced only after the checks above, because they compare against the
            // previous wing and skin ids.
            curWingLevelRef = ConfigMng.Instance.GetWingRef((int)data.current_wing_id);
            curWingLev = (int)data.wing_lev;
            curExp = data.wing_exp;
            curWingIllusionId = (int)data.current_skin;

            haveActiveIllusionDic.Clear();
            for(int i = 0; i< data.skik_list.Count;++i)
            {
                skin_list_info _tempInfo = data.skik_list[i];
                haveActiveIllusionDic[(int)_tempInfo.skin] = (int)_tempInfo.lev;
            }
            // OnWingDataUpdate fires on every message; OnEquipWingUpdate fires only when a model
            // was reloaded.
            if(OnWingDataUpdate !=null)
            {
                OnWingDataUpdate();
            }
            if(OnEquipWingUpdate != null &&isChangeModel)
            {
                OnEquipWingUpdate();
            }

            // With no active skin, the skin red point keeps its state until the next backpack
            // update.
            if(haveActiveIllusionDic.Count > 0)
            {
                ShowWingIllusionRedPoint();
            }

            ShowRedPoint();
        }
    }

    /// <summary>
    /// The item id is sent as the action's data; the levelling page sends 0 for one-key levelling.
    /// </summary>
    public void C2S_UpWingLev(int _itemId)
    {
        pt_action_int_d003 data = new pt_action_int_d003()
        {
            action = Protocal.EU_ACTION_TYPE.AXON_DEVOUR_LIFT_ORDER,
            data = (ulong)_itemId
        };
        NetMsgMng.SendMsg(data);
    }

    public void C2S_ChangeWing(int _wingId)
    {
        pt_action_int_d003 _data = new pt_action_int_d003()
        {
            action = Protocal.EU_ACTION_TYPE.AXEN_E_SWITCHING,
            data = (ulong)_wingId
        };
        NetMsgMng.SendMsg(_data);
    }

    public void C2S_ChangeWingSkin(int _wingSkin)
    {
        pt_action_int_d003 _data = new pt_action_int_d003()
        {
            action = Protocal.EU_ACTION_TYPE.AXON_SKIN_SWITCHING,
            data = (ulong)_wingSkin
        };
        NetMsgMng.SendMsg(_data);
    }

    public void C2S_GetWingAlldata()
    {
        isFirstC2SGetWingData = false;
        pt_action_d002 _data = new pt_action_d002()
        {
            action = Protocal.EU_ACTION_TYPE.AXEN_E_REQUEST_INFO
        };
        NetMsgMng.SendMsg(_data);
    }

    public void C2S_UpWingSkinLev(int _wingSkinId)
    {
        pt_action_int_d003 _data = new pt_action_int_d003()
        {
            action = Protocal.EU_ACTION_TYPE.AXON_SKIN_PROMOTE,
            data = (ulong)_wingSkinId
        };
        NetMsgMng.SendMsg(_data);
    }
    /// <summary>
    /// Receives a system-open config id; only the AngelWing system triggers a full data request.
    /// </summary>
    private void OpenWing(int ID)
    {
        SysOpenRef opencfg = ConfigMng.Instance.GetSysOpenRef(ID);
        FunctionType type = (FunctionType)opencfg.sysId;
        switch (type)
        {
            case FunctionType.AngelWing:
                C2S_GetWingAlldata();
                break;
            default:
                break;
        }
    }
    
    /// <summary>
    /// The id is passed to UpdateEquipment with true. The passed manager is preferred, as in Init,
    /// and GameCenter's manager is the fallback.
    /// </summary>
    protected void UpdateWing(int _itemId, MainPlayerMng _main = null)
    {
        if(_main != null && _main.MainPlayerInfo != null)
        {
            _main.MainPlayerInfo.UpdateEquipment(_itemId, true);
        }
        else if(GameCenter.mainPlayerMng != null && GameCenter.mainPlayerMng.MainPlayerInfo != null)
        {
            GameCenter.mainPlayerMng.MainPlayerInfo.UpdateEquipment(_itemId, true);
        }
    }

    /// <summary>
    /// The wing red point is added only below the level cap, with the wing system open and at least
    /// one item of the owned level's config held; every other path removes it. The cap is read the
    /// same way as on the page: 100 unless parameter 1029 exists.
    /// </summary>
    public void ShowRedPoint()
    {
        int maxWingLev = 100;
        ParaConfigRef paraCfg = ConfigMng.Instance.GetParaRef(1029);
        if (paraCfg != null)
        {
            maxWingLev = (int)paraCfg.val;
        }   

        if (curWingLev < maxWingLev)
        {
            if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.AngelWing))
            {
                WingconfigRef cfgRef = ConfigMng.Instance.GetWingLevelRef(curWingLev);
                if (cfgRef != null)
                {
                    for (int i = 0; i < cfgRef.item.Count; i++)
                    {
                        if (GameCenter.inventoryMng.GetNumberByType(cfgRef.item[i]) >= 1)
                        {
                            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.Wing);
                            return;
                        }
                    }
                }
            }
        }

        GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.Wing);
    }

    /// <summary>
    /// Shows the skin red point when any active skin below its max level can pay for its next
    /// upgrade. The cost is baseUpGradeNum + (level - 1) × addUpgradeNum, so a base of 5 and a step
    /// of 2 need 9 items at level 3.
    /// </summary>
    private void ShowWingIllusionRedPoint()
    {
        bool ifShow = false;
        FDictionary refTable = ConfigMng.Instance.GetWingIllusionRefTable();
        foreach(WingIllusionRef refData in refTable.Values)
        {
            if(haveActiveIllusionDic.ContainsKey((int)refData.id))
            {
                int curHaveLev = haveActiveIllusionDic[(int)refData.id];
                int curNeedCost = refData.baseUpGradeNum + (curHaveLev - 1)*refData.addUpgradeNum;
                int canUpNum = GameCenter.inventoryMng.GetNumberByID((int)refData.upgradeItem);
                if (canUpNum >= curNeedCost && curHaveLev < refData.maxLev)
                {
                    ifShow = true;
                    break;
                }
            }
        }

        // The open-function check comes after the scan, so a closed wing system always clears the
        // point.
        if(ifShow && GameCenter.mainPlayerMng.IsOpenFun(FunctionType.AngelWing))
        {
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.WingIllusion);
        }
        else
        {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.WingIllusion);
        }
    }
}
