/*
 * Shows a cross-server shop window whose item list is rebuilt whenever the mall manager reports a
 * refresh for this window's mall type. Opening sends a refresh request, and RefreshMallList
 * filters the OnRefreshMallEvent reply by mall ID before it reuses pooled NormalMallItem rows. The
 * currency label is redrawn on each list refresh and on every main player base update, using the
 * main resource of the mall config saved by the last refresh. Clicking a row passes its cell info
 * to the popup box.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class CrossServerStoreWnd : GUIBase
{
    public UIGrid uiFather;
    public UIScrollView scrollView;
    public GameObject itemPrefab;
    // 货币数值
    public UILabel moneyNum;
    public GameObject closeBtn;
    protected StoreRef curMallRef; //当前商城配置 
    public PopupBox popupBox;  //一个弹出框

    public MallType curWndType = MallType.CrossServerMall;

    /// <summary>
    /// Row pool keyed by display index. Rows are only added at the next free index, so the keys
    /// stay contiguous from 0 and the hide loop can index the pool by its count.
    /// </summary>
    protected Dictionary<int, NormalMallItem> allItems = new Dictionary<int, NormalMallItem>();

    private void Awake()
    {
        

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = CloseWnd;
        }

        this.mutualExclusion = true;
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        GameCenter.mallMng.C2S_AskRefresh(2007, (int)curWndType);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.mallMng.OnRefreshMallEvent += this.RefreshMallList;
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += RefProp;
        }
        else
        {
            GameCenter.mallMng.OnRefreshMallEvent -= this.RefreshMallList;
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefProp;
        }
    }

    //刷新商城列表
    void RefreshMallList(int mallID)
    {
        // The event fires for every mall type, so refreshes of other malls are ignored here.
        if (mallID != (int)this.curWndType)
        {
            return;
        }
        MallMngData data = GameCenter.mallMng.GetMallDicByMallId((int)this.curWndType);
        StoreRef mainMallRef = ConfigMng.Instance.GetMallRef((int)this.curWndType);
        curMallRef = mainMallRef;
        MoneyNumChange();
        //进行一次全部更新操作
        for (int i = 0; i < allItems.Count; i++)
        {
            if (allItems[i] != null)
            {
                allItems[i].gameObject.SetActive(false);
            }
        }
        int index = 0;
        for (int i = 0; i < data.mallCellDic.Count; i++ )
        {
            StoreCellRef cellRef = ConfigMng.Instance.GetStoreCellRef((int)data.mallCellDic[i].config_id);
            // A cell with prof 0 is shown to every profession; any other cell is skipped unless
            // its prof matches the player's. Skipped cells do not advance index, so with 5 cells
            // of which 2 are skipped, rows 0 to 2 are shown.
            if (cellRef != null && cellRef.prof != 0 && cellRef.prof != GameCenter.mainPlayerMng.MainPlayerInfo.Prof)
            {
                continue;
            }
            if (!allItems.ContainsKey(index))
            {
                NormalMallItem tempItem = NormalMallItem.CreateNew(itemPrefab, this.uiFather.transform);
                tempItem.SetData(data.mallCellDic[i], mainMallRef.discountLimit, index, this.SetBuy);
                allItems.Add(index, tempItem);
            }
            else
            {
                allItems[index].SetData(data.mallCellDic[i], mainMallRef.discountLimit, index, this.SetBuy);
            }
            allItems[index].gameObject.SetActive(true);
            index += 1;
        }

        if (this.uiFather != null)
        {
            this.uiFather.Reposition();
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


    /// <summary>
    /// 关闭界面
    /// </summary>
    /// <param name="_obj"></param>
    private void CloseWnd(GameObject _obj)
    {
        TryClose();
    }

    #region 属性改变
    public void RefProp(ActorBaseTag _tag, int _i, bool _a)
    {
        MoneyNumChange();
    }

    //货币更新改变
    private void MoneyNumChange()
    {
        //刷新一次货币总量
        if (curMallRef != null && moneyNum != null)
        {
            // Until the first list refresh saves curMallRef, the check above fails and the label
            // keeps its old text.
            moneyNum.text = GameCenter.inventoryMng.GetNumberByID(curMallRef.mianRes).ToString();
        }
    }
    #endregion
}
