/*
 * Lists the star soul items in the bag and sends an inlay or replace request for the one picked.
 * OnEnable reuses pooled item slots. OnSelectStarCraft sends the request for SelectedHole and
 * closes the panel, and OnDestroy returns every slot to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 星魂背包面板：显示背包中的星魂(位置在镶嵌孔之后的)，点击后镶嵌到 SelectedHole，
/// isInlay 为 true 时替换孔中已有的星魂。
/// </summary>
public class StarCraftBagSubWnd : SubWnd
{
    public UIGrid grid;
    public GameObject closeBtn;
    [HideInInspector] public int SelectedHole;
    [HideInInspector] public bool isInlay;
    [HideInInspector] public starCraftSubWnd craftSubWnd;
    protected List<ItemUI> items = new List<ItemUI>();

    void Awake()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = delegate { gameObject.SetActive(false); };
        }
    }

    void OnEnable()
    {
        // Items positioned past the last star soul inlay slot count as bag items.
        List<EquipmentInfo> list = GameCenter.inventoryMng.GetItemListByEquiSlot(EquipSlot.starsoul).FindAll(item => item.Postion > (int)EquipSlot.starsoulSlot8);
        for (int i = 0; i < list.Count; i++)
        {
            // Slots are created only when the list outgrows the existing ones; extra slots are
            // cleared and disabled below.
            if (items.Count <= i)
            {
                ItemUI item = GameCenter.spawner.SpawnItemUI(grid.transform, Vector3.zero, Vector3.one, false);
                item.OnSelectEvent = OnSelectStarCraft;
                items.Add(item);
            }
            items[i].gameObject.SetActive(true);
            items[i].FillInfo(list[i]);
        }
        for (int i = list.Count; i < items.Count; i++)
        {
            items[i].CleanData2Disable();
        }
        // Asks the grid to lay out the slots again.
        grid.repositionNow = true;
    }

    void OnSelectStarCraft(ItemUI _item)
    {
        // Empty slots carry no item and send nothing.
        if (_item.EQInfo == null)
        {
            return;
        }
        if (isInlay)
        {
            // Replace is used when the hole already holds a soul.
            GameCenter.mainPlayerMng.starCraftMng.C2S_AskStarCraftReplace(_item.EQInfo.InstanceID, SelectedHole);
        }
        else
        {
            GameCenter.mainPlayerMng.starCraftMng.C2S_AskStarCraftInlay(_item.EQInfo.InstanceID, SelectedHole);
        }
        gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        for (int i = 0; i < items.Count; i++)
        {
            GameCenter.spawner.DespawnItemUI(items[i]);
        }
    }
}
