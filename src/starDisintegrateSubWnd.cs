/*
 * Runs a window for breaking star-core items into pieces. It lists starsoul-slot bag items whose
 * Postion exceeds 10018 as pooled grid rows kept in a dictionary keyed by row index. Quality
 * toggles filter the rows, tapping marks them, and a label shows how many pieces the marked rows
 * would yield. DisIntegrateItemsList holds the marked rows and is shared by the filter, tap,
 * piece-count and breakdown paths. Breaking down shows a client message whose first callback plays
 * each row's animation, clears the filters, sends the instance IDs after one second and plays a
 * window effect; the delete-result event then rebuilds the grid.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text;
using st.net.NetBase;
using UnityEngine;
using st.net;

public class starDisintegrateSubWnd : SubWnd
{
    /// <summary>
    /// Compared with StarSoulListRef.quality through an integer cast, so WHITE through RED stand
    /// for 1 to 6; All (0) means no quality filter.
    /// </summary>
    public enum StarCraftQualityType
    {
        All = 0,
        WHITE,
        GREEN,
        BLUE,
        PURPLE,
        ORANGE,
        RED
    }

    public UISprite starCraftShowItemIcon;                             //当前鼠标选中物品的图片
    public UISprite starCraftPieceIcon;                                //"碎裂"图标
    public UIGrid starCraftUIGrid;                                     //每一样星核物品属性设置
    public UIScrollView starCraftUIScrollView;                         //设置滚动条用来滑动物品(支持分页)
    public UILabel currentStarCraftPiecesLabel;                        //当前拥有的星核碎片
    public UILabel starCraftPiecesAfterBreak;                          //分解后得到的星核碎片
    public UILabel starCraftShowItemNameLabel;                         //当前鼠标选中物品的名称
    public UIButton starCraftDisIntergrateButton;                      //拆解按钮

    public UIToggle[] starCraftQualityToggles;                         //设置靠左的筛选条件子菜单

    public starCraftDisIntegrateItem disIntegrateItem;                 //这是做各项属性设置用到
    /// <summary>
    /// Rows currently marked for breakdown. Taps and quality filtering fill it; ResetChoose, the
    /// unfiltered view and the delete-result handler empty it.
    /// </summary>
    public List<starCraftDisIntegrateItem> DisIntegrateItemsList = new List<starCraftDisIntegrateItem>();

    //设置分解动画的UI Object，点击分解星核出现动画
    public GameObject DisIntegrateEffect;
    public GameObject NoStarCraftObj;
    public UILabel StarCraftPackCapacityLabel;

    //以下各项来做筛选条件，true代表要显示，否则就删除list
    bool QualityWhiteIsChoose = false;
    bool QualityGreenIsChoose = false;
    bool QualityBlueIsChoose = false;
    bool QualityPurpleIsChoose = false;
    bool QualityOrangeIsChoose = false;
    bool QualityRedIsChoose = false;

    //存储服务器传过来的星核
    Dictionary<int, starCraftDisIntegrateItem> starCraftDisIntegrateItemDic = new Dictionary<int, starCraftDisIntegrateItem>();

    /// <summary>
    /// Awake runs once per instance, so the handlers added with += are attached once to each toggle
    /// and to the button.
    /// </summary>
    void Awake()
    {
        ///< 星核属性子菜单的UI组件绑定
        if (starCraftQualityToggles != null)
        {
            for (int i = 0; i < starCraftQualityToggles.Length; i++)
            {
                UIEventListener.Get(starCraftQualityToggles[i].gameObject).onClick += OnStarCraftQualitySelected;
            }
        }

        ///< 拆解按钮的UI组件绑定
        if (starCraftDisIntergrateButton != null)
        {
            UIEventListener.Get(starCraftDisIntergrateButton.gameObject).onClick += OnDisIntegrateStarCraft;
        }
    }
    
    /// <summary>
    /// The grid is rebuilt before the filter pass because the filter reads the pooled rows the
    /// rebuild fills; the pieces info is updated last.
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        RefreshStarCraftUIGrid();
        RefreshJudege();
        UpdateStarCraftPiecesInfo();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// True ties a grid rebuild to the star-core delete result and ties the pieces info to the
    /// scene manager's get event; false detaches both, so calls must come in pairs.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.mainPlayerMng.starCraftMng.OnStarCraftDeleteResultEvent += OnUpdateStarCraftUIGrid;
            GameCenter.sceneMng.OnGetEvent += UpdateStarCraftPiecesInfo;
        }
        else
        {
            GameCenter.mainPlayerMng.starCraftMng.OnStarCraftDeleteResultEvent -= OnUpdateStarCraftUIGrid;
            GameCenter.sceneMng.OnGetEvent -= UpdateStarCraftPiecesInfo;
        }
    }

    //点击分类筛选星核后 刷新页面 
    void RefreshJudege()
    {
        // Both the all-on and all-off states go to the unfiltered view, which also clears the
        // selection; any mixed state runs one pass per quality. Example: with only GREEN on, green
        // rows are shown and marked, while the other five passes hide and unmark rows of their
        // qualities.
        if ((QualityWhiteIsChoose == true
            && QualityGreenIsChoose == true
            && QualityBlueIsChoose == true
            && QualityPurpleIsChoose == true
            && QualityOrangeIsChoose == true
            && QualityRedIsChoose == true) 
            || (QualityWhiteIsChoose == false
            && QualityGreenIsChoose == false
            && QualityBlueIsChoose == false
            && QualityPurpleIsChoose == false
            && QualityOrangeIsChoose == false
            && QualityRedIsChoose == false))
        {
            ShowStarCraftByType(StarCraftQualityType.All, true);
        }
        else
        {
            ShowStarCraftByType(StarCraftQualityType.WHITE, QualityWhiteIsChoose);
            ShowStarCraftByType(StarCraftQualityType.GREEN, QualityGreenIsChoose);
            ShowStarCraftByType(StarCraftQualityType.BLUE, QualityBlueIsChoose);
            ShowStarCraftByType(StarCraftQualityType.PURPLE, QualityPurpleIsChoose);
            ShowStarCraftByType(StarCraftQualityType.ORANGE, QualityOrangeIsChoose);
            ShowStarCraftByType(StarCraftQualityType.RED, QualityRedIsChoose);
        }
        starCraftUIScrollView.ResetPosition();
        if (NoStarCraftObj != null)
        {
            // The empty-state object is driven by the count of active grid children, so it
            // reflects the filter result and not the bag size.
            NoStarCraftObj.SetActive(GetGridActivedChild(starCraftUIGrid) == 0);
        }
    }

    /// <summary>
    /// 重置筛选条件
    /// </summary>

    void ResetChoose()
    {
        // Clears each flag and unchecks each toggle with Set(false), then empties the selection.
        // SendDisIntegrateDateDelay calls this before sending, so the window returns to the
        // unfiltered state.
        QualityWhiteIsChoose = false;
        QualityGreenIsChoose = false;
        QualityBlueIsChoose = false;
        QualityPurpleIsChoose = false;
        QualityOrangeIsChoose = false;
        QualityRedIsChoose = false;

        if (starCraftQualityToggles != null
            && starCraftQualityToggles.Length > 0)
        {
            for (int i = 0; i < starCraftQualityToggles.Length; i++)
            {
                starCraftQualityToggles[i].Set(false);
            }
        }
        DisIntegrateItemsList.RemoveAll((item) =>true);
    }

    /// <summary>
    /// The rebuild and the filter pass run first, and the selection is emptied last.
    /// </summary>
    void OnUpdateStarCraftUIGrid()
    {
        RefreshStarCraftUIGrid();
        RefreshJudege();
        DisIntegrateItemsList.Clear();
    }

    /// <summary>
    /// Counts only children whose own activeSelf is true; a null grid counts as 0.
    /// </summary>
    int GetGridActivedChild(UIGrid _grid)
    {
        if(_grid == null)
        {
            return 0;
        }
        int count = 0;
        for (int i = 0; i < _grid.transform.childCount; i++)
        {
            if (_grid.transform.GetChild(i).gameObject.activeSelf)
            {
                count++;
            }
        }
        return count;
    }

    void RefreshStarCraftUIGrid()
    {

        // Keeps only starsoul-slot items whose Postion is above 10018;
        // UpdateStarCraftPackCapacityInfo counts by the same rule.
        List<EquipmentInfo> starCraftList = GameCenter.mainPlayerMng.inventoryMng.GetItemListByEquiSlot(EquipSlot.starsoul);
        starCraftList = starCraftList.FindAll((item) =>
        {
            return item.Postion > 10018;
        });
        ReFillStarCraftUIGrid(starCraftList);
        starCraftUIScrollView.ResetPosition();
    }

    /// <summary>
    /// 通过筛选条件显示或隐藏星核属性
    /// </summary>
    /// <param name="_starCraftQuality">选择的星核类型</param>
    /// <param name="_isShow">是否显示</param>
    public void ShowStarCraftByType(StarCraftQualityType _starCraftQuality,bool _isShow)
    {
        // Shows every row that holds an item when _isShow is true, resets each row's selection
        // look and empties the selection. Indexing the dictionary with 0 to Count-1 works because
        // ReFillStarCraftUIGrid adds keys 0, 1, 2 and so on in order and never removes any.
        if (_starCraftQuality == StarCraftQualityType.All)
        {
            for (int i = 0; i < starCraftDisIntegrateItemDic.Count; i++)
            {
                starCraftDisIntegrateItemDic[i].gameObject.SetActive(starCraftDisIntegrateItemDic[i].InstanceID != -1 && _isShow);
                starCraftDisIntegrateItemDic[i].ResetSelectState();
            }
            DisIntegrateItemsList.Clear();
            SetStarCraftBreakPieceNumber();
            starCraftUIGrid.Reposition();
            StartCoroutine(RefreshUIGrid());
        }
        else
        {
            if (starCraftDisIntegrateItemDic != null)
            {
                for (int i = 0; i < starCraftDisIntegrateItemDic.Count; i++)
                {
                    // Quality comes from the StarSoulListRef found by the row's ItemID. A missing
                    // entry hides that row, empties the selection and ends the whole pass before
                    // the piece count and the reposition.
                    StarSoulListRef starCraftRefItem = ConfigMng.Instance.GetStarSoulListRef(starCraftDisIntegrateItemDic[i].ItemID);
                    if (starCraftRefItem == null)
                    {
                        Debug.LogError("StarSoulListRef 配置表有问题，找张三");
                        starCraftDisIntegrateItemDic[i].gameObject.SetActive(false);
                        DisIntegrateItemsList.Clear();
                        return;
                    }
                    if (starCraftRefItem.quality == (int)_starCraftQuality)
                    {
                        starCraftDisIntegrateItemDic[i].gameObject.SetActive(starCraftDisIntegrateItemDic[i].InstanceID != -1 && _isShow);
                        starCraftDisIntegrateItemDic[i].ResetSelectState();
                        // Showing a quality also selects its rows, adding each InstanceID at most
                        // once; hiding it removes every list entry with that InstanceID. Turning a
                        // filter on therefore marks all visible rows of that quality for
                        // breakdown.
                        if (_isShow && starCraftDisIntegrateItemDic[i].InstanceID != -1)
                        {
                            if(DisIntegrateItemsList.Find((item)=>item.InstanceID == starCraftDisIntegrateItemDic[i].InstanceID)==null)
                            {
                                DisIntegrateItemsList.Add(starCraftDisIntegrateItemDic[i]);
                            }
                            starCraftDisIntegrateItemDic[i].Select();
                        }
                        else
                        {
                            if (DisIntegrateItemsList.FindAll((item) => item.InstanceID == starCraftDisIntegrateItemDic[i].InstanceID).Count > 0)
                            {
                                List<starCraftDisIntegrateItem> removeList = DisIntegrateItemsList.FindAll((item) => item.InstanceID == starCraftDisIntegrateItemDic[i].InstanceID);
                                foreach (starCraftDisIntegrateItem removeItem in removeList)
                                {
                                    DisIntegrateItemsList.Remove(removeItem);
                                }
                                
                            }
                        }
                    }
                }
                SetStarCraftBreakPieceNumber();
            }
            else
            {
                Debug.LogError("starCraftDisIntegrateItemDic is null");
                return;
            }

            starCraftUIGrid.Reposition();
            StartCoroutine(RefreshUIGrid());
        }
    }

    IEnumerator RefreshUIGrid()
    {
        // Waits 0.3 seconds after Reposition, then enables the grid and resets the scroll position
        // again once the layout has had time to apply.
        yield return new WaitForSeconds(0.3f);
        starCraftUIGrid.enabled = true;
        starCraftUIScrollView.ResetPosition();
    }

    //将服务器传过来的数据最后填充到grid里面
    public void ReFillStarCraftUIGrid(List<EquipmentInfo> _starCraftList)
    {
        if (_starCraftList == null || starCraftUIGrid == null)
        {
            Debug.LogError("_starCraftList is null or starCraftUIGrid!");
            return;
        }

        // Rows are filled in StarCraftBagCompareAsc order, so row i holds the i-th item in that
        // order.
        _starCraftList.Sort(StarCraftBagCompareAsc.Instance);

        //首先将所有的starCraftDisIntegrateItemDic SetActive(false)，再按重新设置的重排
        for (int i = 0; i < starCraftDisIntegrateItemDic.Count; i++)
        {
            // Each pooled row is hidden and its InstanceID set to -1, which the other methods take
            // as an empty row; rows past the new list length keep that state.
            starCraftDisIntegrateItemDic[i].gameObject.SetActive(false);
            starCraftDisIntegrateItemDic[i].InstanceID = -1;
        }

        for (int i = 0; i < _starCraftList.Count; i++)
        {
            // The pool only grows. When index i has no row, one is cloned from disIntegrateItem
            // and added under the grid; otherwise the existing row is given the new data. Example:
            // 5 pooled rows and 3 items leave rows 3 and 4 hidden with InstanceID -1.
            if (starCraftDisIntegrateItemDic.ContainsKey(i) == false)
            {
                starCraftDisIntegrateItem starCraftItemTemp = Instantiate<starCraftDisIntegrateItem>(disIntegrateItem);
                UsualAPI.AddChild(starCraftUIGrid.gameObject, starCraftItemTemp.gameObject);
                starCraftItemTemp.gameObject.SetActive(true);
                starCraftItemTemp.SetData(_starCraftList[i], OnSelectedStarCraftItem);
                starCraftDisIntegrateItemDic.Add(i, starCraftItemTemp);
            }
            else
            {
                starCraftDisIntegrateItemDic[i].SetData(_starCraftList[i],OnSelectedStarCraftItem);
                starCraftDisIntegrateItemDic[i].gameObject.SetActive(true);
            }
        }
        // repositionNow makes the grid lay out its children again.
        starCraftUIGrid.repositionNow = true;
        starCraftUIGrid.enabled = true;
    }

    /// <summary>
    /// 通过quality类型，将所有服务器传过来的数据筛选出来，在筛选条件时调用
    /// </summary>
    /// <param name="_starCraftList">服务器传过来的Bag里的星核</param>
    /// <param name="_qualityType">quality类型</param>
    /// <returns>筛选后的结果</returns>
    List<EquipmentInfo> StarCraftItemFilter(List<EquipmentInfo> _starCraftList,StarCraftQualityType _qualityType)
    {
        // Returns the items whose StarSoulListRef quality equals the given type and skips items
        // with no config entry; null input returns null, not an empty list.
        List<EquipmentInfo> outList = new List<EquipmentInfo>();
        if (_starCraftList != null)
        {
            for (int i = 0; i < _starCraftList.Count; i++)
            {
                StarSoulListRef itemRef = ConfigMng.Instance.GetStarSoulListRef(_starCraftList[i].EID);
                if (itemRef != null 
                    && itemRef.quality == (int)_qualityType)
                {
                    outList.Add(_starCraftList[i]);
                }
            }
            return outList;
        }
        return null;
    }

    ///< 在这设置的，true为显示，否则不显示
    void OnStarCraftQualitySelected(GameObject _obj)
    {
        // A toggle object needs both a UIToggle and a starCraftQuality component. The toggle's
        // current value is copied into the matching flag; All changes no flag but still refreshes.
        UIToggle t = _obj.GetComponent<UIToggle>();
        starCraftQuality q = _obj.GetComponent<starCraftQuality>();
        if(t!=null&&q!=null)
        {
            switch(q.qualityType)
            {
                case StarCraftQualityType.WHITE:
                    QualityWhiteIsChoose = t.value;
                    break;
                case StarCraftQualityType.GREEN:
                    QualityGreenIsChoose = t.value;
                    break;
                case StarCraftQualityType.BLUE:
                    QualityBlueIsChoose = t.value;
                    break;
                case StarCraftQualityType.PURPLE:
                    QualityPurpleIsChoose = t.value;
                    break;
                case StarCraftQualityType.ORANGE:
                    QualityOrangeIsChoose = t.value;
                    break;
                case StarCraftQualityType.RED:
                    QualityRedIsChoose = t.value;
                    break;
            }
        }
        else
        {
            Debug.LogError("can't get toggle or qualityscript!");
            return;
        }
        RefreshJudege();
    }

    bool GetShowTypeByQualityType(StarCraftQualityType _qualityType)
    {
        // All and any type not listed here fall through to the red flag.
        if(_qualityType == StarCraftQualityType.WHITE)
        {
            return QualityWhiteIsChoose;
        }else if(_qualityType == StarCraftQualityType.GREEN)
        {
            return QualityGreenIsChoose;
        }else if (_qualityType == StarCraftQualityType.BLUE)
        {
            return QualityBlueIsChoose;
        }else if (_qualityType == StarCraftQualityType.PURPLE)
        {
            return QualityPurpleIsChoose;
        }else if (_qualityType == StarCraftQualityType.ORANGE)
        {
            return QualityOrangeIsChoose;
        }else if (_qualityType == StarCraftQualityType.RED)
        {
            return QualityRedIsChoose;
        }
        return QualityRedIsChoose;
    }

    void OnSelectedStarCraftItem(GameObject _obj)
    {
        starCraftDisIntegrateItem qualityItem = _obj.GetComponent<starCraftDisIntegrateItem>();
        if (qualityItem != null)
        {
            // Select() flips the row's state, and ISSelected, read afterwards, decides whether the
            // row joins or leaves the selection. The name label and the piece text then follow the
            // tapped item.
            qualityItem.Select();
            if(qualityItem.ISSelected)
            {
                
                DisIntegrateItemsList.Add(qualityItem);
            }
            else
            {
                DisIntegrateItemsList.Remove(qualityItem);
            }
  
            
            SetSelectStarCraftItemInfo(qualityItem.ItemID);
            UpdateStarCraftPiecesInfo();
        }
    }

    void OnDisIntegrateStarCraft(GameObject _obj)
    {
        // With nothing selected only message 1050 is shown. Otherwise message 1051 gets two
        // callbacks: the first one does the breakdown and the second does nothing.
        if(DisIntegrateItemsList.Count == 0)
        {
            GameCenter.messageMng.AddClientMsg(1050);
            return;
        }

        GameCenter.messageMng.AddClientMsg(1051,
            delegate(object[] _objs)
            {
                // Each selected row's InstanceID is looked up in the inventory; if any lookup
                // fails, the callback stops before the animations and the request.
                List<id_list> starCrafts = new List<id_list>();
                for (int i = 0; i < DisIntegrateItemsList.Count; i++)
                {
                    id_list starCraftItem = new id_list();
                    EquipmentInfo tempInfo = GameCenter.mainPlayerMng.inventoryMng.GetEquipmentInfoByInstanceID(DisIntegrateItemsList[i].InstanceID);
                    if (tempInfo != null)
                    {
                        starCraftItem.id = (uint)tempInfo.InstanceID;
                        starCrafts.Add(starCraftItem);
                    }
                    else
                    {
                        Debug.LogError("OnDisIntegrateStarCraft equipmentInfo is null");
                        return;
                    }
                }

                // The animations start at once, while the request goes out after a one-second
                // delay.
                for (int i = 0; i < DisIntegrateItemsList.Count; i++)
                {
                    DisIntegrateItemsList[i].DisIntegrateAnimation.gameObject.SetActive(true);
                    DisIntegrateItemsList[i].PlayDisIntegrateAnimation();
                }

                StartCoroutine(SendDisIntegrateDateDelay(starCrafts, 1.0f));
            },
            delegate(object[] _objs)
            {
                return;
            });
    }

    IEnumerator SendDisIntegrateDateDelay(List<id_list> _starCraftList,float _second)
    {
        // ResetChoose runs before the wait, so the filters and the selection are already cleared
        // when the request goes out; the id_list entries built earlier still carry the IDs.
        ResetChoose();
        yield return new WaitForSeconds(_second);
        GameCenter.mainPlayerMng.starCraftMng.C2S_AskStarCraftDisInteGrate(_starCraftList);
        DisIntegrateEffect.SetActive(true);
        StartCoroutine(PlayDisInteGradeEffect());
    }

    IEnumerator PlayDisInteGradeEffect()
    {
        // The effect stays active for 3.217 seconds after the request and is then hidden.
        yield return new WaitForSeconds(3.217f);
        DisIntegrateEffect.SetActive(false);
    }

    /// <summary>
    /// 计算用选择的星核碎裂后得到多少星核碎片
    /// </summary>
    void SetStarCraftBreakPieceNumber()
    {
        // Shows "+N" for the selection's piece total and hides the label when the total is 0.
        // Example: two rows whose StarSoulSetRef breakItemNum values are 3 and 5 show +8.
        int number = CalculateStarCraftPieceNumber(DisIntegrateItemsList);
        if (number == 0)
        {
            if (starCraftPiecesAfterBreak != null)
            {
                starCraftPiecesAfterBreak.gameObject.SetActive(false);
            }
        }
        else
        {
            if (starCraftPiecesAfterBreak != null)
            {
                starCraftPiecesAfterBreak.text = "+" + number;
                starCraftPiecesAfterBreak.gameObject.SetActive(true);
            }
        }
    }

    int CalculateStarCraftPieceNumber(List<starCraftDisIntegrateItem> _starCraftList)
    {
        if (_starCraftList == null)
        {
            return 0;
        }
        // Adds breakItemNum from the StarSoulSetRef keyed by each selected item's EID and
        // starSoulLevel; an item with no inventory or config entry adds nothing.
        int piecesNum = 0;
        for (int i = 0; i < DisIntegrateItemsList.Count; i++)
        {
            EquipmentInfo tempInfo = GameCenter.mainPlayerMng.inventoryMng.GetEquipmentInfoByInstanceID(DisIntegrateItemsList[i].InstanceID);
            if (tempInfo != null)
            {
                StarSoulSetRef starSoulSetRef = ConfigMng.Instance.GetStarSoulSetRef(tempInfo.EID, tempInfo.starSoulLevel);
                if (starSoulSetRef != null)
                {
                    piecesNum += starSoulSetRef.breakItemNum;
                }
            }
        }

        return piecesNum;
    }

    void SetSelectStarCraftItemInfo(int _itemID)
    {
        // Shows the tapped item's name, then sums the pieces of the selection in the same way.
        // Here the loop stops at the first missing inventory or config entry and leaves the label
        // text unchanged. The piece icon comes from each entry's breakItemID, so the last selected
        // row sets it.
        EquipmentRef equipmentRef = ConfigMng.Instance.GetEquipmentRef(_itemID);
        if (equipmentRef != null)
        {
            if (starCraftShowItemNameLabel != null)
            {
                starCraftShowItemNameLabel.text = equipmentRef.name;
            }

            int _pieceCount = 0;
            for (int i = 0; i < DisIntegrateItemsList.Count; i++)
            {
                EquipmentInfo tempInfo = GameCenter.mainPlayerMng.inventoryMng.GetEquipmentInfoByInstanceID(DisIntegrateItemsList[i].InstanceID);
                if (tempInfo != null)
                {
                    StarSoulSetRef starCraftListRef = ConfigMng.Instance.GetStarSoulSetRef(tempInfo.EID, tempInfo.starSoulLevel);
                    if (starCraftListRef != null)
                    {
                        _pieceCount += starCraftListRef.breakItemNum;
                        if (starCraftPieceIcon != null)
                        {
                            starCraftPieceIcon.spriteName = new EquipmentInfo(starCraftListRef.breakItemID, EquipmentBelongTo.PREVIEW).IconName;
                        }
                    }
                    else
                    {
                        Debug.LogError("SetSelectStarCraftItemInfo starSoulSetRef is null");
                        return;
                    }
                }
                else
                {
                    Debug.LogError("SetSelectStarCraftItemInfo equipmentInfo is null");
                    return;
                }
            }

            if (starCraftPiecesAfterBreak != null)
            {
                starCraftPiecesAfterBreak.text = "+"+_pieceCount.ToString();
            }
        }
        else
        {
            Debug.LogError("equipmentRef is null");
            return;
        }
    }

    public void UpdateStarCraftPiecesInfo()
    {
        if (starCraftPiecesAfterBreak != null)
        {
            // The piece-total label is visible only while something is selected; its text is set
            // elsewhere. The icon is reset from item ID 30, and the owned piece count comes from
            // the main player info.
            starCraftPiecesAfterBreak.gameObject.SetActive(DisIntegrateItemsList.Count == 0 ? false : true);
        }
        if (currentStarCraftPiecesLabel != null)
        {
            currentStarCraftPiecesLabel.text = GameCenter.mainPlayerMng.MainPlayerInfo.StarSoulPiecesCount.ToString();
        }
        if (starCraftPieceIcon != null)
        {
            starCraftPieceIcon.spriteName = new EquipmentInfo(30, EquipmentBelongTo.PREVIEW).IconName;
        }
        UpdateStarCraftPackCapacityInfo();
    }

    public void UpdateStarCraftPackCapacityInfo()
    {
        if (StarCraftPackCapacityLabel != null)
        {
            // Builds "used/capacity", where used counts the starsoul items with Postion above
            // 10018, the same set the grid lists.
            StringBuilder capacityInfo = new StringBuilder();
            capacityInfo.Append(GameCenter.mainPlayerMng.inventoryMng.GetItemListByEquiSlot(EquipSlot.starsoul).FindAll((item) => {
                return item.Postion > 10018;
            }).Count);
            capacityInfo.Append("/");
            capacityInfo.Append(GameCenter.mainPlayerMng.starCraftMng.CapacityOfStarCraftBag.ToString());
            StarCraftPackCapacityLabel.text = capacityInfo.ToString();
        }
    }
}
