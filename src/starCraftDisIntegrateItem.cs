/*
 * Renders one star soul item row in a disintegrate list. SetData stores the item's IDs and fills
 * the icon, name, fragment count, level and property rows from the equipment ref and the set ref
 * for its star soul level. Selection is a local flag that Select flips and that Show re-applies to
 * the mark, so it survives a redraw. Hide and PlayDisIntegrateAnimation clear the row's visuals
 * while the animation plays. Property rows are pooled by index and hidden rather than destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class starCraftDisIntegrateItem : MonoBehaviour
{
    private int itemID;
    public int ItemID
    {
        get { return itemID; }
    }
    private int instanceID;
    public int InstanceID
    {
        get { return instanceID; }
        set { instanceID = value; }
    }
    private bool isSelected = false;
    public bool ISSelected
    {
        get { return isSelected; }
    }
    //是否选中标记
    public UISprite selectedIcon;
    public UISprite starCraftItemIcon;
    public UILabel starCraftItemNameLabel;
    public UILabel starCraftBreakPiecesLabel;
    public UILabel starCraftLevelLabel;
    public UISpriteAnimation DisIntegrateAnimation;
    public GameObject craftBG;
    public GameObject LevelObj;
    public GameObject PropObj;
    public starCraftPropItem starCraftPropPrefab;
    public UIGrid   propUIGrid;

    private Dictionary<int, starCraftPropItem> starCraftPropItemsDic = new Dictionary<int, starCraftPropItem>();

    void Start()
    {
        // The mark starts hidden. Start runs only once, so selection after that is driven by
        // Select, Show and ResetSelectState.
        selectedIcon.gameObject.SetActive(false);
    }

	/// <summary>
	/// 设置可被分解的星魂物品UI显示
	/// </summary>
	/// <param name="_info">星魂物品</param>
	/// <param name="_selectStarCraft">事件监听</param>
    public void SetData(EquipmentInfo _info,UIEventListener.VoidDelegate _selectStarCraft)
    {
        // Show sets the selection mark to match the entry's selection state.
        Show();
        if (null != gameObject)
        {
            // The listener is assigned, not added, so reusing the row for another item replaces
            // the old handler.
            UIEventListener.Get(gameObject).onClick = _selectStarCraft;
        }
        // The IDs are set before the config check, so they stay current even when the row cannot
        // be drawn.
        instanceID = _info.InstanceID;
        itemID = _info.EID;
        EquipmentRef equipmentRef = ConfigMng.Instance.GetEquipmentRef(_info.EID);
        // The set row depends on both the item id and its star soul level, so the properties shown
        // are those of the current level.
        StarSoulSetRef starSoulSetRef = ConfigMng.Instance.GetStarSoulSetRef(_info.EID, _info.starSoulLevel);
        if (null != equipmentRef && null != starSoulSetRef)
        {
            if (null != starCraftItemIcon)
            {
                starCraftItemIcon.spriteName = equipmentRef.item_res;
            }
            if (null != starCraftItemNameLabel)
            {
                starCraftItemNameLabel.text = equipmentRef.name;
                // The colour comes from the item instance, not the config ref.
                starCraftItemNameLabel.color =_info.ItemColor;
            }

            if (null != starCraftBreakPiecesLabel)
            {
                // Shows the set row's breakItemNum for this level.
                starCraftBreakPiecesLabel.text = starSoulSetRef.breakItemNum.ToString();
            }

            if (null != starCraftLevelLabel)
            {
                starCraftLevelLabel.text = _info.starSoulLevel.ToString();
            }
            List<PropertyType> propertyLists = starSoulSetRef.propertyList;
            SetStarCraftProp(propertyLists);

        }
        else
        {
            Debug.LogError("equipmentRef is null or starSoulSetRef is null");
            return;
        }
    }

	/// <summary>
	///  选中状态
	/// </summary>
    public void Select()
    {
        // A toggle: a second call deselects, and the mark follows the flag.
        isSelected = !isSelected;
        selectedIcon.gameObject.SetActive(isSelected);
    }

    public void ResetSelectState()
    {
        // Clears the selection without toggling, for example when a list is rebuilt.
        isSelected = false;
        selectedIcon.gameObject.SetActive(false);
    }

    /// <summary>
    /// 播放分解特效
    /// </summary>
    public void PlayDisIntegrateAnimation()
    {
        // The row's content is hidden first, so only the animation shows while it plays.
        Hide();
        DisIntegrateAnimation.Play();
    }

    /// <summary>
    /// 隐藏物品
    /// </summary>
    public void Hide()
    {
        // Hide leaves isSelected unchanged, so a later Show restores the mark to its previous
        // state.
        if (null != selectedIcon)
        {
            selectedIcon.gameObject.SetActive(false);
        }
        if (null != starCraftItemNameLabel)
        {
            starCraftItemNameLabel.gameObject.SetActive(false);
        }
        if (null != starCraftItemIcon)
        {
            starCraftItemIcon.gameObject.SetActive(false);
        }
        if (null != PropObj)
        {
            PropObj.gameObject.SetActive(false);
        }
        if (null != craftBG)
        {
            craftBG.SetActive(false);
        }
        if (null != LevelObj)
        {
            LevelObj.SetActive(false);
        }
    }

    public void Show()
    {
        if (null != selectedIcon)
        {
            selectedIcon.gameObject.SetActive(isSelected);
        }
        if (null != starCraftItemNameLabel)
        {
            starCraftItemNameLabel.gameObject.SetActive(true);
        }
        if (null != starCraftItemIcon)
        {
            starCraftItemIcon.gameObject.SetActive(true);
        }
        if (null != PropObj)
        {
            PropObj.gameObject.SetActive(true);
        }
        if (null != craftBG)
        {
            craftBG.SetActive(true);
        }
        if (null != LevelObj)
        {
            LevelObj.SetActive(true);
        }
    }

    /// <summary>
    /// 设置属性
    /// </summary>
    /// <param name="_propList"></param>
    private void SetStarCraftProp(List<PropertyType> _propList)
    {
        if (null != _propList)
        {
            if (null != starCraftPropPrefab)
            {               
                //首先将所有星魂属性面板清空
                foreach (KeyValuePair<int, starCraftPropItem> item in starCraftPropItemsDic)
                {
                    item.Value.gameObject.SetActive(false);
                }

                for (int i = 0; i < _propList.Count; i++)
                {
                    //这里不是调用DestroyImmediate删除对象，为了方式在从服务器接收到数据时
                    //需要重新从服务器请求数据
                    if (!starCraftPropItemsDic.ContainsKey(i))
                    {
                        starCraftPropItem m_starCraftPropItem = (starCraftPropItem)Instantiate(starCraftPropPrefab);
                        UsualAPI.AddChild(propUIGrid.gameObject, m_starCraftPropItem.gameObject);
                        string m_strType = ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)_propList[i].PropId);
                        string m_strValue = _propList[i].PropVal.ToString();
                        // Values are prefixed with "+".
                        m_starCraftPropItem.SetData(m_strType, "+" + m_strValue);
                        m_starCraftPropItem.gameObject.SetActive(true);
                        starCraftPropItemsDic.Add(i, m_starCraftPropItem);
                    }
                    else
                    {
                        //设置物品UI属性
                        string m_strType = ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)_propList[i].PropId);
                        string m_strValue = _propList[i].PropVal.ToString();
                        starCraftPropItemsDic[i].SetData(m_strType,"+" + m_strValue);
                        //显隐
                        starCraftPropItemsDic[i].gameObject.SetActive(true);
                    }
                }
                // Reposition updates the grid layout after rows are shown or hidden.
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
}
