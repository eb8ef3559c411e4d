/*
 * Lists the items of one mall and shows the player's count of that mall's main resource. The mall
 * is JACKPOT by default, through curWndType. OnOpen asks the mall manager to refresh, and when
 * OnRefreshMallEvent fires for this mall ID, RefreshMallList rebuilds the rows from the manager's
 * cell data. Rows are pooled NormalMallItem objects keyed by cell index. Clicking a row opens
 * popupBox with that cell, and base updates of the main player redraw the resource count.
 */
using st.net.NetBase;
using System.Collections.Generic;
using UnityEngine;

//商品基类 奇遇商店 等
public class JacketPotMallWnd : SubWnd
{
    public UIGrid uiFather;
    public UIScrollView scrollView;

    public GameObject itemPrefab;
    public UILabel moneyNum;
    /// <summary>
    /// Serves both as the mall ID sent in requests and as the key for the mall's config row.
    /// </summary>
    protected MallType curWndType = MallType.JACKPOT;
    protected Dictionary<int, NormalMallItem> allItems = new Dictionary<int, NormalMallItem>();
    protected StoreRef curMallRef;

    public PopupBox popupBox;//专为奇遇商店准备

    

    private void Awake()
    {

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
            GameCenter.mallMng.OnRefreshMallEvent += RefreshMallList;
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += RefProp;
        }
        else
        {
            GameCenter.mallMng.OnRefreshMallEvent -= RefreshMallList;
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefProp;
        }
    }

    /// <summary>
    /// 商店刷新
    /// </summary>
    private void RefreshMallList(int mallID)
    {
        // The event is shared by every mall, so refreshes for other mall IDs are ignored.
        if (mallID != (int)curWndType)
        {
            return;
        }
        MallMngData data = GameCenter.mallMng.GetMallDicByMallId((int)curWndType);
        StoreRef mallRef = ConfigMng.Instance.GetMallRef((int)curWndType);
        curMallRef = mallRef;
        moneyNum.text = GameCenter.inventoryMng.GetNumberByID(curMallRef.mianRes).ToString();

        // Every pooled row is hidden first, so rows past the new cell count stay hidden. They keep
        // their dictionary slot and are reused on a later refresh.
        for (int i = 0; i < allItems.Count; i++)
        {
            if (allItems[i] != null)
            {
                allItems[i].gameObject.SetActive(false);
            }
        }

        int index = 0;
        // Each shown row gets its position and SetBuy as its click callback. index always equals i
        // here.
        for (int i = 0; i < data.mallCellDic.Count; i++)
        {
            if (!allItems.ContainsKey(i))//创建脚本里的数据没有对应的数据
            {
                NormalMallItem item = NormalMallItem.CreateNew(itemPrefab, uiFather.transform);
                item.SetData(data.mallCellDic[i],mallRef.discountLimit, index, SetBuy);
                allItems.Add(i, item);
            }
            else
            {
                allItems[i].SetData(data.mallCellDic[i], mallRef.discountLimit, index, SetBuy);
            }
            allItems[i].gameObject.SetActive(true);
            index++;
        }
        if (uiFather != null)
        {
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

    public void RefProp(ActorBaseTag _tag, int _i, bool _a)
    {
        MoneyNumChange();
    }

    private void MoneyNumChange()
    {
        // curMallRef stays null until the first mall refresh, so base updates that arrive before
        // then leave the label unchanged.
        if (curMallRef != null)
        {
            moneyNum.text = GameCenter.inventoryMng.GetNumberByID(curMallRef.mianRes).ToString();
        }
    }
}
