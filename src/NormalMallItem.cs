/*
 * Shows one product cell in the mall grid. SetData fills the row from the server's cell data and
 * the StoreCellRef config found by its config_id. It sets the price, icon, name, bundle count,
 * quality colour, remaining purchase limit, VIP or rank requirement, cost icon and discount. It
 * then binds a click that hands the cell and its index back to the caller. Two CreateNew overloads
 * instantiate a row, one from a given prefab and one from a GUI resource, and both make sure the
 * object carries a NormalMallItem component.
 */
using System;
using UnityEngine;
using st.net.NetBase;

public class NormalMallItem : MonoBehaviour
{
    /// <summary>
    /// 商品图标
    /// </summary>
    public UISprite goodIcon;

    /// <summary>
    /// 价格
    /// </summary>
    public UILabel prizeLabel;

    /// <summary>
    /// 花费图标
    /// </summary>
    public UISprite costIcon;

    /// <summary>
    /// Vip背景
    /// </summary>
    public GameObject vipObj;

    /// <summary>
    /// 军衔背景
    /// </summary>
    public GameObject militaryObj;

    /// <summary>
    /// Vip等级
    /// </summary>
    public UILabel vipLvLab;

    /// <summary>
    /// 军衔等级
    /// </summary>
    public UILabel militaryLab;

    /// <summary>
    /// 商品名称
    /// </summary>
    public UILabel nameLab;

    /// <summary>
    /// 折扣图标
    /// </summary>
    public GameObject discountObj;

    /// <summary>
    /// 折扣数量
    /// </summary>
    public UILabel discountNum;

    /// <summary>
    /// 限时
    /// </summary>
    public GameObject limitTime;

    /// <summary>
    /// 限购
    /// </summary>
    public GameObject litmitBuy;

    /// <summary>
    /// 限购数量
    /// </summary>
    public UILabel limitbutCount;

    /// <summary>
    /// 品质框
    /// </summary>
    public UISprite qualitybox;

    public UILabel onceBuyNum;

    public void SetData(store_cell_info _mallData, int _discount, int _index, Action<store_cell_info, int> _callback)
    {
        // The price is written before the config lookup, so a cell with no config still shows its
        // price.
        prizeLabel.text = "[b]" + _mallData.buy_price.ToString();

        StoreCellRef cell = ConfigMng.Instance.GetStoreCellRef((int)_mallData.config_id);

        if (limitTime != null)
        {
            limitTime.SetActive(false);
        }

        // Returning here leaves the icon, name, badges and click handler from any earlier SetData
        // on this row in place. Only the price and the hidden limit-time marker are updated.
        if (cell == null)
        {
            Debug.Log("-商店格子表没有找到这个_mallData.cell_id---" + _mallData.config_id + "  数据为空");
            return;
        }

        if (goodIcon != null)
        {
            goodIcon.spriteName = cell.icon;
        }

        int count = 0;
        // The count is shown only for bundles. A groupNum of 5 gives the label "5"; a groupNum of
        // 1 or 0 gives 0, which leaves the label empty.
        count = cell.groupNum > 1 ? cell.groupNum : 0;//根据筛出组合右下角加数量
        EquipmentInfo eInfo = new EquipmentInfo(cell.itemId, count, EquipmentBelongTo.PREVIEW);
        if (nameLab != null)
        {
            nameLab.text = "[b]" + eInfo.ItemName;
        }

        if (onceBuyNum != null)
            onceBuyNum.text = count > 0 ? count.ToString() : string.Empty;

        // Both requirement badges are hidden on every call. The authority switch below turns at
        // most one of them back on.
        if (vipObj != null)
        {
            vipObj.SetActive(false);
        }

        if (militaryObj != null)
        {
            militaryObj.SetActive(false);
        }

        if (qualitybox != null)
        {
            qualitybox.color = eInfo.ItemColor;
        }

        //限购数量
        if (limitbutCount != null && litmitBuy != null)
        {
            // A buyLimits of 0 means no limit and hides the badge. Otherwise the badge shows what
            // remains: buyLimits 5 with buy_num 2 shows 3.
            if (cell.buyLimits == 0)
            {
                litmitBuy.SetActive(false);
            }
            else
            {
                litmitBuy.SetActive(true);
                limitbutCount.text = "[b]" + (cell.buyLimits - (int)_mallData.buy_num);
            }

        }

        switch (cell.authorityType)
        {
            case AuthorityType.NO:
                break;
            case AuthorityType.VIP:
                // An authorityLevel of 0 leaves the badge hidden even when the authority type is
                // set.
                if (cell.authorityLevel != 0)
                {
                    vipObj.SetActive(true);
                    vipLvLab.text = "[b]" + cell.authorityLevel.ToString();
                }
                break;
            case AuthorityType.MILITARY:
                if (cell.authorityLevel != 0)
                {
                    militaryObj.SetActive(true);
                    militaryLab.text = "[b]" + cell.authorityLevel.ToString();
                }
                break;
            default:
                break;
        }


        // The cost icon comes from an EquipmentInfo built for the cell's costType item.
        EquipmentInfo Cast = new EquipmentInfo(cell.costType, EquipmentBelongTo.PREVIEW);
        costIcon.spriteName = Cast.IconName;

        // Integer arithmetic that combines the mall's discount with the cell's rate. With
        // _discount 10, a rate of 1000 gives 10, which hides the badge. A rate of 850 gives
        // 8500/1000 = 8 after truncation, so the badge shows "8".
        int discount = _discount * cell.discountRate / 1000;
        if (discount == 10)
        {
            discountObj.SetActive(false);
        }
        else
        {
            discountObj.SetActive(true);
            discountNum.text = "[b]" + discount.ToString();
        }

        // The handler is assigned with =, not +=, so a reused row keeps only the callback from its
        // latest SetData.
        UIEventListener.Get(gameObject).onClick = (go) =>
        {
            if (_callback != null)
            {
                _callback(_mallData, _index);
            }
        };

    }

    /// <summary>
    /// 生成新物体
    /// </summary>
    public static NormalMallItem CreateNew(GameObject temp, Transform parent)
    {
        // If instantiation does not produce a GameObject, this overload returns null.
        GameObject g = GameObject.Instantiate(temp) as GameObject;
        if (g != null)
        {
            g.transform.SetParent(parent, false);
            g.SetActive(true);
            NormalMallItem itemItem = g.GetComponent<NormalMallItem>();
            if (itemItem == null)
            {
                itemItem = g.AddComponent<NormalMallItem>();
            }
            return itemItem;
        }
        return null;
    }

    /// <summary>
    /// 生成新物体新型
    /// </summary>
    public static NormalMallItem CreateNew(store_cell_info _data, Transform _parent)
    {
        GameObject g = null;
        UnityEngine.Object subWndObj = null;

        // This overload loads the row from a fixed GUI resource path instead of taking a prefab.
        subWndObj = exResources.GetResource(ResourceType.GUI, "Force/Single_bill(c)");
        g = GameObject.Instantiate(subWndObj) as GameObject;
        subWndObj = null;

        g.transform.SetParent(_parent, false);
        g.SetActive(true);

        NormalMallItem itemItem = g.GetComponent<NormalMallItem>();
        if (itemItem == null)
        {
            itemItem = g.AddComponent<NormalMallItem>();
        }
        return itemItem;
    }
}
