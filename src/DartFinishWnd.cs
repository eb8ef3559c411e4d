/*
 * Shows the escort result window on open: the counts of protected and destroyed carts and the
 * items gained, all read from the dart manager's finish fields. Item icons are pooled in itemList,
 * spawned into the grid as needed and returned to the spawner when the window is destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class DartFinishWnd : GUIBase
{
    public UIButton sureBtn;
    public UILabel protectedCar;
    public UILabel killDartCar;
    public UIGrid itemGrid;
    protected List<ItemUI> itemList = new List<ItemUI>();

    void Awake()
    {
        this.mutualExclusion = true;
        this.layer = GUIZLayer.NORMALWINDOW;
        if (this.sureBtn != null)
        {
            UIEventListener.Get(this.sureBtn.gameObject).onClick = TryClose;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefreshWnd();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void RefreshWnd()
    {
        if (this.protectedCar != null)
        {
            // protected carts on the protected label, destroyed ones on the kill label (as DartUI pairs them)
            this.protectedCar.text = GameCenter.dartMng.finishProtectedNum.ToString();
        }
        if (this.killDartCar != null)
        {
            this.killDartCar.text = GameCenter.dartMng.finishKillNum.ToString();
        }
        List<EquipmentInfo> getItems = GameCenter.dartMng.finishGetItem;
        for (int i = 0; i < getItems.Count; i++)
        {
            // A new icon is spawned only when there are more items than pooled icons. Existing
            // icons are refilled in place, and none are hidden or removed here.
            if (this.itemList.Count <= i)
            {
                ItemUI temp = GameCenter.spawner.SpawnItemUI(this.itemGrid.transform, Vector3.zero, Vector3.one, true);
                temp.FillInfo(getItems[i]);
                this.itemList.Add(temp);
            }
            else
            {
                this.itemList[i].FillInfo(getItems[i]);
            }
        }
    }

    /// <summary>
    /// Returns each pooled icon to the spawner and empties the list.
    /// </summary>
    private void OnDestroy()
    {
        for (int i = 0; i < this.itemList.Count; i++)
        {
            if (this.itemList[i] != null)
            {
                GameCenter.spawner.DespawnItemUI(this.itemList[i]);
            }
        }
        this.itemList.Clear();
    }
}
