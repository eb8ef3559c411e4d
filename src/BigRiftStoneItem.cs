/*
 * Shows one stone item's icon and owned count, grays the icon and blocks clicks when none are
 * owned, and passes the item id to a caller-supplied callback when clicked.
 */
using UnityEngine;
using System;

public class BigRiftStoneItem : MonoBehaviour
{
    public UISpriteEx spEx;

    public UILabel numLabel;

    public void RefreshBigStoneItem( int _itemId, Action<int> _callBack)
    {
        //刷新物品的数量
        int count = GameCenter.inventoryMng.GetNumberByID(_itemId);

        EquipmentRef item = ConfigMng.Instance.GetEquipmentRef(_itemId);

        if (item != null && spEx != null)
        {
            spEx.spriteName = item.item_res;
            spEx.CurMaterialType = count > 0 ? UISpriteEx.MaterialType.normal : UISpriteEx.MaterialType.Gray;
        }

        if (numLabel != null)
        {
            numLabel.text = count > 0 ? count.ToString() : string.Empty;
        }

        // With zero owned the collider is off, so the click handler assigned below cannot fire
        // even though it is always set.
        BoxCollider bc = GetComponent<BoxCollider>();
        if (bc != null)
        {
            bc.enabled = count > 0;
        }

        UIEventListener.Get(gameObject).onClick = delegate(GameObject a)
        {
            if (_callBack != null)
            {
                _callBack(_itemId);
            }
        };
    }
}
