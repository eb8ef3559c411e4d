/*
 * Drives a recharge-offer window with three recharge buttons, a claim button, up to four reward
 * slots and two 3D previews. On open it looks up the reward entry with id 2, then sets button
 * state, price labels, models and reward slots in that order. The recharge buttons send fixed
 * recharge ids 1, 2 and 3, and the claim button sends back the entry found on open.
 * rechargeRewardMng raises OnFirstChargeEvent and OnFirstSuccUpdate to call Refresh again, which
 * swaps the recharge buttons for the claim button or closes the window. Closing clears both model
 * textures.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class NewRefillRechargeWnd : GUIBase
{
    /// <summary>
    /// 关闭按钮
    /// </summary>
    public GameObject closeBtn;
    /// <summary>
    /// 领取按钮
    /// </summary>
    public GameObject receiveBtn;
    /// <summary>
    /// 充值按钮小
    /// </summary>
    public GameObject rechargeBtn6;
    public UILabel label6;
    /// <summary>
    /// 充值按钮中
    /// </summary>
    public GameObject rechargeBtn30;
    public UILabel label30;
    /// <summary>
    /// 充值按钮大
    /// </summary>
    public GameObject rechargeBtn68;
    public UILabel label68;

    /// <summary>
    /// Fixed slots for the rewards; RefItem fills them by list position, and rewards past the array
    /// length are not shown.
    /// </summary>
    public ItemUI[] itemUIObj = new ItemUI[4];

    public UITexture leftTexture;
    public UITexture rightTexture;

    /// <summary>
    /// 当前的神兽等级
    /// </summary>
    public int mountLevel = 1;
    /// <summary>
    /// 当前的神兽ID
    /// </summary>
    public int mountItemId = 1;

    /// <summary>
    /// The reward entry with id 2 from firstChargeList, found on each open; it stays null if no
    /// entry has that id.
    /// </summary>
    protected FirstChargeInfo curFirstChargeInfo;

    /// <summary>
    /// Slots that RefItem has already filled, keyed by reward index, so later refreshes reuse them.
    /// </summary>
    private Dictionary<int, ItemUI> items = new Dictionary<int, ItemUI>();
    /// <summary>
    /// The three button ids are both the recharge ids sent to the server and the RechargeDict keys
    /// for the price labels: 1 for the small button, 2 for the middle and 3 for the large.
    /// </summary>
    private int firstID = 1;
    private int twoID = 2;
    private int threeID = 3;

    private void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = OnClickClose;
        }
        if (rechargeBtn6 != null)
        {
            UIEventListener.Get(rechargeBtn6).onClick = OnClickRecharge6;
        }
        if (rechargeBtn30 != null)
        {
            UIEventListener.Get(rechargeBtn30).onClick = OnClickRecharge30;
        }
        if (rechargeBtn68 != null)
        {
            UIEventListener.Get(rechargeBtn68).onClick = OnClickRecharge68;
        }
        if (receiveBtn != null)
        {
            UIEventListener.Get(receiveBtn).onClick = OnClickReceive;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Find returns null if no entry has id 2, and the reward slots are then left as they are.
        curFirstChargeInfo = GameCenter.rechargeRewardMng.firstChargeList.Find(info => info.id == 2);
        Refresh();
        Refmoney();
        RefModel();
        if (curFirstChargeInfo != null)
        {
            RefItem(curFirstChargeInfo);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
        if (leftTexture != null)
        {
            // Each texture's Load3DObject drops its model on close, and RefModel loads it again on
            // the next open.
            Load3DObject load3DObj = leftTexture.GetComponent<Load3DObject>();
            if (load3DObj != null)
            {
                load3DObj.CleanModel();
            }
        }
        if (rightTexture != null)
        {
            Load3DObject load3DObj = rightTexture.GetComponent<Load3DObject>();
            if (load3DObj != null)
            {
                load3DObj.CleanModel();
            }
        }
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind == true)
        {
            // Both events lead to Refresh, so a recharge or a claim result updates the buttons
            // while the window is open.
            GameCenter.rechargeRewardMng.OnFirstChargeEvent += Refresh;
            GameCenter.rechargeRewardMng.OnFirstSuccUpdate += Refresh;
        }
        else
        {
            GameCenter.rechargeRewardMng.OnFirstChargeEvent -= Refresh;
            GameCenter.rechargeRewardMng.OnFirstSuccUpdate -= Refresh;
        }
    }

    private void OnClickClose(GameObject obj)
    {
        GameCenter.uIMng.HideGUI(GUIType.NEWREFILLRECHARGEWND);
    }

    private void OnClickRecharge6(GameObject obj)
    {
        // Asks for the recharge with id 1.
        GameCenter.rechargeMng.C2S_RequestRecharge(firstID);
    }

    private void OnClickRecharge30(GameObject obj)
    {
        GameCenter.rechargeMng.C2S_RequestRecharge(twoID);
    }

    private void OnClickRecharge68(GameObject obj)
    {
        GameCenter.rechargeMng.C2S_RequestRecharge(threeID);
    }

    private void OnClickReceive(GameObject obj)
    {
        // Claims the id 2 entry shown in OnOpen.
        if (curFirstChargeInfo != null)
        {
            GameCenter.rechargeRewardMng.C2S_RequestFirstAgain(curFirstChargeInfo);
        }
    }

    private void Refresh()
    {
        // ChargeFirstID 1 with state 2 shows the three recharge buttons and hides the claim
        // button. ChargeFirstID 2 with state 1 does the opposite, and ChargeFirstID 2 with state 2
        // closes the window. Any other pair leaves the buttons as they are.
        if (GameCenter.rechargeRewardMng.ChargeFirstID == 1)
        {
            if (GameCenter.rechargeRewardMng.FirstRewardState == 2)
            {
                if (rechargeBtn6 != null)
                {
                    rechargeBtn6.SetActive(true);
                }
                if (rechargeBtn30 != null)
                {
                    rechargeBtn30.SetActive(true);
                }
                if (rechargeBtn68 != null)
                {
                    rechargeBtn68.SetActive(true);
                }
                if (receiveBtn != null)
                {
                    receiveBtn.SetActive(false);
                }
            }
        }
        else if (GameCenter.rechargeRewardMng.ChargeFirstID == 2)
        {
            if (GameCenter.rechargeRewardMng.FirstRewardState == 1)
            {
                if (rechargeBtn6 != null)
                {
                    rechargeBtn6.SetActive(false);
                }
                if (rechargeBtn30 != null)
                {
                    rechargeBtn30.SetActive(false);
                }
                if (rechargeBtn68 != null)
                {
                    rechargeBtn68.SetActive(false);
                }
                if (receiveBtn != null)
                {
                    receiveBtn.SetActive(true);
                }
            }
            else if (GameCenter.rechargeRewardMng.FirstRewardState == 2)
            {
                GameCenter.uIMng.HideGUI(GUIType.NEWREFILLRECHARGEWND);
            }
        } 
    }

    private void RefItem(FirstChargeInfo _info)
    {
        // Fills slot i with reward i. The first fill also records the slot in items, and later
        // opens refill the same slot through the dictionary. Each used slot is then shown with its
        // tooltip enabled.
        for (int i = 0; i < _info.rewardList.Count; ++i)
        {
            EquipmentInfo item = _info.rewardList[i];
            if (i < itemUIObj.Length && itemUIObj[i] != null)
            {
                if (!items.ContainsKey(i))
                {
                    itemUIObj[i].FillInfo(item);
                    items.Add(i, itemUIObj[i]);
                }
                else
                {
                    items[i].FillInfo(item);
                }

                items[i].gameObject.SetActive(true);
                items[i].ShowTooltip = true;
            }
        }
    }

    private void RefModel()
    {
        if (leftTexture != null)
        {
            Load3DObject load3DObj = leftTexture.GetComponent<Load3DObject>();
            if (load3DObj != null)
            {
                // The left texture always loads the Entourage type, whatever the player's state.
                load3DObj.LoadModel(NGUI3DType.Entourage);
            }
        }

        // Builds a mount description from the public level and item id fields for the current
        // player, and previews it idling on the right texture.
        MountInfo mountInfo = new MountInfo(mountLevel, mountItemId, null, GameCenter.mainPlayerMng.MainPlayerInfo);
        if (rightTexture != null)
        {
            GameCenter.previewManager.TryPreviewMount(mountInfo, rightTexture, ActorAnimFSM.EventType.Idle);
        }
    }

    private void Refmoney()
    {
        if (GameCenter.RechargeDict.ContainsKey(firstID))
        {
            // Each RechargeDict value holds fields separated by '|', and only the first field, the
            // price, is shown. For example, "30|2" puts "30" on the label.
            string[] rechargeInfo = GameCenter.RechargeDict[firstID].Split('|');
            if (rechargeInfo.Length >= 1)   // 价格|价格显示类型
            {
                string money = rechargeInfo[0];
                if (label6 != null)
                {
                    label6.text = money;
                }
            }
            else
            {
                UnityEngine.Debug.LogError("RechargeDict Param Error! ---" + GameCenter.RechargeDict[firstID]);
            }
        }
        // Same lookup and split for id 2, the middle button's price.
        if (GameCenter.RechargeDict.ContainsKey(twoID))
        {
            string[] rechargeInfo = GameCenter.RechargeDict[twoID].Split('|');
            if (rechargeInfo.Length >= 1)   // 价格|价格显示类型
            {
                string money = rechargeInfo[0];
                if (label30 != null)
                {
                    label30.text = money;
                }
            }
            else
            {
                UnityEngine.Debug.LogError("RechargeDict Param Error! ---" + GameCenter.RechargeDict[twoID]);
            }
        }
        // Same lookup and split for id 3, the large button's price.
        if (GameCenter.RechargeDict.ContainsKey(threeID))
        {
            string[] rechargeInfo = GameCenter.RechargeDict[threeID].Split('|');
            if (rechargeInfo.Length >= 1)   // 价格|价格显示类型
            {
                string money = rechargeInfo[0];
                if (label68 != null)
                {
                    label68.text = money;
                }
            }
            else
            {
                UnityEngine.Debug.LogError("RechargeDict Param Error! ---" + GameCenter.RechargeDict[threeID]);
            }
        }
    }
}
