/*
 * Shows one star soul inlay hole. SetData binds the hole data, shows the lock marker and clears
 * any shown star soul. After that, starCraftInLay fills or empties the item slot, and
 * HoleSelected, HoleUnSelected and SetRedDot toggle the selection frame and red dot. Each optional
 * view object is null-checked before use.
 */
using UnityEngine;

/// <summary>
/// 星魂镶嵌孔：显示孔的锁定、选中、红点和镶嵌的星魂。
/// </summary>
public class StarCraftHoleItem : MonoBehaviour
{
    public GameObject lockObj;
    public GameObject selectObj;
    public GameObject redDot;
    public ItemUI starCraftItem;
    /// <summary>
    /// Set only by SetData, and HolePos, IsLocked and IsInlaied read through it, so SetData must
    /// run before any of them is read.
    /// </summary>
    protected StarCraftMng.StarCraftHole hole;
    protected int starCraftInstanceID = -1;

    /// <summary> 孔位，从 1 开始 </summary>
    public int HolePos
    {
        get { return hole.HolePos; }
    }

    public bool IsLocked
    {
        get { return hole.IsLocked; }
    }

    public bool IsInlaied
    {
        get { return hole.IsInlaied; }
    }

    /// <summary> 镶嵌的星魂实例 ID，没有时为 -1 </summary>
    public int StarCraftInstanceID
    {
        get { return starCraftInstanceID; }
    }

    public void SetData(StarCraftMng.StarCraftHole _hole)
    {
        hole = _hole;
        // Rebinding resets the inlaid ID and hides the item, so starCraftInLay has to follow
        // SetData, not precede it.
        starCraftInstanceID = -1;
        if (lockObj != null) lockObj.SetActive(IsLocked);
        if (starCraftItem != null) starCraftItem.gameObject.SetActive(false);
    }

    public void starCraftInLay(EquipmentInfo _info)
    {
        // A null info means the hole is empty: the ID becomes -1 and the item is hidden.
        starCraftInstanceID = _info == null ? -1 : _info.InstanceID;
        if (starCraftItem != null)
        {
            starCraftItem.gameObject.SetActive(_info != null);
            starCraftItem.FillInfo(_info);
        }
    }

    public StarCraftHoleItem HoleSelected()
    {
        if (selectObj != null) selectObj.SetActive(true);
        // Returns itself so a caller can select the hole and keep it in one step.
        return this;
    }

    public void HoleUnSelected()
    {
        if (selectObj != null) selectObj.SetActive(false);
    }

    public void SetRedDot(bool _show)
    {
        if (redDot != null) redDot.SetActive(_show);
    }
}
