/*
 * One row of the installment recharge list. It shows the entry's type and its reward items, and on
 * click hands the entry to the owner's callback through UIEventListener.parameter.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChargeRepeatItemUI : MonoBehaviour
{
    public GameObject repeatObj;
    public UILabel selectLab;
    public UIGrid itemGrid;
    Dictionary<int, ItemUI> itemsItemUI = new Dictionary<int, ItemUI>();
    List<EquipmentInfo> rewardList = new List<EquipmentInfo>();

    public void SetData(st.net.NetBase.repeat_des _info,UIEventListener.VoidDelegate _callback)
    {
        if (_info != null)
        {
            if (selectLab != null)
            {
                selectLab.text = _info.type.ToString();
            }
            // Rebuilt on every call as preview-only EquipmentInfo from the entry's products.
            rewardList.Clear();
            for (int i = 0; i < _info.products.Count; i++)
            {
                rewardList.Add(new EquipmentInfo((int)_info.products[i].item_id, (int)_info.products[i].item_num, EquipmentBelongTo.PREVIEW));
            }

            for (int j = 0; j < rewardList.Count; j++)
            {
                EquipmentInfo info = rewardList[j];
                // An ItemUI is spawned and filled only for an index that has none yet. Slots that
                // already exist are not refilled by this loop.
                if (!itemsItemUI.ContainsKey(j))
                {
                    ItemUI item = GameCenter.spawner.SpawnItemUI(itemGrid.transform, Vector3.zero, Vector3.one, true);
                    item.FillInfo(info);
                    itemsItemUI.Add(j, item);
                }

                if (itemGrid != null)
                {
                    itemGrid.Reposition();
                }
            }
            // Removing before adding keeps the callback subscribed once across repeated SetData
            // calls. The parameter lets the callback tell which entry was clicked.
            UIEventListener.Get(repeatObj).onClick -= _callback;
            UIEventListener.Get(repeatObj).onClick += _callback;
            UIEventListener.Get(repeatObj).parameter = _info;
        }

    }
    void OnDestroy()
    {
        // Keys were added from 0 upward, so indexing 0..Count-1 reaches every spawned ItemUI to
        // return it to the spawner.
        for (int j = 0; j < itemsItemUI.Count; j++)
        {
            if (itemsItemUI[j] != null)
            {
                GameCenter.spawner.DespawnItemUI(itemsItemUI[j]);
            }
        }
    }
}
