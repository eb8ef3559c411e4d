/*
 * Drives the first-recharge reward window, which has two stages: a first charge (reward entry id
 * 1) and a repeat charge (reward entry id 2). Awake asks the server for the recharge state. The
 * manager's events, bound in HandEvent, then call Refresh. Refresh reads the manager's charge
 * count, charge id and reward state, picks the reward entry, and toggles which panel and button
 * are visible. It then rebuilds the reward icons and the model preview. The receive buttons send
 * the selected entry back to the server, and the charge buttons switch to the recharge page.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChargeFirstWnd : GUIBase
{
    public GameObject firstObj;
    public GameObject againObj;
    public GameObject first;//第一标题
    public GameObject firstReceive;
    public GameObject again;//第二标题
    public GameObject againReceive;
    public GameObject entourageObj;
    public UITexture entourage;
    public GameObject weaponObj;
    public UITexture weapon;//武器
    public GameObject mountObj;
    public UITexture mount;//坐骑
    public UIGrid grid;
    public ItemUI itemui;//物品奖励

    /// <summary>
    /// Set only by Refresh, and it is the entry both receive buttons submit. It stays null until
    /// the first refresh, so clicks before then do nothing. RefFirstCharge and RefAgainCharge also
    /// return early while it is null.
    /// </summary>
    protected FirstChargeInfo curFirstChargeInfo;
    protected FirstChargeInfo curAgainChargeInfo;
    /// <summary>
    /// Reward icons keyed by their index in rewardList. They are created once and reused on later
    /// refreshes, so HideItems can rely on the keys running from 0 to Count-1.
    /// </summary>
    private Dictionary<int, ItemUI> items = new Dictionary<int, ItemUI>();

    private void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;

        // Sent before the events are bound in HandEvent. The window only shows content once
        // OnFirstChargeEvent or OnFirstSuccUpdate reaches Refresh.
        GameCenter.rechargeRewardMng.C2S_RequestRecharge();

        if (first != null)
        {
            UIEventListener.Get(first.gameObject).onClick = OnClickFirstBtn;
        }
        if (firstReceive != null)
        {
            UIEventListener.Get(firstReceive.gameObject).onClick = OnClickReceiveBtn;
        }
        if (again != null)
        {
            UIEventListener.Get(again.gameObject).onClick = OnClickAgainBtn;
        }
        if (againReceive != null)
        {
            UIEventListener.Get(againReceive.gameObject).onClick = OnClickAgainReceiveBtn;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnClose()
    {
        // Only the entourage preview gets its model cleaned on close; the mount preview texture is
        // left as it is.
        if (entourage != null)
        {
            Load3DObject load3D = entourage.GetComponent<Load3DObject>();
            if (load3D != null)
            {
                load3D.CleanModel();
            }
        }

        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            // Both events lead to the same full refresh, so it does not matter which update the
            // server sends.
            GameCenter.rechargeRewardMng.OnFirstChargeEvent += Refresh;
            GameCenter.rechargeRewardMng.OnFirstSuccUpdate += Refresh;
        }
        else
        {
            GameCenter.rechargeRewardMng.OnFirstChargeEvent -= Refresh;
            GameCenter.rechargeRewardMng.OnFirstSuccUpdate -= Refresh;
        }
    }

    #region 点击事件
    private void OnClickFirstBtn(GameObject _obj)
    {
        // Hides this window and registers it as the window to return to. Then it opens the
        // recharge page, so the player comes back here after charging.
        GameCenter.uIMng.HideGUI(GUIType.CHARGEREWARD);
        InventoryUtility.SetNextWndType(GUIType.CHARGEREWARD, SubGUIType.NONE);
        GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE, GUIType.NONE);
    }
    private void OnClickReceiveBtn(GameObject _obj)
    {
        // The charge buttons and the receive buttons are both visible across states, so this guard
        // only matters before the first Refresh.
        if (curFirstChargeInfo != null)
        {
            GameCenter.rechargeRewardMng.C2S_RequestFirstAgain(curFirstChargeInfo);
        }
    }
    private void OnClickAgainBtn(GameObject _obj)
    {
        GameCenter.uIMng.HideGUI(GUIType.CHARGEREWARD);
        InventoryUtility.SetNextWndType(GUIType.CHARGEREWARD, SubGUIType.NONE);
        GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE, GUIType.NONE);

    }
    private void OnClickAgainReceiveBtn(GameObject _obj)
    {
        // Submits the same field as the first receive button. In the repeat-charge state, Refresh
        // has already set that field to the id 2 entry.
        if (curFirstChargeInfo != null)
        {
            GameCenter.rechargeRewardMng.C2S_RequestFirstAgain(curFirstChargeInfo);
        }
    }
    #endregion

    private void Refresh()
    {
        // A charge count below 1 means nothing has been charged. The first panel shows with its
        // charge button, and the receive button is hidden.
        if (GameCenter.rechargeRewardMng.ChargeTimes < 1)//未首充
        {
            curFirstChargeInfo = GameCenter.rechargeRewardMng.firstChargeList.Find(info => info.id == 1);
            if (firstReceive != null)
            {
                firstReceive.SetActive(false);
            }
            if (first != null)
            {
                first.SetActive(true);
            }
            if (firstObj != null)
            {
                firstObj.SetActive(true);
            }
            if (againObj != null)
            {
                againObj.SetActive(false);
            }
            RefFirstCharge();
        }
        else if (GameCenter.rechargeRewardMng.ChargeFirstID == 1)
        {
            // State 1 after the first charge means the reward can be claimed. The charge title is
            // swapped for the receive button on the same first panel.
            if (GameCenter.rechargeRewardMng.FirstRewardState == 1)//首充可领
            {
                curFirstChargeInfo = GameCenter.rechargeRewardMng.firstChargeList.Find(info => info.id == 1);
                if (firstReceive != null)
                {
                    firstReceive.SetActive(true);
                }
                if (first != null)
                {
                    first.SetActive(false);
                }
                if (firstObj != null)
                {
                    firstObj.SetActive(true);
                }
                if (againObj != null)
                {
                    againObj.SetActive(false);
                }
                RefFirstCharge();
            }
            else if (GameCenter.rechargeRewardMng.FirstRewardState == 2)//首充已领
            {
                // The first reward has been claimed, so the window moves to the repeat-charge
                // panel (entry id 2). It shows the charge prompt there, not the receive button.
                curFirstChargeInfo = GameCenter.rechargeRewardMng.firstChargeList.Find(info => info.id == 2);
                if (again != null)
                {
                    again.SetActive(true);
                }
                if (againReceive != null)
                {
                    againReceive.SetActive(false);
                }
                if (firstObj != null)
                {
                    firstObj.SetActive(false);
                }
                if (againObj != null)
                {
                    againObj.SetActive(true);
                }
                RefAgainCharge();
            }
        }
        else if (GameCenter.rechargeRewardMng.ChargeFirstID == 2)//重复充值
        {
            // A repeat charge with a claimable reward shows the receive button on the repeat
            // panel.
            if (GameCenter.rechargeRewardMng.FirstRewardState == 1)//重复充值部分可领
            {
                curFirstChargeInfo = GameCenter.rechargeRewardMng.firstChargeList.Find(info => info.id == 2);
                if (again != null)
                {
                    again.SetActive(false);
                }
                if (againReceive != null)
                {
                    againReceive.SetActive(true);
                }
                if (firstObj != null)
                {
                    firstObj.SetActive(false);
                }
                if (againObj != null)
                {
                    againObj.SetActive(true);
                }
                RefAgainCharge();
            }
            else if (GameCenter.rechargeRewardMng.FirstRewardState == 2)//重复充值已领
            {
                // Both stages are claimed, so the window closes itself. Any other mix of id and
                // state leaves the current display unchanged.
                CloseUI();
            }
        }
    }

    /// <summary>
    /// 首充
    /// </summary>
    private void RefFirstCharge()
    {
        if (curFirstChargeInfo == null)
        {
            return;
        }

        // Hiding everything first handles a shorter reward list. For example, if 5 icons were
        // shown and the new list has 3, RefItem reactivates indices 0 to 2 and indices 3 and 4
        // stay hidden.
        HideItems();
        RefItem(curFirstChargeInfo);

        if (entourage != null)
        {
            GameCenter.previewManager.TryPreviewSingelEntourage(curFirstChargeInfo.Entourage, entourage);
        }
    }
    /// <summary>
    /// 重复充值
    /// </summary>
    private void RefAgainCharge()
    {
        if (curFirstChargeInfo == null)
        {
            return;
        }

        HideItems();
        RefItem(curFirstChargeInfo);

        // The mount preview is built from constant arguments plus the main player's info. It does
        // not depend on the selected reward entry.
        MountInfo moutninfo = new MountInfo(1, 60006, null, GameCenter.mainPlayerMng.MainPlayerInfo);

        if (mount != null)
        {
            GameCenter.previewManager.TryPreviewMount(moutninfo, mount, ActorAnimFSM.EventType.Idle);
        }
    }

    /// <summary>
    /// 刷新物品项
    /// </summary>
    /// <param name="_info"></param>
    private void RefItem(FirstChargeInfo _info)
    {
        for (int i = 0; i < _info.rewardList.Count; i++)
        {
            EquipmentInfo info = _info.rewardList[i];
            // The first use of an index clones the template into the grid with zero offset and
            // unit scale. Later uses only refill and reactivate the existing icon.
            if (!items.ContainsKey(i))
            {
                ItemUI item = GameObject.Instantiate<ItemUI>(itemui);
                item.transform.parent = grid.transform;
                item.transform.localPosition = Vector3.zero;
                item.transform.localScale = Vector3.one;

                item.ShowTooltip = true;

                item.FillInfo(info);
                items.Add(i, item);

            }
            else
            {
                items[i].FillInfo(info);
                items[i].gameObject.SetActive(true);
            }
            if (grid != null)
            {
                // Runs inside the loop, so the grid is laid out again after each icon is added or
                // shown.
                grid.Reposition();
            }
        }
    }

    private void SetBtn()
    {

    }

    /// <summary>
    /// 隐藏奖励项
    /// </summary>
    private void HideItems()
    {
        // Looping with an int index works only because RefItem adds keys in order 0, 1, 2, and so
        // on. A gap in the keys would make items[i] throw.
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i] != null)
            {
                items[i].gameObject.SetActive(false);
            }
        }
    }

}
