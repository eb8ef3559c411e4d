/*
 * Renders one festival login tier from a loginact_des record, reusing a pool of spawned ItemUI
 * slots for its products that only grows, and returning every slot to the spawner when destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 节日登录活动的一档：type 为需要的登录天数，显示奖励；达到天数且未领取时显示领取按钮，已领取显示已领。
/// </summary>
public class ExchangeFestivalUI : MonoBehaviour
{
    public UILabel needDaysLab;
    public UIGrid itemGrid;
    public GameObject receiveBtn;
    public GameObject hasGetObj;
    protected List<ItemUI> items = new List<ItemUI>();

    public void SetDataFestival(st.net.NetBase.loginact_des _info, int _loginDays, int _diamonds)
    {
        if (_info == null)
        {
            return;
        }
        // Any nonzero picked value counts as claimed.
        bool picked = _info.picked != 0;
        // Progress reads current/needed, e.g. 3 login days on a 5-day tier shows 3/5; the button
        // appears once days reach the tier and it is unclaimed.
        if (needDaysLab != null) needDaysLab.text = _loginDays + "/" + _info.type;
        if (receiveBtn != null) receiveBtn.SetActive(!picked && _loginDays >= _info.type);
        // The click handler is replaced on each call and sends the tier's needed days as its key.
        if (receiveBtn != null) UIEventListener.Get(receiveBtn).onClick = x => GameCenter.rechargeRewardMng.C2S_RequestReceiveFestival((int)_info.type);
        if (hasGetObj != null) hasGetObj.SetActive(picked);
        for (int i = 0; i < _info.products.Count; i++)
        {
            // A slot is spawned only when the pool is shorter than the product list; slots are
            // never removed here.
            if (items.Count <= i)
            {
                items.Add(GameCenter.spawner.SpawnItemUI(itemGrid.transform, Vector3.zero, Vector3.one, true));
            }
            items[i].FillInfo(new EquipmentInfo((int)_info.products[i].item_id, (int)_info.products[i].item_num, EquipmentBelongTo.PREVIEW));
        }
        // Slots left over from a longer earlier list are cleared and disabled, not despawned.
        for (int i = _info.products.Count; i < items.Count; i++)
        {
            items[i].CleanData2Disable();
        }
        // Asks the grid to lay out its children again after the slots change.
        itemGrid.repositionNow = true;
    }

    void OnDestroy()
    {
        for (int i = 0; i < items.Count; i++)
        {
            GameCenter.spawner.DespawnItemUI(items[i]);
        }
    }
}
