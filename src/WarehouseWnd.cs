/*
 * Warehouse sub-window showing the backpack on the right and the warehouse on the left. Each side
 * is an item container whose capacity is computed from the inventory manager's levels and slot
 * counts. The sort and expand buttons only send requests. Opening and closing set the manager's
 * isWarehouseWnd flag and raise OnOpenWarehouseUpdate with true or false. While the window is
 * bound, backpack and warehouse events redraw the matching side.
 */
using UnityEngine;

/// <summary>
/// 仓库界面
/// </summary>
public class WarehouseWnd : SubWnd {

    #region 变量申明
    /// <summary>
    /// 右侧的物品容器
    /// </summary>
    [SerializeField]
    public ItemUIContainer itemUIContainer;
    /// <summary>
    /// 右边的整理按钮
    /// </summary>
    [SerializeField]
    public GameObject rightArrangeBtn;
    /// <summary>
    /// 右边的扩容按钮
    /// </summary>
    [SerializeField]
    public GameObject rightExpandBtn;
    /// <summary>
    /// 右侧的滑动的格子数面板
    /// </summary>
    [SerializeField]
    public UIScrollView scrollview;
    /// <summary>
    /// 左侧的仓库容器
    /// </summary>
    [SerializeField]
    public ItemUIContainer warehouseContainer;
    /// <summary>
    /// 左侧的整理按钮
    /// </summary>
    [SerializeField]
    public GameObject leftArrangeBtn;
    /// <summary>
    /// 左侧的扩容按钮
    /// </summary>
    [SerializeField]
    public GameObject leftExpandBtn;
    #endregion
    void Awake()
    {
        if (rightArrangeBtn != null)
        {
            // Assigned with =, so each button's listener carries only this handler.
            UIEventListener.Get(rightArrangeBtn.gameObject).onClick = OnClickArrangeBtn;
        }
        if (rightExpandBtn != null)
        {
            UIEventListener.Get(rightExpandBtn.gameObject).onClick = OnClickExpandBtn;
        }
        if (leftArrangeBtn != null)
        {
            UIEventListener.Get(leftArrangeBtn.gameObject).onClick = OnClickLeftArrange;
        }
        if (leftExpandBtn != null)
        {
            UIEventListener.Get(leftExpandBtn.gameObject).onClick = OnClickLeftExpand;
        }
    }

    /// <summary>
    /// 当界面被打开的时候触发
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        // The flag is set before the event is raised, so OnOpenWarehouseUpdate handlers already
        // see it set. The null check skips raising the event when it has no subscribers.
        GameCenter.inventoryMng.isWarehouseWnd = true;
        if (GameCenter.inventoryMng.OnOpenWarehouseUpdate != null)
        {
            GameCenter.inventoryMng.OnOpenWarehouseUpdate(true);
        }

        // Both sides are drawn on opening, because the update events only redraw a side when they
        // fire.
        RefRight();
        RefLeft();
    }

    protected override void OnClose()
    {
        base.OnClose();
        // Cleared on close, mirroring OnOpen, and the same event is raised with false.
        GameCenter.inventoryMng.isWarehouseWnd = false;
        if (GameCenter.inventoryMng.OnOpenWarehouseUpdate != null)
        {
            GameCenter.inventoryMng.OnOpenWarehouseUpdate(false);
        }
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            // Backpack updates redraw the right side and warehouse events redraw the left.
            // Unbinding removes the same handlers.
            GameCenter.inventoryMng.OnBackpackUpdate += RefRight;
            GameCenter.inventoryMng.OnWarehouseEvent += RefLeft;
        }
        else
        {
            GameCenter.inventoryMng.OnBackpackUpdate -= RefRight;
            GameCenter.inventoryMng.OnWarehouseEvent -= RefLeft;
        }
    }


    #region 类方法
    /// <summary>
    /// 当点击整理按钮的时候触发
    /// </summary>
    /// <param name="obj"></param>
    void OnClickArrangeBtn(GameObject obj)
    {
        // Only sends the request; the right side is redrawn only when OnBackpackUpdate fires.
        GameCenter.inventoryMng.C2S_ArrangeBag();
    }

    /// <summary>
    /// 当点击扩容按钮触发
    /// </summary>
    /// <param name="obj"></param>
    void OnClickExpandBtn(GameObject obj)
    {
        GameCenter.inventoryMng.C2S_ExpandBag();
    }

    /// <summary>
    /// 左侧整理按钮的事件
    /// </summary>
    /// <param name="obj"></param>
    void OnClickLeftArrange(GameObject obj)
    {
        // Only sends the request; the left side is redrawn only when OnWarehouseEvent fires.
        GameCenter.inventoryMng.C2S_ArrangeWarehouse();
    }

    /// <summary>
    /// 左侧扩容按钮的事件
    /// </summary>
    /// <param name="obj"></param>
    void OnClickLeftExpand(GameObject obj)
    {
        GameCenter.inventoryMng.C2S_ExpandWarehouse();
    }
#endregion

    /// <summary>
    /// 刷新右侧信息
    /// </summary>
    void RefRight()
    {
        if (itemUIContainer != null)
        {
            // Capacity is bag level times slots per expansion plus the initial slots. For example,
            // level 2 with 5 per level and 30 initial gives 40 slots.
            itemUIContainer.MaxGridCount = GameCenter.inventoryMng.Baglv * GameCenter.inventoryMng.AddBagNum + GameCenter.inventoryMng.InitBagNum;
            itemUIContainer.RefreshItems(GameCenter.inventoryMng.BackPackDictionary);
        }
    }
    /// <summary>
    /// 刷新左侧的信息
    /// </summary>
    void RefLeft()
    {
        if (warehouseContainer != null)
        {
            // Warehouse capacity has no initial term and reuses the bag's AddBagNum. For example,
            // level 3 with 5 per level gives 15 slots, and level 0 gives none.
            warehouseContainer.MaxGridCount = GameCenter.inventoryMng.Warehouselv * GameCenter.inventoryMng.AddBagNum;
            warehouseContainer.RefreshItems(GameCenter.inventoryMng.WarehouseDictionary);
        }

        // Scrolling is enabled only from warehouse level 5 upward; at lower levels the view stays
        // fixed.
        if (GameCenter.inventoryMng.Warehouselv >= 5)
        {
            if (scrollview != null)
                scrollview.enabled = true;
        }
        else
        {
            if (scrollview != null)
                scrollview.enabled = false;
        }
    }
}
