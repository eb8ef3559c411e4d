/*
 * Keeps the player's owned fashions keyed by config ID, tracks the worn one, and exchanges fashion
 * requests and updates with the server. CreateNew builds a manager or re-initialises the existing
 * one. Initialising loads the configs for the player's profession, registers the server handler
 * and the backpack listener, and asks the server for all fashions. Each server update message
 * creates or updates entries, tracks the worn fashion, and fires change, suit and load events.
 * Backpack changes recompute whether any owned fashion can be upgraded and set the matching red
 * point.
 */
using UnityEngine;
using st.net.NetBase;
using System;
using System.Collections.Generic;

public class FashionMng
{
    /// <summary>
    /// These action codes are sent in request messages; the server replies through the handler
    /// registered in Init.
    /// </summary>
    public enum FashionEventActionType
    {
        ASKALLCOSMETIC = 1203,
        ASKWEAR = 1204,
        ASKUPGRADE = 1205,
        ASKTAKEOFF = 1206
    }

    protected FashionInfo curWearCosInfo;
    private FashionInfo curInfo;

    public Action OnGetFashionEvent;
    public Action OnChangeFashionEvent;
    public Action<int> OnPreviewFashionEvent;

    protected FDictionary fashionDic = new FDictionary(); 
    public List<DressConfigRef> dressConfigRefList = new List<DressConfigRef>();

   

    public FDictionary FashionDic
    {
        get { return fashionDic; }
    }
    public FashionInfo CurWearCosInfo
    {
        get { return curWearCosInfo; }
    }

    public FashionInfo CurInfo
    {
        get { return curInfo; }
    }

    public static FashionMng CreateNew(MainPlayerMng main)
    {
        if (main == null)
        {
            Debug.LogError("MainPlayerMng 为空");
            return null;
        }

        // For an existing manager, UnRegist runs before Init so the message handler and backpack
        // listener are not registered twice. This also clears the cached fashions and the worn
        // fashion before the fresh request.
        if (main.fashionMng == null)
        {
            FashionMng o = new FashionMng();
            o.Init(main);
            return o;
        }
        else 
        {
            main.fashionMng.UnRegist(main);
            main.fashionMng.Init(main);
            return main.fashionMng;
        }
    }

    protected void Init(MainPlayerMng main)
    {
        InitDressConfigRefList(main);
        MsgHander.Regist(0xD146, S2C_GetCosmetic);
        if (GameCenter.inventoryMng != null)
        {
            GameCenter.inventoryMng.OnBackpackUpdate += FashionRedPoint;
        }

        C2S_AskAllCosmetic();
    }
    protected void UnRegist(MainPlayerMng main)
    {
        MsgHander.UnRegist(0xD146, S2C_GetCosmetic);
        if (GameCenter.inventoryMng != null)
        {
            GameCenter.inventoryMng.OnBackpackUpdate -= FashionRedPoint;
        }
       
        curWearCosInfo = null;
        fashionDic.Clear();
    }

    private void InitDressConfigRefList(MainPlayerMng main)
    {
        dressConfigRefList.Clear();
        FDictionary refdic = ConfigMng.Instance.GetCosmeticRefTable();
        // Only configs whose prof matches the main player's profession are kept, and this list
        // drives the red point check.
        foreach (int item in refdic.Keys)
        {
            DressConfigRef d = refdic[item] as DressConfigRef;
            if (d.prof != main.MainPlayerInfo.Prof)
                continue;
            dressConfigRefList.Add(d);
        }
    }


