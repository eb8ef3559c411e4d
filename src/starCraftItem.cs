/*
 * Renders one row of the compound window's left-hand list. SetData stores the ItemID and takes the
 * icon and name from StarSoulListRef. It always shows level 0 and lays out the level-0 properties
 * from StarSoulSetRef. A click on the toggle passes that ItemID to the callback supplied by the
 * window.
 */
using System;
using UnityEngine;
using System.Collections.Generic;


public class starCraftItem : MonoBehaviour
{
    //二级星魂item
    //渲染道具ID
    private int itemID;
    public int ItemID
    {
        get { return itemID; }
    }
    //道具星魂图标
    public UISprite starIcon;
    //星魂等级
    public UILabel starLevelLabel;
    //星魂名字
    public UILabel starNameLabel;
    //toggle控件
    public UIToggle toggle;
    //所含属性类型
    public UIGrid PropUIGrid;
    //需要实例化的属性预设
    public starCraftPropItem starCraftItemPrefab;
    //保存道具属性
    private Dictionary<int, starCraftPropItem> starCraftPropDic = new Dictionary<int, starCraftPropItem>();
    //选中的回调
    private Action<int> OnSelectEvent;

    /// <summary>
    /// 设置数据
    /// </summary>
    /// <param name="_info"></param>
    /// <param name="_callBack"></param>
    public void SetData(starCraftItemInfo _info, Action<int> _callBack)
    {
        if (null != _info)
        {
            itemID = _info.ItemID;
            // The name label is filled only when starIcon is assigned and the list ref is found.
            if (null != starIcon)
            {
                StarSoulListRef starSoulListRef = ConfigMng.Instance.GetStarSoulListRef(itemID);
                if (null != starSoulListRef)
                {
                    if (null != starIcon)
                    {
                        starIcon.spriteName = starSoulListRef.icon;
                    }
                    if (null != starNameLabel)
                    {
                        starNameLabel.text = starSoulListRef.nameDse;
                    }
                }
            }
            //设置等级
            if (null != starLevelLabel)
            {
                // The level is fixed at 0, matching the level-0 set row used for the properties
                // below.
                starLevelLabel.text = 0.ToString();
            }
            //事件监听
            if (null != _callBack && null != toggle)
            {
                OnSelectEvent = _callBack;
                UIEventListener.Get(toggle.gameObject).onClick = OnSelectStar;
            }
            //物品属性
            StarSoulSetRef starSoulSetRef =  ConfigMng.Instance.GetStarSoulSetRef(itemID, 0);
            if (null != starSoulSetRef)
            {
                SetStarCraftProp(starSoulSetRef.propertyList);
            }
            else
            {
                Debug.LogError("Method----->OnSelectStar starSoulSetRef is null!");
                return;
            }          
        }
    }

    //选中回调
    private void OnSelectStar(GameObject _obj)
    {
        if (null != OnSelectEvent)
        {
            // Reports the ItemID from the latest SetData call.
            OnSelectEvent(itemID);
        }
    }

    //设置属性
    private void SetStarCraftProp(List<PropertyType> _propList)
    {
        if (null != _propList)
        {
            // If the prefab is missing, the grid is left unchanged and nothing is logged.
            if (null != starCraftItemPrefab)
            {
                //实际属性数量
                int m_propNum = _propList.Count;
                //现有属性数量
                int m_propCountInGrid = PropUIGrid.GetChildList().Count;
                //两个属性数量的差
                int m_residue = m_propCountInGrid - m_propNum;
                //先删除多余的属性项，避免显示错误
                if (m_residue > 0)
                {

                    UsualAPI.UIGrid_RemoveItemImmediate(PropUIGrid, m_residue);
                    int keyStart = m_propNum;
                    for (int i = 0; i < m_residue; i++)
                    {
                        starCraftPropDic.Remove(keyStart);
                        keyStart++;
                    }
                }
                //添加属性
                for (int i = 0; i < _propList.Count; i++)
                {
                    if (!starCraftPropDic.ContainsKey(i))
                    {
                        starCraftPropItem m_starCraftPropItem = (starCraftPropItem)Instantiate(starCraftItemPrefab);
                        UsualAPI.AddChild(PropUIGrid.gameObject, m_starCraftPropItem.gameObject);
                        string m_strType = ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)_propList[i].PropId);
                        string m_strValue = _propList[i].PropVal.ToString();
                        // Values are prefixed with "+".
                        m_starCraftPropItem.SetData(m_strType, "+" + m_strValue);
                        m_starCraftPropItem.gameObject.SetActive(true);
                        starCraftPropDic.Add(i, m_starCraftPropItem);
                    }
                    else
                    {
                        string m_strType = ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)_propList[i].PropId);
                        string m_strValue = _propList[i].PropVal.ToString();
                        starCraftPropDic[i].SetData(m_strType, "+" + m_strValue);
                        starCraftPropDic[i].gameObject.SetActive(true);
                    }
                }

                PropUIGrid.Reposition();
            }
        }
        else
        {
            Debug.LogError("_propList is null!");
        }
    }
}
