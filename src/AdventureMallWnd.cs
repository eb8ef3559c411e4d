/*
 * Shows the entries of GameCenter.mallMng.AdventureMallList as rows, lets the player pick one in a
 * purchase popup and sends a buy request once a confirmation message is accepted. OnOpen hides
 * both popups, clears the pending request list, rebuilds the rows and starts the refresh
 * countdown. While the window is bound, the manager's OnAdventureStoreUpdate event rebuilds the
 * rows again. A row click calls SetBuy, which fills the popup and records the choice in storeInfo,
 * buyNum and whichOne, and SureBuy reads these when the confirm button is pressed.
 * AdvemtureMallComparer sorts the entries by ItemId before they are drawn.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

/// <summary>
/// 冒险商店，随机刷新物品
/// </summary>
public class AdventureMallWnd : GUIBase
{
    //列表
    public UIScrollView scrollView;
    //列表物体
    public UIGrid uiFather;
    public AdventureMallItem prefab;
    //购买窗口
    public GameObject buyTck;
    public GameObject closeBuyTck;
    public UISprite itemIcon;
    //物品名称
    public UILabel nameLab;
    //需要等级
    public UILabel useLev;
    //物品描述
    public UILabel itemDesLab;
    //总价
    public UILabel totalPrizeLab;
    //确定按钮
    public UIButton confirmBtn;
    //充值按钮
    public GameObject rechargeBtn;
    //可以关闭提示框按钮
    public GameObject canCloseObj;
    //关闭窗口
    public GameObject closeTck;
    //继续逛一逛
    public GameObject waitBtn;
    //关闭商店按钮
    public GameObject closeBtn;
    //没有可兑换物品图片
    public GameObject noItemObjBtn;
    //刷新倒计时
    public UITimer timerLab;
    //所购买物品数量
    protected int buyNum = 1;
    //当前列表中的序号数
    protected int whichOne = -1;
    //商店数据
    protected AdventureStoreInfo storeInfo;
    //最大数量
    protected int maxNum;
    //列表中的物品个数
    protected int itemNum;

    /// <summary>
    /// Row views keyed by their position in the sorted list. Rows are added only with key i,
    /// counting up from 0, so the keys stay contiguous and loops can index them from 0 to Count-1.
    /// </summary>
    protected Dictionary<int, AdventureMallItem> allItems = new Dictionary<int, AdventureMallItem>();

    /// <summary>
    /// The request payload is reused for every purchase. It is cleared on open and filled with one
    /// entry just before each send.
    /// </summary>
    public List<st.net.NetBase.mystery_store_item_list> buyItemList = new List<st.net.NetBase.mystery_store_item_list>();

    #region UNITY_CALLBACK

    private void Awake()
    {
        if (rechargeBtn != null)
        {
            UIEventListener.Get(rechargeBtn.gameObject).onClick = RechargeWnd;
        }
        if (canCloseObj != null)
        {
            UIEventListener.Get(canCloseObj.gameObject).onClick = WaitWnd;
        }
        if (waitBtn != null)
        {
            UIEventListener.Get(waitBtn.gameObject).onClick = WaitWnd;
        }
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = CloseWnd;
        }
        if (closeBuyTck != null)
        {
            UIEventListener.Get(closeBuyTck).onClick = CloseBuyTck;
        }
        mutualExclusion = true;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        if (closeTck != null)
        {
            closeTck.SetActive(false);
        }
        if (buyTck != null)
        {
            buyTck.SetActive(false);
        }
        // Drops any entry left over from an earlier opening so it cannot be resent.
        buyItemList.Clear();
        this.RefreshMallList();
        this.RefMallTime();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    #endregion

    #region PROTECTED

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            // Binding refreshes the rows on every store update while the window is open. Unbinding
            // stops updates from reaching a closed window.
            GameCenter.mallMng.OnAdventureStoreUpdate += RefreshMallList;
        }
        else
        {
            GameCenter.mallMng.OnAdventureStoreUpdate -= RefreshMallList;
        }
    }
    #endregion

    #region PRIVATE

    public AdventureMallItem CreateNew(Transform _parent)
    {
        // Makes an active copy of prefab under the parent with zero local offset and unit scale.
        // The grid's Reposition in RefreshMallList then sets its real position.
        AdventureMallItem newObj = GameObject.Instantiate(prefab) as AdventureMallItem;
        newObj.transform.parent = _parent;
        newObj.transform.localPosition = Vector3.zero;
        newObj.transform.localScale = Vector3.one;
        newObj.gameObject.SetActive(true);
        return newObj;
    }

    /// <summary>
    /// 刷新剩余时间
    /// </summary>
    private void RefMallTime()
    {
        // The remaining time is the refresh stamp minus the current time. For example, FreshTimes
        // 5000 and CurTime 4700 start a 300 countdown. A result of zero or less starts no timer.
        int mallTime = GameCenter.mallMng.FreshTimes - GameCenter.mainPlayerMng.CurTime;
        if (mallTime > 0 && timerLab != null)
        {
            timerLab.timeShowMode = UITimer.TimeShowMode.Electron;
            timerLab.StartIntervalTimer(mallTime);
            // On timeout FreshTimes is set to 0, so a later RefMallTime gets a negative value and
            // starts nothing until the manager stores a new stamp.
            timerLab.onTimeOut = delegate { GameCenter.mallMng.FreshTimes = 0; };
        }
    }

    /// <summary>
    /// 刷新列表
    /// </summary>
    private void RefreshMallList()
    {
        // An empty list shows the no-items image and returns early, so rows built earlier keep
        // their current state.
        if (GameCenter.mallMng.AdventureMallList.Count > 0)
        {
            noItemObjBtn.SetActive(false);
        }
        else
        {
            noItemObjBtn.SetActive(true);
            return;
        }

        // Hides every cached row first, so rows past the end of a shorter list stay hidden.
        for (int i = 0; i < allItems.Count; i++)
        {
            if (allItems[i] != null)
            {
                allItems[i].gameObject.SetActive(false);
            }
        }
        int indexlipe = 0;
        // Sorts the manager's own list in place, so the indices used here and the count read in
        // SetBuy both follow the sorted order.
        GameCenter.mallMng.AdventureMallList.Sort(AdvemtureMallComparer.Instance);
        for (int i = 0; i < GameCenter.mallMng.AdventureMallList.Count; i++)
        {
            if (!allItems.ContainsKey(i))
            {
                AdventureMallItem temp = this.CreateNew(uiFather.transform);
                // indexlipe rises with i and always equals it. The row hands this value back to
                // SetBuy as _index.
                temp.SetData(GameCenter.mallMng.AdventureMallList[i], indexlipe, SetBuy);
                allItems.Add(i, temp);
            }
            else
            {
                allItems[i].SetData(GameCenter.mallMng.AdventureMallList[i], indexlipe, SetBuy);
            }
            allItems[i].gameObject.SetActive(true);
            indexlipe++;
        }

        if (uiFather != null)
        {
            // Lays the rows out again after their active states change, then resets the scroll
            // view's position.
            uiFather.Reposition();
        }

        if (scrollView != null)
        {
            scrollView.ResetPosition();
        }
    }

    /// <summary>
    /// 设置购买窗口
    /// </summary>
    /// <param name="info">数据</param>
    private void SetBuy(AdventureStoreInfo info,int _index)
    {
        // Runs on a row click with that row's entry and index. It opens the popup and stores the
        // selection that SureBuy reads.
        if (buyTck != null)
        {
            buyTck.SetActive(true);
        }
        storeInfo = info;
        itemNum = GameCenter.mallMng.AdventureMallList.Count;
        // buyNum is reset to 1 when a different row is chosen. Whenever storeInfo is not null it
        // is then overwritten with the entry's ItemNum.
        if (whichOne != _index)
        {
            buyNum = 1;
        }
        whichOne = _index;
        if (storeInfo != null)
        {
            // Creates a preview EquipmentInfo from the item id, used only to read its colour
            // prefix, name, required level, description and icon.
            EquipmentInfo info2 = new EquipmentInfo(storeInfo.ItemId, EquipmentBelongTo.PREVIEW);
            if (info2 != null)
            {
                if (nameLab != null)
                {
                    nameLab.text = info2.ItemStrColor + info2.ItemName;
                }
                if (useLev != null)
                {
                    useLev.text = info2.UseReqLevel.ToString();
                }
                // Descriptions hold line breaks as a literal backslash-n pair. Replacing them with
                // CRLF lets the label show real breaks.
                string temp = info2.Description.Replace("\\n", "\r\n");
                if (itemDesLab != null)
                {
                    itemDesLab.text = temp;
                }
                if (itemIcon != null)
                {
                    itemIcon.spriteName = info2.IconName;
                }
            }
            if (totalPrizeLab != null)
            {
                // The entry's NewCostNum is shown as the total. SureBuy checks the same value
                // against DiamondCount and puts this label's text into the confirm message.
                totalPrizeLab.text = storeInfo.NewCostNum.ToString();
            }
            buyNum = storeInfo.ItemNum;

            if (confirmBtn != null)
            {
                // onClick is assigned, not added, so repeated selections leave exactly one handler
                // on the button.
                UIEventListener.Get(confirmBtn.gameObject).onClick = SureBuy;
            }
        }
    }

    /// <summary>
    /// 确定购买
    /// </summary>
    /// <param name="go"></param>
    private void SureBuy(GameObject go)
    {
        if (storeInfo != null)
        {
            // Preview of item id 2, used only for its name in the messages below.
            EquipmentInfo info = new EquipmentInfo(2, EquipmentBelongTo.PREVIEW);
            // If DiamondCount is below the price, message 12 is shown and nothing is sent.
            if(GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount < storeInfo.NewCostNum)
            {
                GameCenter.messageMng.AddClientMsg(12,new string[]{info.ItemName});
                return;
            }
            // Free slots are capacity minus used slots. The purchase is blocked only when
            // IsBagFull is true and buyNum is larger than that count. When IsBagFull is false, the
            // request goes through whatever the slot count.
            int index = GameCenter.inventoryMng.BagSumNum - GameCenter.inventoryMng.BagItemNum;
            if (GameCenter.inventoryMng.IsBagFull && buyNum > index)
            {
                GameCenter.messageMng.AddClientMsg(18);
                return;
            }
            // Message 469 asks for confirmation using the price text and the item name. The first
            // callback runs on accept, and the second does nothing.
            GameCenter.messageMng.AddClientMsg(469, new string[] { totalPrizeLab.text, info.ItemName },
            RE =>                
            {
                buyItemList.Clear();
                // The payload holds exactly one entry: the chosen item id and buyNum.
                st.net.NetBase.mystery_store_item_list item = new st.net.NetBase.mystery_store_item_list();
                item.item_type = (uint)storeInfo.ItemId;
                item.item_num = (uint)buyNum;
                buyItemList.Add(item);

                GameCenter.mallMng.C2S_BuyAdventureMallItem(buyItemList);

                if (buyTck != null)
                {
                    buyTck.SetActive(false);
                }
                // All rows are hidden after the request. They come back only through the next
                // RefreshMallList, from a store update or on reopening.
                for (int i = 0; i < allItems.Count; i++)
                {
                    if (allItems[i] != null)
                    {
                        allItems[i].gameObject.SetActive(false);
                    }
                }
            },           
            RE =>
            {
                return;
            });
        }
    }

    /// <summary>
    /// 完成回调(打开关闭商店Tck)
    /// </summary>
    /// <param name="_obj"></param>
    private void SureWnd(GameObject _obj)
    {
        if (closeTck != null)
        {
            closeTck.SetActive(true);
        }
    }

    /// <summary>
    /// 关闭购买窗口
    /// </summary>
    /// <param name="go"></param>
    private void CloseBuyTck(GameObject go)
    {
        if (buyTck != null)
        {
            buyTck.SetActive(false);
        }
    }

    #region 关闭窗口按钮

    /// <summary>
    /// 继续逛逛window
    /// </summary>
    /// <param name="_obj"></param>
    private void WaitWnd(GameObject _obj)
    {
        // Releases the window without telling the server. CloseWnd sends C2S_AskCloseAdventureMall
        // first.
        GameCenter.uIMng.ReleaseGUI(GUIType.ADVENTUREMALL);
    }

    /// <summary>
    /// 关闭商店
    /// </summary>
    /// <param name="_obj"></param>
    private void CloseWnd(GameObject _obj)
    {
        GameCenter.mallMng.C2S_AskCloseAdventureMall();
        GameCenter.uIMng.ReleaseGUI(GUIType.ADVENTUREMALL);
    }

    #endregion

    /// <summary>
    /// 充值
    /// </summary>
    /// <param name="_obj"></param>
    private void RechargeWnd(GameObject _obj)
    {        
        GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE, GUIType.ADVENTUREMALL);
    }
    #endregion
}

/// <summary>
/// Sorts entries by ascending ItemId. A null on either side logs an error and counts as equal. The
/// instance holds no state, so one lazily created instance serves every sort.
/// </summary>
public class AdvemtureMallComparer : IComparer<AdventureStoreInfo>
{
    private static AdvemtureMallComparer instance;

    /// <summary>
    /// 获取实例
    /// </summary>
    public static AdvemtureMallComparer Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new AdvemtureMallComparer();
            }
            return instance;
        }
    }

    /// <summary>
    /// 实现排序
    /// </summary>
    /// <param name="_x"></param>
    /// <param name="_y"></param>
    /// <returns></returns>
    public int Compare(AdventureStoreInfo _x, AdventureStoreInfo _y)
    {
        if (_x == null || _y == null)
        {
            Debug.LogError("排序列表中存在空数据,比较失败!");
            return 0;
        }
        if (_y != null && _x != null)
        {
            // Equal ids return 0, which leaves their relative order to List.Sort, and that sort is
            // not stable.
            int sortIndex = _x.ItemId.CompareTo(_y.ItemId);
            if (sortIndex != 0)
            {
                return sortIndex;
            }
            return sortIndex;
        }
        return 0;
    }
}