    protected void S2C_GetCosmetic(Pt _pt)
    {
        pt_item_model_clothes_d146 sd146 = _pt as pt_item_model_clothes_d146;
        if( null!= sd146)
        {
            bool wear = false;
            FashionInfo temp = null;


            for (int i = 0; i < sd146.item_model_clothes.Count; i++)
            {
                if (null == sd146.item_model_clothes[i])
                {
                    Debug.LogError("时装模块,d146协议 带有空数据");
                    continue;
                }

                // Entries are keyed by the record's type, which FashionData stores as configID, so
                // the add and lookup keys agree.
                if (!fashionDic.ContainsKey((int)sd146.item_model_clothes[i].type))
                {

                    FashionData fashiondata = new FashionData(sd146.item_model_clothes[i]);
                    temp = new FashionInfo(fashiondata);
                    fashionDic.Add(fashiondata.configID, temp);

                }
                else
                {
                    temp = fashionDic[(int)sd146.item_model_clothes[i].type] as FashionInfo;
                    temp.UpdateFashion(sd146.item_model_clothes[i]);
                }


                // OnChangeFashionEvent fires only when the worn fashion differs from the one
                // already tracked; a record repeating the current worn fashion fires nothing here.
                if (temp != curWearCosInfo && temp.isWear)
                {
                    curWearCosInfo = temp;
                    if(null != OnChangeFashionEvent)
                    {
                        OnChangeFashionEvent();
                    }
                }

                // The suit event fires once for each worn record in the message, even when the
                // worn fashion did not change.
                if (temp.isWear)
                {
                    wear = true;
                    if(null != GameCenter.suitMng.OnGetSuitEvent)
                    {
                        GameCenter.suitMng.OnGetSuitEvent();
                    }
                }



            }
            // wear reflects only the records in this message. If none of them is worn, the tracked
            // worn fashion is cleared, and OnChangeFashionEvent fires if one had been set.
            if (!wear)
            {
                if (curWearCosInfo != null)
                {
                    curWearCosInfo = null;
                    if (null != OnChangeFashionEvent)
                    {
                        OnChangeFashionEvent();
                    }
                }
                curWearCosInfo = null;

                
            }



            // Raised after every valid message, once all records have been applied.
            if (null!= OnGetFashionEvent)
            {
                OnGetFashionEvent();
            }


        }
        else
        {
            Debug.LogError("获取时装信息的协议：d146 异常");
        }
    }

    /**********************************  发送协议  **********************************/
    //请求所有时装数据   1203  d002
    public void C2S_AskAllCosmetic()
    {
        pt_action_d002 _pt = new pt_action_d002();
        _pt.action =(int)FashionEventActionType.ASKALLCOSMETIC;
        NetMsgMng.SendMsg(_pt);
    }

    //请求穿戴时装的协议    1204	D003
    public void C2S_AskWear(int _id)
    {
        pt_action_int_d003 _pt = new pt_action_int_d003();
        _pt.action = (int)FashionEventActionType.ASKWEAR;
        // The config ID is sent widened to ulong in the data field.
        _pt.data = (ulong)_id;
        NetMsgMng.SendMsg(_pt);
    }



    //请求时装升级		1205	D003
    public void C2S_AskUpgrade(int _id)
    {
        pt_action_int_d003 _pt = new pt_action_int_d003();
        _pt.action = (int)FashionEventActionType.ASKUPGRADE;
        _pt.data = (ulong)_id;
        NetMsgMng.SendMsg(_pt);
    }

    //请求脱下时装		1206	D002
    public void C2S_AskTakeOff(int _id)
    {
        pt_action_d002 _pt = new pt_action_d002();
        _pt.action = (int)FashionEventActionType.ASKTAKEOFF;
        NetMsgMng.SendMsg(_pt);
    }

    /// <summary>
    /// Shows the upgrade red point if at least one owned fashion for this profession is below max
    /// level and the backpack holds at least CostNumber of its upgrade item. For example, a fashion
    /// with a cost of 20 needs 20 or more items. Otherwise the red point is removed.
    /// </summary>
    private void FashionRedPoint()
    {
        bool isshow = false;
        for (int i = 0; i < dressConfigRefList.Count; i++)
        {
            if (GameCenter.fashionMng.FashionDic.ContainsKey(dressConfigRefList[i].id))
            {
                FashionInfo inof = GameCenter.fashionMng.FashionDic[dressConfigRefList[i].id] as FashionInfo;
                if (inof!= null && inof.CurLev < inof.MaxLev)
                {
                    int itemnumber = GameCenter.inventoryMng.GetNumberByType(inof.UpgradeCostItemID);
                    if (itemnumber >= inof.CostNumber)
                    {
                        isshow = true; 
                    }


                }
            }
        }
        if (isshow)
        {
            GameCenter.mainPlayerMng.AddRedPoint(FunctionTipTag.FashionUp);
        }
        else
        {
            GameCenter.mainPlayerMng.DeleteRedPoint(FunctionTipTag.FashionUp);
        }
    }
}
