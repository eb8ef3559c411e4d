/*
 * Confirmation panel for quickly buying a list of items. Refresh stores the list, draws it in the
 * container, totals the price and picks the currency sprite. A buy click then sends the stored
 * list to the inventory manager after a short delay and hides the panel. The list is replaced by
 * an empty one on each enable and dropped on disable. Refresh must therefore run after the panel
 * becomes active, or the request carries no items.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 购买确认界面
/// </summary>
public class QuickBuyUI : MonoBehaviour
{
    /// <summary>
    /// 绘制道具容器
    /// </summary>
    [SerializeField]
    public ItemUIContainer container;

    /// <summary>
    /// 消费label
    /// </summary>
    [SerializeField]
    public UILabel feeLabel;

    /// <summary>
    /// 目前剩余绑定金币
    /// </summary>
    [SerializeField]
    public UILabel bindDiamondLabel;

    /// <summary>
    /// 目前剩余金币
    /// </summary>
    [SerializeField]
    public UILabel diamondLabel;

    /// <summary>
    /// 货币
    /// </summary>
    [SerializeField]
    public UIToggle toggle;

    /// <summary>
    /// 消费货币
    /// </summary>
    [SerializeField]
    public UISprite consumeSp;

    /// <summary>
    /// 绑定首富
    /// </summary>
    [SerializeField]
    public GameObject hideBindDiamond;
    
    /// <summary>
    /// 道具列表
    /// </summary>
    protected List<EquipmentInfo> infoList;

    void Awake()
    {
    
    }
    void OnEnable()
    {
        infoList = new List<EquipmentInfo>();
        // Every opening starts with the toggle unchecked.
        toggle.value = false;
    }
    void OnDisable()
    {
        infoList = null;
    }

    
    void Refresh()
    {
     
    }
    public void Refresh(List<EquipmentInfo> _infoList)
    {
        infoList = _infoList;
        container.RefreshItems(_infoList, _infoList.Count, _infoList.Count);

        // Entries with fewer than two QuickBuy values add nothing. Otherwise each entry adds
        // QuickBuy[1] times its stack count. For example, values 10 and 5 with counts 3 and 2 give
        // 10*3 + 5*2 = 40.
        int changeNum = 0;       
        for (int i = 0; i < _infoList.Count; i++)
        {
            if (_infoList[i].QuickBuy.Count >= 2)
            {
                changeNum += _infoList[i].QuickBuy[1]*_infoList[i].StackCurCount;
            }
        }
        feeLabel.text =changeNum.ToString();

        // The bound-currency object is shown by default and hidden again below only for type 2.
        if (hideBindDiamond != null)
        {
            hideBindDiamond.SetActive(true);
        }

        if (consumeSp != null)
        {
            // The sprite is chosen from the first item only. With an empty list, or a first item
            // holding fewer than two QuickBuy values, id 5 is used.
            int _type = _infoList.Count >0 ? (_infoList[0].QuickBuy.Count >= 2 ? _infoList[0].QuickBuy[0] : 5) : 5;
            EquipmentRef _equipRef = ConfigMng.Instance.GetEquipmentRef(_type);
            consumeSp.spriteName = _equipRef.item_res;
            if (_type ==2 && hideBindDiamond != null)
            {
                hideBindDiamond.SetActive(false);
            }              
        }
    }

    /// <summary>
    /// 当点击快速购买的时候触发
    /// </summary>
    public void ClickQuickBuy()
    {
        // Cancelling before scheduling makes repeated clicks within 0.3 seconds collapse into a
        // single SureQuickBuy call.
        CancelInvoke("SureQuickBuy");
        Invoke("SureQuickBuy", 0.3f);
    }

    void SureQuickBuy()
    {
        // With a full bag no request is sent and client message 18 is shown instead. The panel
        // closes in both cases.
        if (!GameCenter.inventoryMng.IsBagFull)
        {
            //服务器端判断消耗类型
            GameCenter.inventoryMng.C2S_AskQuickBuy(infoList);
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(18);
        }
        CloseUI();
    }

    /// <summary>
    /// 设置下次不用再提示
    /// </summary>
    /// <param name="_toggle"></param>
    public void SetNoTip(UIToggle _toggle)
    {
        bool isSel = _toggle.value;
        // A checked toggle means no tip is wanted, so the inverse of its value is stored.
        GameCenter.inventoryMng.SetIsNeedTipWhenQuickBuy(!isSel);
    }

    public void SetQuickBuyreminder(UIToggle _toggle)
    {
        bool isSel = _toggle.value;
        // Same inversion as SetNoTip: checked stores false in the reminder flag.
        GameCenter.inventoryMng.QuickBuyreminder = !isSel;
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    public void CloseUI()
    {
        this.gameObject.SetActive(false);
    }
}
