/*
 * Shows one item's icon and its backpack count, and shows the use button only while that count is
 * above zero.
 */
using UnityEngine;

/// <summary>
/// 试炼效率界面的一项：显示加成道具(itemID)和背包中的数量，有道具时可以使用一个。
/// </summary>
public class EfficiencyUI : MonoBehaviour
{
    public int itemID;
    public ItemUI itemUI;
    public UILabel countLab;
    public GameObject useBtn;

    void Awake()
    {
        if (useBtn != null)
        {
            // The click handler is wired once here; SetDate has to be called separately to fill
            // the display.
            UIEventListener.Get(useBtn).onClick = OnClickUse;
        }
    }

    public void SetDate()
    {
        int count = GameCenter.inventoryMng.GetNumberByID(itemID);
        if (itemUI != null) itemUI.FillInfo(new EquipmentInfo(itemID, EquipmentBelongTo.PREVIEW));
        if (countLab != null) countLab.text = count.ToString();
        if (useBtn != null) useBtn.SetActive(count > 0);
    }

    void OnClickUse(GameObject _go)
    {
        // The count is checked again at click time, because the one SetDate showed may be stale;
        // exactly one item is sent to be used.
        if (GameCenter.inventoryMng.GetNumberByID(itemID) > 0)
        {
            GameCenter.inventoryMng.C2S_UseItems(new EquipmentInfo(itemID, 1, EquipmentBelongTo.PREVIEW), 1);
        }
    }
}
