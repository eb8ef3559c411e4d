/*
 * Displays one tier of a single-recharge reward. SetData fills the amount and remaining-count
 * labels, then uses the tier's get_times, pick_times and max_times to pick which of the charge,
 * receive and claimed buttons are shown. It then builds reward previews and binds the two button
 * clicks. Previews are keyed by list index and spawned once per index, so later SetData calls keep
 * the existing slots without refilling them. OnDestroy hands every spawned preview back to the
 * spawner.
 */
using st.net.NetBase;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ChargeSingleItemUI : MonoBehaviour
{
    public UILabel diamondNum;
    public UILabel buyTimeNum;
    public GameObject chargeBtn;
    public GameObject receiveBtn;
    public GameObject hasBtn;
    public UIGrid itemGrid;

    /// <summary>
    /// Maps a reward index to its spawned preview. HideItems and OnDestroy index it from 0 to
    /// Count-1, which relies on SetData adding keys in order from 0.
    /// </summary>
    private Dictionary<int, ItemUI> itemsItemUI = new Dictionary<int, ItemUI>();
    private List<EquipmentInfo> rewardList = new List<EquipmentInfo>();

    /// <summary>
    /// Reads the manager's current info on every access rather than caching it.
    /// </summary>
    protected SingleRechargeInfo curSingleRechargeInfo
    {
        get
        {
            return GameCenter.rechargeRewardMng.CurSingleRechargeInfo;
        }
    }

    public void SetData(single_des _info)
    {
        if (_info != null)
        {
            if(diamondNum != null)
            {
                // Replacement text 16 has its "#0#" placeholder filled with the tier's type. If
                // that config entry is missing, the label keeps its previous text.
                TextReplaceConfigRef replaceData = ConfigMng.Instance.GetTextReplaceConfigRef(16);
                if(replaceData != null)
                {
                    diamondNum.text = "[b]" + replaceData.textReplace.Replace("#0#", _info.type.ToString());
                }
                
            }
            if(buyTimeNum != null)
            {
                // Shows remaining over maximum: max_times 5 and get_times 2 give "3/5".
                buyTimeNum.text = "[b]" + (_info.max_times - _info.get_times).ToString() + "/" + _info.max_times.ToString();
            }
            if(chargeBtn != null)
            {
                // Charge is hidden first, so only the branches below that want it turn it back on.
                // If get_times exceeds max_times, no branch matches and the receive and claimed
                // buttons keep their earlier state.
                chargeBtn.SetActive(false);
            }
            if(_info.get_times == 0)
            {
                if(receiveBtn != null)
                {
                    receiveBtn.SetActive(false);
                }
                if(hasBtn != null)
                {
                    hasBtn.SetActive(false);
                }
                if(chargeBtn != null)
                {
                    chargeBtn.SetActive(true);
                }
            }
            else if(_info.get_times < _info.max_times)
            {
                // More recharges than claims means a reward is waiting, e.g. get 2 and pick 1
                // shows receive. Charge stays hidden in that case.
                if(_info.get_times > _info.pick_times)
                {
                    if(receiveBtn != null)
                    {
                        receiveBtn.SetActive(true);
                    }
                    if(hasBtn != null)
                    {
                        hasBtn.SetActive(false);
                    }
                }
                else
                {
                    if(receiveBtn != null)
                    {
                        receiveBtn.SetActive(false);
                    }
                    if(hasBtn != null)
                    {
                        hasBtn.SetActive(false);
                    }
                    if(chargeBtn != null)
                    {
                        chargeBtn.SetActive(true);
                    }
                }
            }
            else if(_info.get_times == _info.max_times)
            {
                // The cap is reached, so charge stays hidden. Receive is shown while claims lag
                // behind recharges; otherwise the claimed marker is shown.
                if(_info.get_times > _info.pick_times)
                {
                    if(receiveBtn != null)
                    {
                        receiveBtn.SetActive(true);
                    }
                    if(hasBtn != null)
                    {
                        hasBtn.SetActive(false);
                    }
                }
                else
                {
                    if(receiveBtn != null)
                    {
                        receiveBtn.SetActive(false);
                    }
                    if(hasBtn != null)
                    {
                        hasBtn.SetActive(true);
                    }
                }
            }

            // The reward list is rebuilt from products on every call, with id and count cast to
            // int.
            rewardList.Clear();
            for(int i = 0; i < _info.products.Count; i++)
            {
                rewardList.Add(new EquipmentInfo((int)_info.products[i].item_id, (int)_info.products[i].item_num, EquipmentBelongTo.PREVIEW));
            }

            for (int i = 0; i < rewardList.Count; i++)
            {
                EquipmentInfo info = rewardList[i];
                // A slot is only spawned and filled for an index seen for the first time.
                if (!itemsItemUI.ContainsKey(i))
                {
                    ItemUI itemui = GameCenter.spawner.SpawnItemUI(itemGrid.transform, Vector3.zero, Vector3.one);
                    itemui.FillInfo(info);
                    itemsItemUI.Add(i, itemui);
                }
                if (itemGrid != null)
                {
                    itemGrid.Reposition();
                }
            }

            // The closure captures _info and the rewardList field. Assigning onClick with "="
            // replaces the previous handler, so repeated SetData calls leave one handler per
            // button.
            UIEventListener.Get(receiveBtn).onClick = (go) =>
            {
                GameCenter.rechargeRewardMng.C2S_RequestReceiveSingleReward((int)_info.type,rewardList);
            };
            UIEventListener.Get(chargeBtn).onClick = (go) =>
            {
                GameCenter.uIMng.HideGUI(GUIType.SINGLERECHARGE);
                GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE);
            };
        }
    }
    /// <summary>
    /// Hides the previews without returning them to the spawner.
    /// </summary>
    void HideItems()
    {
        for (int i = 0; i < itemsItemUI.Count; i++)
        {
            if (itemsItemUI[i] != null)
            {
                itemsItemUI[i].gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Returns each live preview to the spawner's pool when this row is destroyed.
    /// </summary>
    void OnDestroy()
    {
        for (int i = 0; i < itemsItemUI.Count; i++)
        {
            if (itemsItemUI[i] != null)
            {
                GameCenter.spawner.DespawnItemUI(itemsItemUI[i]);
            }
        }
    }
}
