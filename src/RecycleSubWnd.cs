/*
 * Shows the items queued for recycling, held in inventoryMng.recycleDictionary, across the fixed
 * ItemUI slots, along with the value they return. OnOpen subscribes, clears the queue and switches
 * the bag to Recycle mode. OnClose unsubscribes, and OnDisable clears the queue as well. The
 * recycle button sends C2S_Recycle and then raises CleanRecycle. Its handler, CleanItem, plays the
 * effect on filled slots before the refresh empties them, so the effect lands on the items just
 * recycled.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class RecycleSubWnd : SubWnd
{
    /// <summary>
    /// Sets the display capacity. RefreshItem refuses to draw a queue larger than this array.
    /// </summary>
    public ItemUI[] items = new ItemUI[8];

    public GameObject ReturnItem;
    public UILabel returnExp;

    public UIButton recycleBut;
    public UIButton quickRecycleBut;

    public GameObject Effect;

    void Start()
    {
        if (null != recycleBut)
        {
            UIEventListener.Get(recycleBut.gameObject).onClick = this.OnClickRecycleBut;
        }
        if (null != quickRecycleBut)
        {
            UIEventListener.Get(quickRecycleBut.gameObject).onClick = this.OnClickQuickRec;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        GameCenter.inventoryMng.OnSelectRecycle += this.RefreshItem;
        GameCenter.inventoryMng.CleanRecycle += CleanItem;
        GameCenter.inventoryMng.recycleDictionary.Clear();
        GameCenter.inventoryMng.CurBagFunType = BagFunType.Recycle;
        RefreshItem();
    }

    protected override void OnClose()
    {
        base.OnClose();
        GameCenter.inventoryMng.CleanRecycle -= CleanItem;
        GameCenter.inventoryMng.OnSelectRecycle -= this.RefreshItem;
    }
    void OnDisable() { GameCenter.inventoryMng.recycleDictionary.Clear(); this.RefreshItem(); }

    public void CleanItem()
    {
        GameCenter.inventoryMng.recycleDictionary.Clear();
        PlayEff();
        RefreshItem();
    }

    private void RefreshItem()
    {
        List<EquipmentInfo> cur = new List<EquipmentInfo>();
        int num = 0;
        // Every queued item is shown, but add_dress items add nothing to the return value, which
        // is Price times stack count.
        foreach (var p in GameCenter.inventoryMng.recycleDictionary.Values)
        {
            EquipmentInfo info = new EquipmentInfo(p.EID, EquipmentBelongTo.PREVIEW);
            info = p;
            cur.Add(info);
            if (info.ActionType == EquipActionType.add_dress)
            {
                continue;
            }
            num += info.Price * info.StackCurCount;
        }
        // An oversized queue is logged and leaves the slots unchanged.
        if (cur.Count > items.Length)
        {
            Debug.LogError("回收物品过多！");
            return;
        }
        for (int i = 0; i < cur.Count; ++i)
        {
            if (null != items[i])
            {
                items[i].FillInfo(cur[i]);
                items[i].isrecycle = true;
                items[i].ShowTooltip = false;
            }
        }
        // Slots after the last queued item are cleared so earlier selections do not linger.
        for (int j = cur.Count; j < items.Length; j++)
        {
            items[j].FillInfo(null);
        }

        if (GameCenter.inventoryMng.recycleDictionary.Count > 0)
        {
            if (null != ReturnItem) ReturnItem.SetActive(true);
            // The return shown is ten times the summed price. For example, price 3 with a stack of
            // 2 shows 60.
            if (null != returnExp)
                returnExp.text = (num * 10).ToString();
        }
        else if (null != ReturnItem) ReturnItem.SetActive(false);
    }

    private void PlayEff()
    {
        foreach (var item in items)
        {
            if (null != item && !item.IsEmtpy)
            {
                // Each non-empty slot gets its own copy of Effect, parented to the slot and
                // centred on it with the prefab's scale.
                GameObject go = UnityEngine.Object.Instantiate<GameObject>(Effect);
                go.transform.parent = item.transform;
                go.transform.localPosition = UnityEngine.Vector3.zero;
                go.transform.localScale = Effect.transform.localScale;
                go.SetActive(true);
            }
        }
    }

    private void OnClickRecycleBut(GameObject obj)
    {
        // An empty queue sends nothing.
        if (GameCenter.inventoryMng.recycleDictionary.Count > 0)
        {
            GameCenter.inventoryMng.C2S_Recycle();
            if (null != GameCenter.inventoryMng.CleanRecycle)
                GameCenter.inventoryMng.CleanRecycle();
        }
    }
    private void OnClickQuickRec(GameObject obj)
    {
        // Quick recycle only raises OnQuickRecycle, so its behaviour depends on whoever
        // subscribed.
        if (null != GameCenter.inventoryMng.OnQuickRecycle)
            GameCenter.inventoryMng.OnQuickRecycle();
    }
}
