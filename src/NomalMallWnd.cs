/*
 * Shows the goods of one mall as a grid of reused NormalMallItem rows. UpdataMallType only sends a
 * refresh request. The list is redrawn later, when mallMng raises OnRefreshMallEvent with a mall
 * id, and that event is handled only while this object is enabled. Each redraw hides every
 * existing row, then fills and shows one row per cell the player's profession may see, creating
 * rows only when more are needed. Clicking a row opens the popup box with that cell, and the money
 * label follows base-info updates using the currency of the mall loaded last.
 */
using UnityEngine;
using st.net.NetBase;
using System.Collections.Generic;

/// <summary>
/// 普通商城（外形，强化，材料）
/// </summary>
public class NomalMallWnd : SubWnd
{
    /// <summary>
    /// uiGrid父级
    /// </summary>
    public UIGrid uiFather;

    /// <summary>
    /// 滑动列表
    /// </summary>
    public UIScrollView scrollView;

    /// <summary>
    /// 商品预设
    /// </summary>
    public GameObject itemPrefab;

    /// <summary>
    /// 弹出框
    /// </summary>
    public PopupBox popupBox;

    /// <summary>
    /// 金额
    /// </summary>
    public UILabel moneyNum;

    protected StoreRef curMallRef;

    /// <summary>
    /// Rows are keyed by display position, counting from 0. They are reused across refreshes and
    /// never removed, so the pool only grows.
    /// </summary>
    protected Dictionary<int, NormalMallItem> allItems = new Dictionary<int, NormalMallItem>();

    private void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable means refreshes and money changes that
        // arrive while the window is hidden are not applied.
        GameCenter.mallMng.OnRefreshMallEvent += RefreshMallList;
        GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += RefProp;
    }

    private void OnDisable()
    {
        GameCenter.mallMng.OnRefreshMallEvent -= RefreshMallList;
        GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefProp;
    }

    public void UpdataMallType(MallType _type)
    {
        GameCenter.mallMng.C2S_AskRefresh(2007, (int)_type);
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    private void RefreshMallList(int mallID)
    {
        
        MallMngData mallMngData = GameCenter.mallMng.GetMallDicByMallId(mallID);
        StoreRef mallr = ConfigMng.Instance.GetMallRef(mallID);

        curMallRef = mallr;

        if (moneyNum != null)
        {
            moneyNum.text = GameCenter.inventoryMng.GetNumberByID(curMallRef.mianRes).ToString();
        }

        // This loop reads keys 0 to Count-1. That works because rows are only ever added with
        // consecutive indexes starting at 0.
        for (int i = 0; i < allItems.Count; i++)
        {
            if (allItems[i] != null)
            {
                allItems[i].gameObject.SetActive(false);
            }
        }

        int itemIndex = 0;
        for (int iIndex = 0; iIndex < mallMngData.mallCellDic.Count; iIndex++)
        {
            StoreCellRef cellRef = ConfigMng.Instance.GetStoreCellRef((int)mallMngData.mallCellDic[iIndex].config_id);
            if (cellRef != null)
            {
                // A prof of 0 shows the cell to everyone; any other value shows it only to the
                // matching profession. Skipped cells do not advance itemIndex, so the rows stay
                // packed. For example, with cells A (prof 0), B (another profession) and C (prof
                // 0), A takes row 0 and C takes row 1.
                if (cellRef.prof != 0)
                {
                    if (cellRef.prof != GameCenter.mainPlayerMng.MainPlayerInfo.Prof)
                    {
                        continue;
                    }
                }
            }

            if (!allItems.ContainsKey(itemIndex))
            {
                NormalMallItem temp = NormalMallItem.CreateNew(itemPrefab, uiFather.transform);
                temp.SetData(mallMngData.mallCellDic[iIndex], mallr.discountLimit, itemIndex, SetBuy);
                allItems.Add(itemIndex, temp);
            }
            else
            {
                allItems[itemIndex].SetData(mallMngData.mallCellDic[iIndex], mallr.discountLimit, itemIndex, SetBuy);
            }
            allItems[itemIndex].gameObject.SetActive(true);
            itemIndex ++;
        }

        if (uiFather != null)
        {
            // Lays the grid out again after rows have been shown or hidden.
            uiFather.Reposition();
        }

    }

    private void SetBuy(store_cell_info info, int _index)
    {
        if (popupBox != null)
        {
            popupBox.SetData(info);
            popupBox.gameObject.SetActive(true);
        }
    }

    //更新钱
    public void RefProp(ActorBaseTag _tag, int _i, bool _a)
    {
        MoneyNumChange();
    }

    void MoneyNumChange()
    {
        // curMallRef stays null until the first refresh, so a base update that arrives before then
        // leaves the label unchanged.
        if (curMallRef != null && moneyNum != null)
        {
            moneyNum.text = GameCenter.inventoryMng.GetNumberByID(curMallRef.mianRes).ToString();
        }
    }
}
