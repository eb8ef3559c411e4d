/*
 * Shows one dimensity slot: an item cell when info is given, an empty sprite otherwise. It also
 * decides whether this slot starts selected, and reports that choice through the callback while it
 * draws.
 */
using System;
using UnityEngine;


public class DimensityUI : MonoBehaviour
{
    public UISpriteEx noneSprite;
    public GameObject hasDimensity;
    public ItemUI itemUIObj;
    public void SetDimensity(EquipmentInfo info, Action<EquipmentInfo> _callback)
    {
        if (noneSprite != null)
        {
            noneSprite.gameObject.SetActive(false);
        }
        if (hasDimensity != null)
        {
            hasDimensity.SetActive(true);
        }

        if (info != null)
        {
            if(itemUIObj != null)
            {
                itemUIObj.gameObject.SetActive(true);
                itemUIObj.FillInfo(info);
                itemUIObj.ShowName();
                itemUIObj.ShowTooltip = false;
                // Removing before adding lets the same cell be filled again without the callback
                // being attached twice.
                itemUIObj.OnSelectDimensityEvent -= _callback;
                itemUIObj.OnSelectDimensityEvent += _callback;
                // Each slot starts unselected; only the matching branch below sets its toggle.
                itemUIObj.GetComponent<UIToggle>().value = false;
            }

            // With a stored dimensity id, only the slot with that exact id is preselected; with id
            // 0, a slot whose MarketNum is 103 is preselected instead. The callback fires at once
            // for a preselected slot.
            if (GameCenter.angelSwordMng.DimensityId != 0)
            {
                if (info.EID == GameCenter.angelSwordMng.DimensityId)
                {
                    if(_callback != null)
                    {
                        _callback(info);
                        
                    }
                    itemUIObj.GetComponent<UIToggle>().value = true;
                }
            }
            else
            {
                if (info.MarketNum == 103)
                {
                    if(_callback != null)
                    {
                        _callback(info);
                    }
                    itemUIObj.GetComponent<UIToggle>().value = true;
                }
            }
        }
        else
        {
            if (noneSprite != null)
            {
                noneSprite.gameObject.SetActive(true);
            }
            if (itemUIObj != null)
            {
                itemUIObj.gameObject.SetActive(false);
            }
            // An empty slot still calls the callback, with null, so the receiver learns that
            // nothing is selected.
            if(_callback != null)
            {
                _callback(info);
            }
        }
        
    }
}
