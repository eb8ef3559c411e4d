/*
 * Sub-window for the limited 88 investment. On open it rebuilds the preview reward list from
 * config for the player's profession. Refresh then switches between the buy button and its grey
 * version using IsBuyEighty, and it fills pooled item slots. HandEvent binds Refresh to the
 * investment manager's update event so the view redraws when the purchase state changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
//---------------------------
//--模块：限时88投资
//--时间：2015/2/10
 //---


/// <summary>
/// 模块：限时88投资
/// 时间：2015/2/10
/// </summary>
public class EightyeightinvestmentWnd : SubWnd
{
    /// <summary>
    /// 奖励容器
    /// </summary>
    public UIGrid gridObj;       /// 购买               
    public GameObject buyBtn;
    public GameObject buyGray;
    /// <summary>
    /// 奖励物品
    /// </summary>
    private Dictionary<int, ItemUI> itemsItemUI = new Dictionary<int, ItemUI>();
    protected List<EquipmentInfo> eightyList = new List<EquipmentInfo>();
    #region "全局函数"
    /// <summary>
    /// Invoked after the insufficient-diamond prompt is confirmed and the window has closed.
    /// Nothing happens if no handler is attached.
    /// </summary>
    public System.Action OnOpenChargeEvent;
    void Awake()
    {
        if (buyBtn != null) 
        {
            UIEventListener.Get(buyBtn).onClick = OnClickBuy;
        }

    }
    /// <summary>
    /// 打开窗体调用
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        // The list has to be rebuilt before Refresh runs, because Refresh only renders what is
        // already in eightyList.
        AddParaData();
        Refresh();
    }
	
    /// <summary>
    /// 关闭窗体调用
    /// </summary>
    protected override void OnClose()
    {
        base.OnClose();
    }
    /// <summary>
    /// 事件绑定函数
    /// </summary>
    /// <param name="_bind"></param>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.investmentMng.OnEightyInvestmentUpdate += Refresh;
        }
        else
        {
            GameCenter.investmentMng.OnEightyInvestmentUpdate -= Refresh;
        }
    }
    void OnDestroy()
    {
        // Indexing by i works because Refresh only ever adds slots under consecutive keys starting
        // at 0.
        for (int i = 0; i < itemsItemUI.Count; i++)
        {
            if (itemsItemUI[i] != null)
            {
                GameCenter.spawner.DespawnItemUI(itemsItemUI[i]);
            }
        }
    }
    #endregion
    #region "交互函数"

    /// <summary>
    /// 点击购买
    /// </summary>
    /// <param name="go"></param>
    void OnClickBuy(GameObject go)
    {
        // Requires at least 88 diamonds; with 87 the prompt path is taken instead of sending the
        // request.
        if (GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount >= 88)
        {
            GameCenter.investmentMng.C2S_ResquestBuyEighty();
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(137, delegate(object[] objs)
            {
                CloseUI();
                if (OnOpenChargeEvent != null)
                {
                    OnOpenChargeEvent();
                }
            }, delegate(object[] objs)
            {
               
            });
        }       
    }
    #endregion
    #region "功能函数"
    void Refresh()
    {
        if (GameCenter.mainPlayerMng.MainPlayerInfo.IsBuyEighty)
        {
            if (buyBtn != null)
            {
                buyBtn.SetActive(false);
            }
            if (buyGray != null)
            {
                buyGray.SetActive(true);
            }
        }
        else
        {
            if (buyBtn != null)
            {
                buyBtn.SetActive(true);
            }
            if (buyGray != null)
            {
                buyGray.SetActive(false);
            }
        }
        
        // Every slot is hidden first so that slots beyond the current list length stay hidden when
        // the list shrinks. For example, 6 slots and 4 items leave slots 4 and 5 inactive.
        for (int i = 0; i < itemsItemUI.Count; i++)
        {
            itemsItemUI[i].gameObject.SetActive(false);
        }
        if (gridObj != null)
        {
            for (int i = 0; i < eightyList.Count; i++)
            {
                EquipmentInfo vo = eightyList[i];
                // A new slot is spawned under the grid only when index i has none yet; existing
                // slots are refilled with the new data.
                if (!itemsItemUI.ContainsKey(i))
                {
                    ItemUI item = GameCenter.spawner.SpawnItemUI(gridObj.transform, Vector3.zero, Vector3.one, true);
                    item.FillInfo(vo);
                     itemsItemUI.Add(i, item);
                }
                else 
                {
                    itemsItemUI[i].FillInfo(vo);
                }
                itemsItemUI[i].gameObject.SetActive(true);
               
            }
           
            gridObj.Reposition();
        }
    }

    void AddParaData()
    {
        eightyList.Clear();

        // The para config value is used as a drop id, and the entries of that drop form the reward
        // list.
        ParaConfigRef table = ConfigMng.Instance.GetParaRef((int)HeadDataType.invest_limittiem_reward);
        int proType = GameCenter.mainPlayerMng.MainPlayerInfo.Prof;
        if (table != null)
        {
            List<DropContentRef> itemList = ConfigMng.Instance.GetDropItemListByDropId((int)table.val);
            
            List<DropContentRef> target = null;
            if (itemList != null)
            {
                // Keeps entries whose first profession requirement equals the player's profession
                // or 0, and drops entries with an empty list. For example, profession 2 keeps [2]
                // and [0] but not [3].
                target = itemList.FindAll(delegate(DropContentRef temp) 
                {
                    return temp.profNeededList.Count > 0 && (temp.profNeededList[0] == proType || temp.profNeededList[0] == 0);
                });
            }
            else UnityEngine.Debug.LogError("掉落表中找不到：" + table.val + " 的掉落id配置。");

            if (target != null)
            { 
                for (int i = 0; i < target.Count; i++)
                {
                    int itemId = target[i].rewardItemId;
                    int itemNum = target[i].rewardNum;
                    // Each reward becomes a PREVIEW equipment info that carries its item id and
                    // count.
                    eightyList.Add(new EquipmentInfo(itemId, itemNum, EquipmentBelongTo.PREVIEW));
                }
            }

        }
    }
    #endregion
}
