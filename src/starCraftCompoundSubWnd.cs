/*
 * Drives the star soul compound sub-window. It builds one starCraftItem row per SortID from
 * starCraftMng.StarCraftCompoundList and reuses rows across opens through starCraftItemDic.
 * Picking a row, whether by click or through SetDefaultChoose, runs OnStarSelected. That fills the
 * right-hand panel from equipment, buy and level-0 set config, then calls OnRefreshCost.
 * OnRefreshCost colours the owned count and enables the compound button only when both the level
 * and the material count are enough. The backpack update event bound in HandEvent re-runs that
 * check, and the button sends a compound request with the selected SortID once a free bag slot is
 * confirmed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

public class starCraftCompoundSubWnd : SubWnd
{

    //合成物品列表
    public UIGrid starUIGrid;
    //属性表
    public UIGrid propUIGrid;
    //星魂列表滚动条
    public UIScrollView starUIScrollView;
    //合成按钮
    public UIButton compoundButton;
    //属性预设
    public starCraftPropItem propItem;
    //左侧物品列表单项预设
    public starCraftItem starItem;
    //右侧物品展示图标
    public UISprite starShowItemIcon;
    //展示物品当前拥有数量
    public UILabel currentHaveLabel;
    //合成消耗物品
    public ItemUI costItem;
    //右侧需要的等级
    public UILabel needLevel;
    //右侧需要的金币
    public UILabel needCost;
    //右侧星魂的名字
    public UILabel starCraftName;
    //右侧星魂的说明
    public UILabel starCraftDes;

    //保存当前物品列表的相关信息
    private Dictionary<int, starCraftItem> starCraftItemDic = new Dictionary<int,starCraftItem>();
    //保存物品属性列表
    private Dictionary<int, starCraftPropItem> starCraftPropItemsDic = new Dictionary<int,starCraftPropItem>();
    //保存当前所选择的物品的相关信息
    private starCraftItemInfo currentSelectedStarCraftInfo = null;

    /// <summary>
    /// Each time the window is enabled, the selection is reset to the first row and the scroll view
    /// to its start.
    /// </summary>
    void OnEnable()
    {
        SetDefaultChoose();
    }

    void Awake()
    {
        // The handler is added in Awake, so it is registered once per instance rather than on
        // every open.
        if (null != compoundButton)
        {
            UIEventListener.Get(compoundButton.gameObject).onClick += OnCompoundStarCraft;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // On a later open this refreshes the rows that already exist instead of creating
        // duplicates, because rows are keyed by SortID.
        InitStarCraftCompoundGrid();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        // With the binding in place, the owned count and the button state follow bag changes while
        // the window is bound. Unbinding on false keeps a closed window from reacting.
        if (_bind)
        {
            GameCenter.mainPlayerMng.inventoryMng.OnBackpackUpdate += OnRefreshCost;
        }
        else
        {
            GameCenter.mainPlayerMng.inventoryMng.OnBackpackUpdate -= OnRefreshCost;
        }
    }

    /// <summary>
    ///  合成星魂
    /// </summary>
    /// <param name="_obj"></param>
    public void OnCompoundStarCraft(GameObject _obj)
    {
        if (null != currentSelectedStarCraftInfo)
        {
            // The free slot count is BagSumNum minus BagItemNum. For example, 40 slots holding 40
            // items leaves 0, which is below 1, so client message 18 is shown and no request is
            // sent.
            if (GameCenter.mainPlayerMng.inventoryMng.BagSumNum - GameCenter.mainPlayerMng.inventoryMng.BagItemNum<1)
            {
                GameCenter.messageMng.AddClientMsg(18);
                return;
            }
            // The request is keyed by SortID, whereas the panel looks entries up by ItemID.
            GameCenter.mainPlayerMng.starCraftMng.C2S_AskStarCraftCompound(currentSelectedStarCraftInfo.SortID);
        }
    }

    /// <summary>
    /// 初始化星魂合成界面物品列表
    /// </summary>
    private void InitStarCraftCompoundGrid()
    {
        if (null != GameCenter.mainPlayerMng.starCraftMng.StarCraftCompoundList)
        {
            List<starCraftItemInfo> m_starCraftInfoList = GameCenter.mainPlayerMng.starCraftMng.StarCraftCompoundList;
            // Existing rows are updated in place with the fresh data and callback. Only unseen
            // SortIDs get a new instance from the starItem prefab.
            for (int i = 0; i < m_starCraftInfoList.Count; i++)
            {
                //这里不是调用DestroyImmediate删除对象，为了方式在从服务器接收到数据时
                //需要重新从服务器请求数据
                if (!starCraftItemDic.ContainsKey(m_starCraftInfoList[i].SortID))
                {
                    //实例化物品item
                    starCraftItem item = (starCraftItem)Instantiate(starItem);
                    //向List添加星魂
                    UsualAPI.AddChild(starUIGrid.gameObject, item.gameObject);
                    item.SetData(m_starCraftInfoList[i], OnStarSelected);
                    item.gameObject.SetActive(true);
                    starCraftItemDic.Add(m_starCraftInfoList[i].SortID, item);
                }
                else
                {
                    //刷新物品数据
                    starCraftItemDic[m_starCraftInfoList[i].SortID].SetData(m_starCraftInfoList[i],OnStarSelected);
                }
            }
            // A default selection is made only when at least one row exists.
            if (0 != starCraftItemDic.Count)
            {
                SetDefaultChoose();
            }
        }
        else
        {
            Debug.LogError("InitStarCraftCompoundGrid failure!");
        }
    }

    /// <summary>
    /// 设置星魂合成界面右侧信息的显隐性
    /// </summary>
    /// <param name="_enable"></param>
    private void SetStarCraftCompoundInfoActive(bool _enable)
    {
        if (null != starShowItemIcon)
        {
            starShowItemIcon.gameObject.SetActive(_enable);
        }
        if (null != costItem)
        {
            costItem.gameObject.SetActive(_enable);
        }
        // Texts are blanked only when enabling, so details from the previous selection are cleared
        // before OnStarSelected refills them. Disabling leaves the text as it was.
        if (_enable)
        {
            if (null != needLevel)
            {
                needLevel.text = string.Empty;
            }
            if (null != needCost)
            {
                needCost.text = string.Empty;
            }
            if (null != starCraftName)
            {
                starCraftName.text = string.Empty;
            }
            if (null != starCraftDes)
            {
                starCraftDes.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// 设置默认选中
    /// </summary>
    private void SetDefaultChoose()
    {
        if (null != starCraftItemDic)
        {
            if (0 != starCraftItemDic.Count)
            {
                // Every toggle is switched off first, so only the default row ends up checked.
                foreach (KeyValuePair<int, starCraftItem> item in starCraftItemDic)
                {
                    UIToggle toggle = item.Value.gameObject.GetComponent<UIToggle>();
                    if (null != toggle)
                    {
                        toggle.Set(false);
                    }
                }
                starCraftItem firstItem = null;
                // The loop breaks after the first enumerated entry whatever its value. If that
                // entry is null, nothing is selected.
                foreach (KeyValuePair<int, starCraftItem> item in starCraftItemDic)
                {
                    if (null != item.Value)
                    {
                        firstItem = item.Value;
                    }
                    break;
                }
                if (null != firstItem)
                {
                    UIToggle firstToggle = firstItem.gameObject.GetComponent<UIToggle>();
                    if (null != firstToggle)
                    {
                        // Setting the toggle from code goes through no click listener, so the
                        // selection handler is called directly afterwards.
                        firstToggle.Set(true);
                        OnStarSelected(firstItem.ItemID);
                    }
                }
            }
            // The scroll view is reset even when there are no rows.
            starUIScrollView.ResetPosition();
        }
    }

    //选中星魂时
    private void OnStarSelected(int _itemID)
    {
        // Runs before any check, so the panel is shown and cleared even when the id is negative or
        // a config lookup fails below.
        SetStarCraftCompoundInfoActive(true);
        if (_itemID < 0)
            return;

        EquipmentRef equipmentRef = ConfigMng.Instance.GetEquipmentRef(_itemID);
        List<starCraftItemInfo> starInfos = GameCenter.mainPlayerMng.starCraftMng.StarCraftCompoundList;
        // Rows report their ItemID, so the list entry is found by ItemID. Its SortID is then used
        // for the buy config and for the compound request.
        starCraftItemInfo _info =starInfos.Find(x => x.ItemID == _itemID);
        if (null == _info)
        {
            Debug.LogError("starCraftInfo is null!");
            return;
        }
        // Stored before the config checks, so the compound button acts on this entry even if the
        // panel cannot be filled.
        currentSelectedStarCraftInfo = _info;
        StarSoulBuyRef buyRef = ConfigMng.Instance.GetStarSoulBuyRef(_info.SortID);
        if (null != equipmentRef && null != buyRef)
        {
            //显示物品右侧的等级和消耗
            if (null != starShowItemIcon)
            {
                starShowItemIcon.spriteName = equipmentRef.item_res;
            }
            if (null != starCraftName)
            {
                starCraftName.text = equipmentRef.name;
                starCraftName.color = EquipmentInfo.GetQualityColor(equipmentRef.quality);
            }
            if (null != starCraftDes)
            {
                starCraftDes.text = equipmentRef.des;
            }
            if (null != needLevel)
            {
                needLevel.text = "等级" + buyRef.buyLv.ToString();
            }
            if (null != needCost)
            {
                needCost.text = buyRef.buyCast.ToString();
            }
            // Level 0 is used, which is the same set row that the left-hand starCraftItem rows
            // display.
            StarSoulSetRef starSoulSetRef =  ConfigMng.Instance.GetStarSoulSetRef(_itemID, 0);
            if (null != starSoulSetRef)
            {
                SetStarCraftProp(starSoulSetRef.propertyList);
            }

            // A preview EquipmentInfo of the cost item type lets the cost slot show that item's
            // icon.
            EquipmentInfo itemInfo = new EquipmentInfo(buyRef.buyCastType, EquipmentBelongTo.PREVIEW);
            if (null != costItem)
            {
                costItem.FillInfo(itemInfo);
            }
            // Called last so the owned count and the button state match the entry just selected.
            OnRefreshCost();
        }
        else
        {
            Debug.LogError("equipmentRef is null or starSoulBuyRef is null");
            return;
        }
    }

    //设置属性
    private void SetStarCraftProp(List<PropertyType> _propList)
    {
        if (null != _propList)
        {
            if (null != propItem)
            {
                //实际属性数量
                int m_propNum = _propList.Count;
                //现有属性数量
                int m_propCountInGrid = propUIGrid.GetChildList().Count;
                //两个属性数量的差
                int m_residue = m_propCountInGrid - m_propNum;
                //先删除多余的属性项，避免显示错误
                if (m_residue > 0)
                {
                    UsualAPI.UIGrid_RemoveItemImmediate(propUIGrid, m_residue);
                    int keyStart = m_propNum;
                    for (int i = 0; i < m_residue; i++)
                    {
                        starCraftPropItemsDic.Remove(keyStart);
                        keyStart++;
                    }
                }
                //添加属性
                for (int i = 0; i < _propList.Count; i++)
                {
                    if (!starCraftPropItemsDic.ContainsKey(i))
                    {
                        starCraftPropItem m_starCraftPropItem = (starCraftPropItem)Instantiate(propItem);
                        UsualAPI.AddChild(propUIGrid.gameObject, m_starCraftPropItem.gameObject);
                        string m_strType = ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)_propList[i].PropId);
                        // Values are shown as plain numbers here, while the row items elsewhere
                        // prefix them with "+".
                        string m_strValue = _propList[i].PropVal.ToString();
                        m_starCraftPropItem.SetData(m_strType, m_strValue);
                        m_starCraftPropItem.gameObject.SetActive(true);
                        starCraftPropItemsDic.Add(i, m_starCraftPropItem);
                    }
                    else
                    {
                        string m_strType = ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)_propList[i].PropId);
                        string m_strValue = _propList[i].PropVal.ToString();
                        starCraftPropItemsDic[i].SetData(m_strType, m_strValue);
                        starCraftPropItemsDic[i].gameObject.SetActive(true);
                    }
                }
                // Reposition lays out newly added or removed rows in the grid.
                propUIGrid.Reposition();
            }
            else
            {
                Debug.LogError("propItem is null");
            }
        }
        else
        {
            Debug.LogError("propList is null!");
        }
    }

    private void SetButtonEnable(bool _enable)
    {
        if (null != compoundButton)
        {
            BoxCollider m_collider = compoundButton.gameObject.GetComponent<BoxCollider>();
            UISpriteEx m_spriteEx = compoundButton.gameObject.GetComponentInChildren<UISpriteEx>();

            if (null != m_collider)
            {
                // Disabling the collider stops clicks from reaching the button, and the gray
                // material is the visible cue.
                m_collider.enabled = _enable;
            }
            m_spriteEx.CurMaterialType = _enable ? UISpriteEx.MaterialType.normal : UISpriteEx.MaterialType.Gray;
        }
    }
    //刷新扣除的材料
    private void OnRefreshCost()
    {
        // Also runs on every backpack update. Before any entry has been selected it only logs and
        // returns.
        if (null != currentHaveLabel && null != currentSelectedStarCraftInfo)
        {
            StarSoulBuyRef buyRef = ConfigMng.Instance.GetStarSoulBuyRef(currentSelectedStarCraftInfo.SortID);
            int currentHave = GameCenter.mainPlayerMng.inventoryMng.GetNumberByType(buyRef.buyCastType);
            // The count gets one colour tag when it covers buyCast and another when it falls
            // short. For example, 7 owned against a cost of 10 takes the second tag and disables
            // the button.
            if (currentHave >= buyRef.buyCast)
            {
                currentHaveLabel.text = "[8EDC55]" + currentHave + "[-]";
            }
            else
            {
                currentHaveLabel.text = "[DC5839]" + currentHave + "[-]";
            }
            // Both conditions must hold. A level-30 player facing buyLv 40 stays disabled even
            // with enough materials.
            SetButtonEnable(GameCenter.mainPlayerMng.MainPlayerInfo.Level >= buyRef.buyLv && currentHave >= buyRef.buyCast);
        }
        else
        {
            Debug.LogError("Method----->RefreshCost currentHaveLabel or currentSelectedStarCraftInfo is null");
            return;
        }
    }
}
