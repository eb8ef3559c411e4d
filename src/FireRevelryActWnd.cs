/*
 * Runs a fireworks event window. Opening asks the activity manager for the event data, and
 * RefreshFireData fills in the date range, the item the event consumes, a held/needed count and a
 * pooled grid of reward previews. The take button checks the inventory and then sends a take-part
 * request. The manager's result event calls PlaySuccessEffect, which redraws the held/needed
 * count. Preview items come from the shared spawner and are handed back to it in OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class FireRevelryActWnd : GUIBase
{

    public UIButton closeBtn;
    public UILabel endTimeLabel;
    public UIGrid itemGird;
    public UISprite consumeItemSp;
    public UILabel consumeItemNum;
    public UILabel consumeItemName;
    public UIButton takeBtn;

    protected pt_act_firework_happy_d294 data;
    /// <summary>
    /// Preview slots reused by index across refreshes; unused ones are hidden, not despawned, until
    /// OnDestroy.
    /// </summary>
    protected List<ItemUI> showItemList = new List<ItemUI>();

    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = TryClose;
        }
        if (takeBtn != null)
        {
            UIEventListener.Get(takeBtn.gameObject).onClick = OnClickTakeBtn;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        GameCenter.gmActivityMng.C2S_GetFireActData();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.gmActivityMng.OnGetFireRevelryActData += RefreshFireData;
            GameCenter.gmActivityMng.OnGetFireRevelryActDataResult += PlaySuccessEffect;
        }
        else
        {
            GameCenter.gmActivityMng.OnGetFireRevelryActData -= RefreshFireData;
            GameCenter.gmActivityMng.OnGetFireRevelryActDataResult -= PlaySuccessEffect;
        }
    }

    void OnClickTakeBtn(GameObject _go)
    {
        if (data != null)
        {
            // Requires at least need_num of item need_item in the inventory; otherwise client
            // message 12 is shown with that item id.
            if (GameCenter.inventoryMng.GetNumberByID((int)data.need_item) >= (int)data.need_num)
            {
                GameCenter.gmActivityMng.C2S_TakePartFireAct();
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(12, (int)data.need_item, true);
            }
        }
    }

    void RefreshFireData()
    {
        data = GameCenter.gmActivityMng.fireActData;

        if (data != null)
        {
            // A non-positive start or end time closes the window instead of drawing it.
            if (data.start_time > 0 && data.end_time > 0)
            {
                if (endTimeLabel != null)
                {
                    endTimeLabel.text = TimeStamp.TimeToDayString((int)data.start_time) + " ~ " + TimeStamp.TimeToDayString((int)data.end_time);
                }

                EquipmentRef ReTef = ConfigMng.Instance.GetEquipmentRef((int)data.need_item);
                if (consumeItemSp != null)
                {
                    // A missing equipment config leaves the sprite and name blank rather than
                    // failing.
                    consumeItemSp.spriteName = (ReTef != null) ? ReTef.item_res : string.Empty;
                }
                if (consumeItemName != null)
                {
                    consumeItemName.text = (ReTef != null) ? ReTef.name : string.Empty;
                }
                if (consumeItemNum != null)
                {
                    // Shows held/needed, so 3 held of 5 needed reads 3/5.
                    consumeItemNum.text = GameCenter.inventoryMng.GetNumberByID((int)data.need_item) + "/" + data.need_num;
                }

                for (int i = 0; i < showItemList.Count; i++)
                {
                    showItemList[i].gameObject.SetActive(false);
                }

                for (int i = 0; i < data.infos.Count; i++)
                {
                    if (showItemList.Count <= i)
                    {
                        // New slots are spawned directly under the grid only when the pool is
                        // shorter than the reward list.
                        ItemUI showItemUi = GameCenter.spawner.SpawnItemUI(itemGird.transform, Vector3.zero, Vector3.zero, true);
                        showItemList.Add(showItemUi);
                    }
                    if (showItemList[i] != null)
                    {
                        showItemList[i].gameObject.SetActive(true);
                        item_list tempInfo = data.infos[i];
                        if (tempInfo != null)
                        {
                            // Filled as preview-owned equipment info built from the entry's item
                            // id and count.
                            showItemList[i].FillInfo(new EquipmentInfo((int)tempInfo.item_id, (int)tempInfo.item_num, EquipmentBelongTo.PREVIEW));
                        }
                    }
                }

                if (itemGird != null)
                {
                    itemGird.Reposition();
                }
            }
            else
            {
                GameCenter.uIMng.HideGUI(GUIType.FIREREVELRYACTWND);
            }
        }
    }

    void PlaySuccessEffect()
    {
        UnityEngine.Debug.Log("抽取成功！！！");
        if (consumeItemNum != null && data != null)
        {
            // Only the count label is redrawn after a successful take; the reward grid keeps what
            // it showed.
            consumeItemNum.text = GameCenter.inventoryMng.GetNumberByID((int)data.need_item) + "/" + data.need_num;
        }
    }

    void OnDestroy()
    {
        // Returns every spawned slot to the spawner and empties the list.
        for (int i = 0; i < showItemList.Count; i++)
        {
            GameCenter.spawner.DespawnItemUI(showItemList[i]);
        }
        showItemList.Clear();
    }
}
