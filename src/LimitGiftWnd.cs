/*
 * Previews a limited gift's rewards and starts its purchase. OnEnable reads the charge config's
 * preview drop id and keeps drop entries whose first required profession is the main player's or
 * 0. Each kept entry becomes a preview EquipmentInfo. Refresh shows these in spawned ItemUI
 * widgets that are reused by index. Recharge sends the purchase request only when LimitNum is 0,
 * and otherwise shows client message 467.
 */
using UnityEngine;
using System.Collections.Generic;

public class LimitGiftWnd : MonoBehaviour
{
    public UIGrid itemGrid;
    public GameObject rechargeBtn;

    protected List<EquipmentInfo> rewardList = new List<EquipmentInfo>();

    private Dictionary<int, ItemUI> items = new Dictionary<int, ItemUI>();

    void Awake()
    {
        UIEventListener.Get(rechargeBtn.gameObject).onClick = Recharge;
    }

    void Start()
    {
    }

    private void OnDestroy()
    {
        // Keys run from 0 to Count-1, because Refresh adds them in index order starting at 0.
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i] != null)
            {
                GameCenter.spawner.DespawnItemUI(items[i]);
            }
        }
    }

    void OnEnable()
    {
        rewardList.Clear();

        List<DropContentRef> dropItemList = ConfigMng.Instance.GetDropItemListByDropId(ConfigMng.Instance.GetChargeRef(GameCenter.rechargeMng.limitGiftId).preview);
        List<DropContentRef> tmpList = null;
        if (dropItemList != null)
        {
            tmpList = dropItemList.FindAll(delegate (DropContentRef temp)
            {
                // Entries with an empty profNeededList are excluded, because the Count check runs
                // before the index is read.
                return temp.profNeededList.Count > 0 && (temp.profNeededList[0] == GameCenter.mainPlayerMng.MainPlayerInfo.Prof || temp.profNeededList[0] == 0);
            });
        }
        else
        {
            Debug.LogError("掉落表中找不到：" + ConfigMng.Instance.GetChargeRef(GameCenter.rechargeMng.limitGiftId).preview + " 的掉落id配置。");
        }
        if (tmpList != null)
        {
            for (int i = 0; i < tmpList.Count; ++i)
            {
                int itemId = tmpList[i].rewardItemId;
                int itemNum = tmpList[i].rewardNum;

                rewardList.Add(new EquipmentInfo(itemId, itemNum, EquipmentBelongTo.PREVIEW));
            }
        }

        if (rewardList != null)
        {
            Refresh();
        }
    }

    private void Refresh()
    {
        for (int i = 0; i < rewardList.Count; i++)
        {
            EquipmentInfo equip = rewardList[i];

            // Existing widgets are refilled, so reopening with a changed list updates them.
            // Widgets at indexes past the new list's length keep their old contents and
            // visibility.
            if (!items.ContainsKey(i))
            {
                ItemUI item = GameCenter.spawner.SpawnItemUI(itemGrid.transform, Vector3.zero, Vector3.one);
                item.FillInfo(equip);
                items.Add(i, item);
            }
            else
            {
                items[i].FillInfo(equip);
            }
            items[i].gameObject.SetActive(true);
            items[i].ShowTooltip = true;
        }
        if (itemGrid != null)
        {
            itemGrid.Reposition();
        }
    }

    private void Recharge(GameObject _obj)
    {
        if (GameCenter.rechargeMng.LimitNum == 0)
        {
            GameCenter.rechargeMng.C2S_RequestRecharge(GameCenter.rechargeMng.limitGiftId);
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(467);
        }
    }
}
