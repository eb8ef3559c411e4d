/*
 * Keeps the player's cosmetic collection in step with the server and sends cosmetic requests.
 * CreateNew either builds a new manager or resets the one held by MainPlayerMng. After that, the
 * registered handler fills cosmeticDic from each wardrobe packet and tracks which entry is worn.
 * Listeners learn of a changed outfit through OnChangeCosmeticEvent and of every processed packet
 * through OnGetCosmeticEvent. The C2S methods send the action codes from CosmeticActionType.
 */
using System;
using st.net.NetBase;

public class CosmeticMng
{
    public enum CosmeticActionType
    {
        ASKALLCOSMETIC  = 1203,
        ASKWEAR         = 1204,
        ASKUPGRADE      = 1205,
        ASKTAKEOFF      = 1206,
    }

    protected FDictionary cosmeticDic = new FDictionary();
    public FDictionary CosmeticDic
    {
        get { return cosmeticDic;}
    }

    protected CosmeticInfo curWearCosInfo;
    public CosmeticInfo CurWearCosInfo
    {
        get { return curWearCosInfo; }
    }

    public System.Action OnGetCosmeticEvent;
    public System.Action OnChangeCosmeticEvent;
    /// <summary>
    /// 预览时装刷新
    /// </summary>
    public System.Action<int> OnPreviewCosmeticEvent;

    /// <summary>
    /// A null MainPlayerMng logs and returns null. An existing manager is unregistered, which drops
    /// its collection and worn entry, then re-registered, so the same instance comes back empty.
    /// </summary>
    public static CosmeticMng CreateNew(MainPlayerMng _main)
    {
        if (_main == null)
        {
            UnityEngine.Debug.LogError("MainPlayerMng 为空");
            return null;
        }

        if (_main.cosmeticMng == null)
        {
            CosmeticMng mng = new CosmeticMng();
            mng.Init();
            return mng;
        }
        else
        {
            _main.cosmeticMng.UnRegist();
            _main.cosmeticMng.Init();
            return _main.cosmeticMng;
        }
    }
    protected void Init()
    {
        MsgHander.Regist(53574, S2C_GetCosmetic);
    }
    protected void UnRegist()
    {
        MsgHander.UnRegist(53574, S2C_GetCosmetic);
        curWearCosInfo = null;
        cosmeticDic.Clear();
    }

    protected void S2C_GetCosmetic(Pt _pt)
    {
        pt_item_model_clothes_d146 pt = _pt as pt_item_model_clothes_d146;
        if (pt != null)
        {
            bool isWear = false;
            CosmeticInfo tempCosmeticInfo = null;
            // Null entries are logged and skipped. The rest are either added as a new CosmeticInfo
            // or updated in place.
            for (int i = 0; i < pt.item_model_clothes.Count; i++)
            {
                if (pt.item_model_clothes[i] == null)
                {
                    UnityEngine.Debug.LogError("时装模块,d146协议 带有空数据,陈涛请配合后台请检查");
                    continue;
                }

                if (!cosmeticDic.ContainsKey((int)pt.item_model_clothes[i].type))
                {
                    CosmeticData tempData = new CosmeticData(pt.item_model_clothes[i]);
                    tempCosmeticInfo = new CosmeticInfo(tempData);
                    cosmeticDic.Add(tempData.configID, tempCosmeticInfo);
                }
                else
                {
                    tempCosmeticInfo = cosmeticDic[(int)pt.item_model_clothes[i].type] as CosmeticInfo;
                    tempCosmeticInfo.UpdateCosmetic(pt.item_model_clothes[i]);
                }
                // A worn entry that is not already current takes over and fires
                // OnChangeCosmeticEvent; a re-sent current worn item fires nothing. For example,
                // if A is worn and the packet marks B worn, curWearCosInfo becomes B and the event
                // fires once.
                if (tempCosmeticInfo != curWearCosInfo)
                {
                    if (tempCosmeticInfo.IsWear)
                    {
                        //外观穿戴之后
                        curWearCosInfo = tempCosmeticInfo;
                        isWear = true;
                        if (OnChangeCosmeticEvent != null)
                        {
                            OnChangeCosmeticEvent();
                        }
                    }
                }
                // isWear records whether any entry in this packet is worn, including the one that
                // was already current.
                if (tempCosmeticInfo.IsWear)
                {
                    isWear = true;
                }
            }
            // When no entry in the packet is worn, the outfit counts as taken off. The change
            // event fires only if something was worn before.
            if (!isWear)
            {
                if (curWearCosInfo != null)
                {
                    curWearCosInfo = null;
                    if (OnChangeCosmeticEvent != null)
                    {
                        //外观脱去之后
                        OnChangeCosmeticEvent();
                    }
                }
                curWearCosInfo = null;
            }
            // Fires after every valid packet, following any change event.
            if (OnGetCosmeticEvent != null)
            {
                OnGetCosmeticEvent();
            }
        }
        else
        {
            UnityEngine.Debug.LogError("获取时装信息的协议：d146 异常，后台：赵磊");
        }
    }

    public void C2S_AskAllCosmetic()
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = (int)CosmeticActionType.ASKALLCOSMETIC;
        NetMsgMng.SendMsg(pt);
    }

    public void C2S_AskWear(int _id)
    {
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = (int)CosmeticActionType.ASKWEAR;
        // The id travels in the ulong data field; wear and upgrade share the d003 packet shape.
        pt.data = (ulong)_id;
        NetMsgMng.SendMsg(pt);
    }

    public void C2S_AskUpgrade(int _id)
    {
        pt_action_int_d003 pt = new pt_action_int_d003();
        pt.action = (int)CosmeticActionType.ASKUPGRADE;
        pt.data = (ulong)_id;
        NetMsgMng.SendMsg(pt);
    }

    public void C2S_AskTakeOff(int _id)
    {
        pt_action_d002 pt = new pt_action_d002();
        pt.action = (int)CosmeticActionType.ASKTAKEOFF;
        NetMsgMng.SendMsg(pt);
    }

    /// <summary>
    /// 是否有这个时装
    /// </summary>
    public bool HasThisCosmetic(int _itemID)
    {
        // Maps the item id to its dress config and checks the collection by that config's id. An
        // item with no config logs an error and returns false.
        DressConfigRef dressConfig = ConfigMng.Instance.GetCosmeticRefByItemID(_itemID);
        if (dressConfig != null)
        {
            if (CosmeticDic.ContainsKey(dressConfig.id))
            {
                return true;
            }
        }
        else
        {
            UnityEngine.Debug.LogError("找不到物品ID为：" + _itemID + "的时装数据，请检查时装表，策划配表负责：孙浩");
        }

        return false;
    }
}
