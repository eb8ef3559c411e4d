/*
 * Runs an auction-house panel with three parts: a left column of category headers built from the
 * market config table, a paged goods grid filled from the market manager's listing cache, and
 * dialogs for listing a backpack item and for buying a listing. A click on a subcategory reaches
 * ClickChoseAution, which derives the sort id, restarts paging and sends a listing request. The
 * manager's OnAutionShopUpdate then runs RRefresh to rebuild the grid, and dragging to the end
 * asks for the next page. Sort order, quality, sort id and page are shared by every request, so
 * each control that changes a filter resets curPage to 0.
 */
using UnityEngine;
using System.Collections.Generic;

    public class AuctionSubWnd : SubWnd
    {
        #region 属性
        /// <summary>
        /// 当前拍卖会的类型对应的数据
        /// </summary>
        MarketRef refData;

        /// <summary>
        /// Category headers keyed by MarketRef.id; LRefresh updates the header already held for an
        /// id instead of creating a second one.
        /// </summary>
        Dictionary<int, AutionTypeClass> classDic = new Dictionary<int, AutionTypeClass>();

        /// <summary>
        /// Stays true until LRefresh has auto-opened category 1 once, so later refreshes do not
        /// reopen it.
        /// </summary>
        bool isFirst = true;
        /// <summary>
        /// 拍卖会X-Y对应的Id(100)
        /// </summary>
        private int bigPageSort = 1;

        /// <summary>
        /// 拍卖会X-Y对应的Id（2或者3）
        /// </summary>
        private int littlePage = 1;

        /// <summary>
        /// 这个是服务器要的当前品质
        /// </summary>
        private int quality = 0;

        /// <summary>
        /// OnClickQuality matches qualityLab.text against these strings exactly, color tag
        /// included; a label text that equals none of them leaves quality unchanged.
        /// </summary>
        private string none = "[F0E0C8FF]不 限";
        private string white = "白 色";
        private string green = "[8EDC55FF]绿 色";
        private string blue = "[49D6E3FF]蓝 色";
        private string violet = "[E049E3FF]紫 色";
        private string orange = "[F8A629FF]橙 色";
        private string red = "[DC5839FF]红色";
        private string powder = "[FF3BE1FF]粉色";

        /// <summary>
        /// Sent with every listing request; RRefresh also uses it to pick the comparer that orders
        /// the local list.
        /// </summary>
        private Seqencing seqencing = Seqencing.Ascending;
        /// <summary>
        /// 当前类型（服务器也要）
        /// </summary>
        private int sort = 101;
        /// <summary>
        /// 当前页数（服务器也要）
        /// </summary>
        private int curPage = 0;

        //商品Prefab
        public GoodsItem goodsItemPrefab;
        //记录当前商品列表
        Dictionary<int, GoodsItem> goodsItems = new Dictionary<int, GoodsItem>();
        //记录当前商品的数据
        protected List<MarketData> marketList = new List<MarketData>();

        /// <summary>
        /// 左侧的类型布局物体
        /// </summary>
        public UITable table;

        /// <summary>
        /// Its drag-finished hook loads the next page, and RRefresh resets its position after each
        /// rebuild.
        /// </summary>
        public UIScrollView scrollView;
        /// <summary>
        /// 商品的显示布局对象
        /// </summary>
        public UIGrid grid;

        /// <summary>
        /// 当前品质
        /// </summary>
        public UILabel qualityLab;

        /// <summary>
        /// 物品的递增按键
        /// </summary>
        public GameObject ascendingBtn;
        /// <summary>
        /// 物品的递减
        /// </summary>
        public GameObject descendingBtn;

        /// <summary>
        /// 上架按钮
        /// </summary>
        public GameObject shelvesBtn;
        /// <summary>
        /// 可上架的物品列表
        /// </summary>
        public GameObject shelvesObj;

        /// <summary>
        /// 是否有可上架的物品
        /// </summary>
        public GameObject noItemsObj;

        /// <summary>
        /// 关闭可上架窗口
        /// </summary>
        public GameObject closeShelves;
        /// <summary>
        /// 可上架的物品放置的地方
        /// </summary>
        public UIGrid shelvesGrid;
        /// <summary>
        /// 上架上限
        /// </summary>
        public UILabel limitNum;

        /// <summary>
        /// Candidates for listing, gathered again each time the shelves panel opens; Update reads
        /// it by index.
        /// </summary>
        private List<EquipmentInfo> equipmentInfoList = new List<EquipmentInfo>();

        //记录当前可上架物品的ItemUI的数据
        private Dictionary<int, ItemUI> itemsItemUI = new Dictionary<int, ItemUI>();

        /// <summary>
        /// One-based cursor for the staggered spawn in Update: entry curNum - 1 is the next one
        /// shown.
        /// </summary>
        protected int curNum = 1;

        //上架框
        /// <summary>
        /// 上架框物体
        /// </summary>
        public GameObject selectAutionItem;
        /// <summary>
        /// 关闭上架框
        /// </summary>
        public GameObject closeSelect;

        /// <summary>
        /// 当前选择的上架物品UI
        /// </summary>
        public ItemUI curSelectItemUI;

        /// <summary>
        /// 当前选择的上架物品名字
        /// </summary>
        public UILabel curItemName;

        /// <summary>
        /// 当前选择的上架物品数量
        /// </summary>
        public UIInput curItemNum;

        /// <summary>
        /// 当前选择的上架物品单价
        /// </summary>
        public UIInput curItemPrice;

        /// <summary>
        /// 当前选择的上架物品总价
        /// </summary>
        public UILabel curItemTotal;

        /// <summary>
        /// 确定上架按钮
        /// </summary>
        public GameObject sureShelvesBtn;

        /// <summary>
        /// 初始数量
        /// </summary>
        private int curInitialItemNum;
        /// <summary>
        /// 初始单价
        /// </summary>
        private int curInitialItemPrice;

        /// <summary>
        /// 当前可以上架的物品的对应的装备数据
        /// </summary>
        private EquipmentInfo sellEqInfo;

        //购买框

        public GameObject buyObj;

        public GameObject closeBuy;

        public ItemUI curBuyItemUI;

        public UILabel curBuyItemName;

        /// <summary>
        /// Editable purchase count; SetBuyNum clamps it to the listing's ItemNum, and ClickBuy
        /// reads it for both the diamond check and the request.
        /// </summary>
        public UIInput curBuyItemNum;

        public UILabel curBuyItemPrice;

        public UILabel curBuyItemTotal;

        public GameObject sureBuyBtn;

        /// <summary>
        /// While isStart is set, Update shows one candidate each time more than delayTime seconds
        /// have passed since startTime.
        /// </summary>
        private bool isStart = false;
        private float startTime;
        public float delayTime;

        /// <summary>
        /// 拍卖行更新
        /// </summary>
        private static MessageST.MessDel aub;

        /// <summary>
        /// 拍卖行刷新单件
        /// </summary>
        private static MessageST.MessDel auc;

        /// <summary>
        /// 有其他玩家出物品在拍卖行消息
        /// </summary>
        private static MessageST.MessDel aud;

        #endregion

        #region Mono

        /// <summary>
        /// Hooks each dialog button that is assigned; a missing reference only skips its hook. The
        /// ascending button, which is visible in ascending mode, switches to descending when
        /// clicked, and the descending button switches back, so the visible button always toggles
        /// to the other order.
        /// </summary>
        void Awake()
        {
            #region 添加
            if (ascendingBtn != null)
            {
                UIEventListener.Get(ascendingBtn).onClick = OnClickDescending;
            }

            if (descendingBtn != null)
            {
                UIEventListener.Get(descendingBtn).onClick = OnClickAscending;
            }

            if (shelvesBtn != null)
            {
                UIEventListener.Get(shelvesBtn).onClick = OnClickCanAutionItem;
            }
            if (closeShelves != null)
            {
                UIEventListener.Get(closeShelves).onClick = CloseShelves;
            }
            if (sureShelvesBtn != null)
            {
                UIEventListener.Get(sureShelvesBtn).onClick = SureShelces;
            }

            if (closeSelect != null)
            {
                UIEventListener.Get(closeSelect).onClick = CloseSelect;
            }
            if (sureBuyBtn != null)
            {
                UIEventListener.Get(sureBuyBtn).onClick = ClickBuy;
            }
            if (closeBuy != null)
            {
                UIEventListener.Get(closeBuy).onClick = CloseBuy;
            }
            #endregion
        }

        /// <summary>
        /// Resets the filters to any quality in ascending order, shows the button that matches, and
        /// builds the category column, whose first-time auto-open sends the first listing request.
        /// </summary>
        void Start()
        {
            //品质为不限制
            quality = 0;
            //方式为递增
            seqencing = Seqencing.Ascending;

            if (ascendingBtn != null)
            {
                ascendingBtn.SetActive(true);
            }
            if (descendingBtn != null)
            {
                descendingBtn.SetActive(false);
            } 
            
            LRefresh();
        }

        /// <summary>
        /// Requests the player's own listings each time the panel opens, and stops any candidate
        /// spawn left running from an earlier opening.
        /// </summary>
        protected override void OnOpen()
        {
            base.OnOpen();
            isStart = false;
            GameCenter.marketMng.C2S_ReqMyGoods();
        }

        protected override void OnClose()
        {
            base.OnClose();
        }

        /// <summary>
        /// Binds the manager events while the window is bound. ReadyChoseShelves is removed before
        /// it is added, so repeated binds leave a single subscription.
        /// </summary>
        protected override void HandEvent(bool _bind)
        {
            base.HandEvent(_bind);

            if (_bind)
            {
                GameCenter.marketMng.OnAutionShopUpdate += RRefresh;
                GameCenter.marketMng.OnSelectMarketEvent -= ReadyChoseShelves;
                GameCenter.marketMng.OnSelectMarketEvent += ReadyChoseShelves;
            }
            else
            {
                GameCenter.marketMng.OnAutionShopUpdate -= RRefresh;
                GameCenter.marketMng.OnSelectMarketEvent -= ReadyChoseShelves;
            }
        }

        //开启事件连接
        private void OnEnable()
        {
            // The list is scrolled back to its top only when at least six listings are already held;
            // the drag-to-load hook is attached whatever the count, as the listing arrives after this.
            if (GameCenter.marketMng.AutionShopDic.Count >= 6)
            {
                if (scrollView != null)
                {
                    scrollView.ResetPosition();
                }
            }
            if (scrollView != null)
            {
                scrollView.onDragFinished -= OnDragFinished;
                scrollView.onDragFinished += OnDragFinished;
            }
        }
        /// <summary>
        /// scrollView回弹
        /// </summary>
        private void OnDragFinished()
        {
            // A y component of at most 1 is taken to mean the list has been dragged to its end,
            // which triggers the next-page request.
            Vector3 constraint = scrollView.panel.CalculateConstrainOffset(scrollView.bounds.min,scrollView.bounds.min);

            if (constraint.y <= 1.0f)
            {
                ++curPage;
                // Category 1 always sends the same fixed query and ignores the current sort id,
                // quality and page.
                if (refData.id == 1)
                {
                    GameCenter.marketMng.C2S_ReqAutionItem(1, 0, 1, (int)seqencing);
                }
                else
                {
                    GameCenter.marketMng.C2S_ReqAutionItem(sort, quality, curPage, (int)seqencing);
                }
            }
        }

        /// <summary>
        /// Returns pooled candidate widgets to the spawner. Indexing from 0 to Count - 1 reaches
        /// every widget because Update adds keys one after another starting at 0.
        /// </summary>
        void OnDestroy()
        {
            for (int i = 0; i < itemsItemUI.Count; i++)
            {
                if (itemsItemUI[i] != null)
                {
                    GameCenter.spawner.DespawnItemUI(itemsItemUI[i]);
                }
            }
        }


        #region 排序按钮

        /// <summary>
        /// 降序
        /// </summary>
        /// <param name="obj"></param>
        private void OnClickDescending(GameObject obj)
        {
            seqencing = Seqencing.Descending;

            if (ascendingBtn != null)
            {
                ascendingBtn.SetActive(false);
            }
            if (descendingBtn != null)
            {
                descendingBtn.SetActive(true);
            }
            // A new order restarts paging. Category 1 sends nothing here, so its grid keeps its
            // current order until the category is chosen again.
            curPage = 0;

            if (refData.id == 1)
            {
            }
            else
            {
                GameCenter.marketMng.C2S_ReqAutionItem(sort, quality, curPage, (int)seqencing);
                // Hides the current goods while the reply is pending; the widgets are kept so
                // RRefresh can reuse them by index.
                for (int i = 0; i < goodsItems.Count; i++)
                {
                    goodsItems[i].gameObject.SetActive(false);
                }
                // Empties the manager's listing cache after the request is sent, so entries
                // gathered under the old order are dropped before the new first page arrives.
                GameCenter.marketMng.autionShopDic.Clear();
            }  
        }

        /// <summary>
        /// 升序
        /// </summary>
        /// <param name="obj"></param>
        private void OnClickAscending(GameObject obj)
        {
            seqencing = Seqencing.Ascending;

            if (ascendingBtn != null)
            {
                ascendingBtn.SetActive(true);
            }
            if (descendingBtn != null)
            {
                descendingBtn.SetActive(false);
            }
            // Mirrors OnClickDescending with the ascending order: paging restarts, and outside
            // category 1 the goods are hidden and the cache is emptied.
            curPage = 0;

            if (refData.id == 1)
            {
            }
            else
            {
                GameCenter.marketMng.C2S_ReqAutionItem(sort, quality, curPage, (int)seqencing);
                for (int i = 0; i < goodsItems.Count; i++)
                {
                    goodsItems[i].gameObject.SetActive(false);
                }
                GameCenter.marketMng.autionShopDic.Clear();
            }

            
        }

        /// <summary>
        /// 品质排序
        /// </summary>
        public void OnClickQuality()
        {
           // Maps the label text back to a quality by exact string match. For example, if the
           // label holds the blue text, quality becomes ItemQuality.Blue.
           if (none == qualityLab.text)
            {
                quality = (int)ItemQuality.Any;
            }
           else if (white == qualityLab.text)
            {
                quality = (int)ItemQuality.White;
            }
           else if (green == qualityLab.text)
            {
                quality = (int)ItemQuality.Green;
            }
            else if (blue == qualityLab.text)
            {
                quality = (int)ItemQuality.Blue;
            }
            else if (violet == qualityLab.text)
            {
                quality = (int)ItemQuality.Purple;
            }
            else if (orange == qualityLab.text)
            {
                quality = (int)ItemQuality.Orange;
            }
            else if (red == qualityLab.text)
            {
                quality = (int)ItemQuality.Red;
            }
            else if (powder == qualityLab.text)
            {
                quality = (int)ItemQuality.Pink;
            }

            // Like the sort buttons, a quality change restarts at the first page, whose request
            // empties the listing cache.
            curPage = 0;

            // Category 1 ignores quality, so nothing is requested for it.
            if (refData.id == 1)
            {
            }
            else
            {
                GameCenter.marketMng.C2S_ReqAutionItem(sort, quality, curPage, (int)seqencing);
                for (int i = 0; i < goodsItems.Count; i++)
                {
                    goodsItems[i].gameObject.SetActive(false);
                }
            }

            
        }
        #endregion


        #region 上架

        /// <summary>
        /// Opens the shelves panel and restarts the staggered spawn. It hides the widgets from
        /// earlier openings and gathers backpack entries that are unbound, flagged Market and whose
        /// Postion lies outside 10000–10010 inclusive. It then sets curNum to 1 so that Update
        /// refills the grid from the first entry.
        /// </summary>
        private void OnClickCanAutionItem(GameObject obj)
        {
            equipmentInfoList.Clear();
            for (int i = 0; i < itemsItemUI.Count; i++)
            {
                itemsItemUI[i].gameObject.SetActive(false);
            }

            foreach (int i in GameCenter.inventoryMng.BackPackDictionary.Keys)
            {
                if (GameCenter.inventoryMng.BackPackDictionary[i].Postion < 10000 || GameCenter.inventoryMng.BackPackDictionary[i].Postion > 10010)
                {
                    if (!GameCenter.inventoryMng.BackPackDictionary[i].IsBind && GameCenter.inventoryMng.BackPackDictionary[i].Market)
                    {
                        equipmentInfoList.Add(GameCenter.inventoryMng.BackPackDictionary[i]);
                    }
                }
            }



            if (shelvesObj != null)
            {
                shelvesObj.SetActive(true);
            }


            // noItemsObj shows only when no entry qualified.
            if (equipmentInfoList.Count > 0)
            {
                if (noItemsObj != null)
                {
                    noItemsObj.SetActive(false);
                }
            }
            else
            {
                if (noItemsObj != null)
                {
                    noItemsObj.SetActive(true);
                }
            }


            isStart = true;
            curNum = 1;
            if (limitNum != null)
            {
                // Shows listings in use against the limit; for example, 3 listed with 10 allowed
                // reads "3/10".
                limitNum.text = GameCenter.marketMng.MyGoodsDic.Count + "/" + GameCenter.marketMng.CanShelvesNum;
            }
        }

        /// <summary>
        /// Fills the shelves grid one candidate per delayTime seconds. Widgets are keyed by list
        /// index and reused on later openings, and each one's toggle is cleared so no earlier
        /// selection survives. Trace with 3 candidates: curNum 1, 2 and 3 show entries 0, 1 and 2,
        /// then curNum becomes 4, which exceeds 3, and isStart turns off. With no candidates the
        /// first step finds nothing, curNum becomes 2, which exceeds 0, and the spawn stops.
        /// </summary>
        void Update()
        {
            if (isStart)
            {
                if ((Time.time - startTime) > delayTime)
                {
                    startTime = Time.time;
                    EquipmentInfo info = null;
                    // Both checks fail on an empty list, which leaves info null.
                    if (0 < equipmentInfoList.Count && curNum - 1 < equipmentInfoList.Count)
                    {
                        info = equipmentInfoList[curNum - 1];
                    }

                    if (info != null)
                    {
                        if (!itemsItemUI.ContainsKey(curNum - 1))
                        {
                            // The widget is spawned under the grid, then re-parented and reset to
                            // the origin, so its place comes from the grid's Reposition.
                            ItemUI item = GameCenter.spawner.SpawnItemUI(shelvesGrid.transform, Vector3.zero, Vector3.one, true);
                            item.transform.parent = shelvesGrid.transform;
                            item.transform.localPosition = Vector3.zero;
                            item.transform.localScale = new Vector3(1, 1, 1);
                            item.isMarket = true;
                            item.FillInfo(equipmentInfoList[curNum - 1]);
                            item.ShowTooltip = true;
                            item.gameObject.SetActive(true);
                            itemsItemUI.Add(curNum - 1, item);
                        }
                        else
                        {
                            itemsItemUI[curNum - 1].isMarket = true;
                            itemsItemUI[curNum - 1].FillInfo(equipmentInfoList[curNum - 1]);
                            itemsItemUI[curNum - 1].ShowTooltip = true;
                            itemsItemUI[curNum - 1].gameObject.SetActive(true);
                        }
                        itemsItemUI[curNum - 1].GetComponent<UIToggle>().value = false;
                    }

                    if (shelvesGrid != null)
                    {
                        shelvesGrid.Reposition();
                    }

                    ++curNum;
                    if (curNum > equipmentInfoList.Count)
                    {
                        isStart = false;
                    }
                }
            }
        }


        private void CloseShelves(GameObject obj)
        {
            if (shelvesObj != null)
            {
                shelvesObj.SetActive(false);
            }
        }

        /// <summary>
        /// Handles the manager's select event. It stores the chosen item in sellEqInfo, swaps the
        /// shelves panel for the listing dialog, and fills the dialog with the full stack and the
        /// item's MarketPrice. Both defaults are kept to refill emptied fields; for example, a
        /// stack of 3 at 50 shows a total of 150.
        /// </summary>
        private void ReadyChoseShelves(EquipmentInfo info)
        {
            if (info != null)
            {
                sellEqInfo = info;
                if (shelvesObj != null)
                {
                    shelvesObj.SetActive(false);
                }
                if (selectAutionItem != null)
                {
                    selectAutionItem.SetActive(true);
                }
                if (curSelectItemUI != null)
                {
                    curSelectItemUI.FillInfo(info);
                    curSelectItemUI.ShowTooltip = false;
                }
                if (curItemName != null)
                {
                    curItemName.text = info.ItemName;
                }
                curInitialItemNum = (int)info.StackCurCount;
                curInitialItemPrice = info.MarketPrice;
                if (curItemNum != null)
                {
                    curItemNum.value = info.StackCurCount.ToString();
                }
                if (curItemPrice != null)
                {
                    curItemPrice.value = info.MarketPrice.ToString();
                }
                if (curItemTotal != null)
                {
                    curItemTotal.text = (info.MarketPrice * info.StackCurCount).ToString();
                }
            }
        }

        /// <summary>
        /// Recomputes the total after the count field changes. An emptied price is refilled with
        /// the default first. An empty or non-positive count leaves the total as it was; otherwise,
        /// for example, price 50 and count 4 give 200.
        /// </summary>
        public void SetSellNum()
        {
            if (sellEqInfo != null)
            {
                if (curItemPrice.value == string.Empty)
                {
                    curItemPrice.value = curInitialItemPrice.ToString();
                }

                if (curItemNum.value == string.Empty)
                {
                    return;
                }
                if (int.Parse(curItemNum.value) <= 0)
                {
                    return;
                }


                if (curItemTotal != null)
                {
                    curItemTotal.text = (int.Parse(curItemPrice.value) * int.Parse(curItemNum.value)).ToString();
                }

            }
        }

        /// <summary>
        /// Counterpart of SetSellNum for the price field: an emptied count is refilled with the
        /// full stack, and an empty or non-positive price leaves the total unchanged.
        /// </summary>
        public void SetSellPrice()
        {
            if(sellEqInfo != null)
            {
                if (curItemNum.value == string.Empty)
                {
                    curItemNum.value = curInitialItemNum.ToString();
                }

                if (curItemPrice.value == string.Empty)
                {
                    return;
                }

                if (int.Parse(curItemPrice.value) <= 0)
                {
                    return;
                }


                if (curItemTotal != null)
                {
                    curItemTotal.text = (int.Parse(curItemPrice.value) * int.Parse(curItemNum.value)).ToString();
                }

            }
        }


        /// <summary>
        /// Validates and sends a listing after emptied fields fall back to their defaults. The
        /// checks run in order: a free slot (listed count below CanShelvesNum), a count no larger
        /// than the stack, a count above zero, and a price not below the item's MarketPrice. The
        /// first failing check shows its client message and nothing is sent. The dialog closes only
        /// after a request goes out.
        /// </summary>
        private void SureShelces(GameObject obj)
        {

            if(sellEqInfo != null)
            {
                if (curItemNum.value == string.Empty)
                {
                    curItemNum.value = curInitialItemNum.ToString();
                }
                if (curItemPrice.value == string.Empty)
                {
                    curItemPrice.value = curInitialItemPrice.ToString();
                }
                if (GameCenter.marketMng.MyGoodsDic.Count < GameCenter.marketMng.CanShelvesNum)
                {
                    if (sellEqInfo.StackCurCount >= int.Parse(curItemNum.value))
                    {
                        if (int.Parse(curItemNum.value) > 0)
                        {
                            //当前价格不低于基础售价
                            if (sellEqInfo.MarketPrice <= int.Parse(curItemPrice.value))
                            {
                                GameCenter.marketMng.C2S_ReqShelves(sellEqInfo.InstanceID, int.Parse(curItemNum.value), int.Parse(curItemPrice.value));
                                if (selectAutionItem != null)
                                {
                                    selectAutionItem.SetActive(false);
                                }
                            }
                            else
                            {
                                GameCenter.messageMng.AddClientMsg(1022, delegate (object[] obj1)
                                {
                                    return;
                                });
                            }
                        }
                        else
                        {
                            GameCenter.messageMng.AddClientMsg(1045);
                        }

                    }
                    else
                    {
                        GameCenter.messageMng.AddClientMsg(1021, delegate (object[] obj1)
                        {
                            return;
                        });
                    }



                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(519, delegate (object[] obj1)
                    {
                        return;
                    });
                }
            }

        }

        private void CloseSelect(GameObject obj)
        {
            if (selectAutionItem != null)
            {
                selectAutionItem.SetActive(false);
            }
        }

        #endregion

        #region 购买

        /// <summary>
        /// The listing open in the buy dialog; ClickChoseBuy sets it, and SetBuyNum and ClickBuy
        /// read it.
        /// </summary>
        private MarketData marketBuyData = null;
        //购买操作
        public void SetBuyNum()
        {
            // Keeps the purchase count within the listing's stock. A count above ItemNum is reset
            // to ItemNum and the total follows; for example, 5 in stock with 8 typed gives 5 and a
            // total of 5 × price. An empty field leaves everything unchanged.
            if(marketBuyData != null)
            {
                if (curBuyItemNum.value == string.Empty)
                {
                    return;
                }
                if(marketBuyData.ItemNum >= int.Parse(curBuyItemNum.value))
                {
                    if (curBuyItemPrice != null)
                    {
                        curBuyItemPrice.text = marketBuyData.ItemPrice.ToString();
                    }
                    if (curBuyItemTotal != null)
                    {
                        curBuyItemTotal.text = (marketBuyData.ItemPrice * int.Parse(curBuyItemNum.value)).ToString();
                    }
                }
                else
                {
                    if (curBuyItemNum != null)
                    {
                        curBuyItemNum.value = marketBuyData.ItemNum.ToString();
                    }
                    if (curBuyItemPrice != null)
                    {
                        curBuyItemPrice.text = marketBuyData.ItemPrice.ToString();
                    }
                    if (curBuyItemTotal != null)
                    {
                        curBuyItemTotal.text = (marketBuyData.ItemPrice * marketBuyData.ItemNum).ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Buys the typed count only if DiamondCount covers price × count; for example, 20 × 3
        /// needs at least 60. On success the dialog closes. Otherwise message 1011 shows the
        /// diamond item's configured name, and the dialog stays open.
        /// </summary>
        private void ClickBuy(GameObject obj)
        {
            if (marketBuyData != null)
            {
                if (curBuyItemNum.value == string.Empty)
                {
                    return;
                }
                if (GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount >= (marketBuyData.ItemPrice * int.Parse(curBuyItemNum.value)))
                {
                    GameCenter.marketMng.C2S_ReqBuyGoods(marketBuyData.ShopId, int.Parse(curBuyItemNum.value));

                    if (buyObj != null)
                    {
                        buyObj.SetActive(false);
                    }
                }
                else
                {
                    EquipmentRef equipmentRef = ConfigMng.Instance.GetEquipmentRef((int)ItemTypeId.Diamond);
                    if (equipmentRef != null)
                    {
                        GameCenter.messageMng.AddClientMsg(1011, new string[] { equipmentRef.name });
                    }
                }
            }
        }

        private void CloseBuy(GameObject obj)
        {
            if (buyObj != null)
            {
                buyObj.SetActive(false);
            }
        }

        #endregion

        #endregion

        #region Method

        /// <summary>
        /// Creates or updates one header per market config entry, placed by id - 1 in the column.
        /// On the first run that has any header, it sends a click to header 1. That header's
        /// ClickShow opens it and clicks its first subtype, so ClickChoseAution sends the initial
        /// request. The sub-grids and the table are then repositioned.
        /// </summary>
        private void LRefresh()
        {
            FDictionary refDataTable = ConfigMng.Instance.GetMarketRefTable();

            foreach (int index0 in refDataTable.Keys)
            {
                MarketRef marketRef = refDataTable[index0] as MarketRef;

                if (!classDic.ContainsKey(marketRef.id))
                {
                    AutionTypeClass item = AutionTypeClass.CreateAutionTypeClass(table.transform, marketRef.id - 1);
                    item.SetData(marketRef, ClickChoseAution);
                    classDic.Add(marketRef.id, item);
                }
                else
                {
                    classDic[marketRef.id].SetData(marketRef, ClickChoseAution);
                }
            }

            if (classDic.Count > 0 && isFirst)
            {
                isFirst = false;
                if (classDic.ContainsKey(1))
                {
                    classDic[1].SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                }

                foreach (int index0 in classDic.Keys)
                {
                    classDic[index0].grid.Reposition();
                }
            }

            if (table != null)
            {
                table.Reposition();
            }
        }


        /// <summary>
        /// 选择交易会
        /// </summary>
        private void ClickChoseAution(MarketRef _refData,int littePageId)
        {
            // Callback from a subtype button. The sort id is tabmessage × 100 plus the subtype id;
            // for example, tabmessage 1 and subtype 1 give 101, the field's default. Paging
            // restarts, and category 1 sends its fixed query with page 0 instead. Current goods
            // stay hidden until the reply runs RRefresh.
            if (_refData != null)
            {
                refData = _refData;
                bigPageSort = refData.tabmessage * 100;
                littlePage = littePageId;
                sort = bigPageSort + littlePage;
                curPage = 0;

                if (refData.id == 1)
                {
                    GameCenter.marketMng.C2S_ReqAutionItem(1, 0, 0, (int)seqencing);
                }
                else
                {
                    GameCenter.marketMng.C2S_ReqAutionItem(sort, quality, curPage, (int)seqencing);
                }
                for (int i = 0; i < goodsItems.Count; i++)
                {
                    goodsItems[i].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Rebuilds the goods grid from the manager's whole listing cache. It copies the cache,
        /// sorts the copy by the current order, hides every widget, then fills widget i with entry
        /// i. New widgets are created only when the list is longer than any before, and any extra
        /// widgets stay hidden. The scroll view is reset after the layout.
        /// </summary>
        private void RRefresh()
        {
            FDictionary marketDataDic = GameCenter.marketMng.AutionShopDic;
            marketList.Clear();

            foreach (int index in marketDataDic.Keys)
            {
                marketList.Add(marketDataDic[index] as MarketData);
            }

            switch (seqencing)
            {
                case Seqencing.Ascending:
                    marketList.Sort(AutionAscendingCompare.Instance);
                    break;
                case Seqencing.Descending:
                    marketList.Sort(AutionDescendingCompare.Instance);
                    break;
            }

            for (int i = 0; i < goodsItems.Count; i++)
            {
                goodsItems[i].gameObject.SetActive(false);
            }

            for (int i = 0; i < marketList.Count; i++)
            {
                if (!goodsItems.ContainsKey(i))
                {
                    GoodsItem item = CreateNew(grid.transform);
                    item.SetAutionData(marketList[i], ClickChoseBuy);
                    goodsItems.Add(i, item);
                }
                else
                {
                    goodsItems[i].SetAutionData(marketList[i], ClickChoseBuy);
                }
                goodsItems[i].gameObject.SetActive(true);
            }

            if (grid != null)
            {
                grid.Reposition();
            }

            if (scrollView != null)
            {
                scrollView.ResetPosition();
            }
        }


        /// <summary>
        /// 操作买一个商品
        /// </summary>
        private void ClickChoseBuy(MarketData info)
        {
            // Opens the buy dialog with the whole stock preselected; for example, 4 at 25 shows a
            // total of 100. The icon and name are filled only when the listing carries item data.
            if(info != null)
            {
                marketBuyData = info;
                if (curBuyItemUI != null && info.EqInfo != null)
                {
                    curBuyItemUI.FillInfo(info.EqInfo);
                }
                if (curBuyItemName != null && info.EqInfo != null)
                {
                    curBuyItemName.text = info.EqInfo.ItemName;
                }
                if (curBuyItemNum != null)
                {
                    curBuyItemNum.value = info.ItemNum.ToString();
                }
                if (curBuyItemPrice != null)
                {
                    curBuyItemPrice.text = info.ItemPrice.ToString();
                }
                if (curBuyItemTotal != null)
                {
                    curBuyItemTotal.text = (info.ItemPrice * info.ItemNum).ToString();
                }
                if (buyObj != null)
                {
                    buyObj.SetActive(true);
                }
            }
        }
        /// <summary>
        /// 创建一个商品的GUI
        /// </summary>
        /// <param name="_parent">商品将要放置的位置</param>
        /// <returns>返回一个GoodsItem实例</returns>
        public GoodsItem CreateNew(Transform _parent)
        {
            // The new widget is placed at the origin under the parent, and the grid's Reposition
            // sets its final place.
            GoodsItem item = UnityEngine.Object.Instantiate(goodsItemPrefab);
            item.transform.parent = _parent;
            item.transform.localPosition = Vector3.zero;
            item.transform.localScale = Vector3.one;
            item.gameObject.SetActive(true);
            return item;
        }

        #endregion
    }
