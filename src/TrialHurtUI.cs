/*
 * Shows one damage-target reward row: its target, a claim state and the reward items the player's
 * profession can receive. SetHurtNewData hides the three state objects and shows one of them,
 * chosen from the stored claim record or the day's damage. It then rebuilds the preview list from
 * the drop table and reuses a pool of item slots keyed by index. The claim button sends the row's
 * group and id to the server, and OnDestroy returns every pooled slot to the spawner.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrialHurtUI : MonoBehaviour
{
    public UILabel targetName;//目标名称
    public UILabel targetNum;//目标数量

    public UIGrid grid;

    public GameObject receiveBtn;
    public GameObject cannotBtn;
    public GameObject hasReceive;
    /// <summary>
    /// Pool of spawned item slots keyed by position; slots are reused across calls and released
    /// only in OnDestroy.
    /// </summary>
    Dictionary<int, ItemUI> itemsItemUI = new Dictionary<int, ItemUI>();

    protected List<EquipmentInfo> rewardList = new List<EquipmentInfo>();

    public void SetHurtNewData(TargeTrewardRef hurtData)
    {
        if (hurtData != null)
        {
            if (targetName != null)
            {
                targetName.text = hurtData.name;
            }

            if (targetNum != null)
            {
                targetNum.text = hurtData.Num.ToString();
            }

            // All three state objects start hidden, so only the one chosen below ends up visible.
            if (receiveBtn != null)
            {
                receiveBtn.SetActive(false);
            }

            if (cannotBtn != null)
            {
                cannotBtn.SetActive(false);
            }
            if (hasReceive != null)
            {
                hasReceive.SetActive(false);
            }
            // With a stored record, the claimed flag decides first and the record's TargetNum is
            // the threshold; without one, the config's Num is the threshold. For example, a
            // curDayHurt of 5000 against 3000 shows the claim button, and against 8000 it shows
            // the disabled one.
            TrialHurtData tempData = GameCenter.trialFarmMng.GetTrialHurtDicById(hurtData.Id);
            if (tempData != null)
            {
                if (tempData.state == true)            //0 未领取  1 已领取
                {
                    if (hasReceive != null)
                    {
                        hasReceive.SetActive(true);
                    }
                }
                else
                {
                    if (GameCenter.trialFarmMng.curDayHurt >= tempData.TargetNum)
                    {
                        if (receiveBtn != null)
                        {
                            receiveBtn.SetActive(true);
                        }
                        
                    }
                    else
                    {
                        if (cannotBtn != null)
                        {
                            cannotBtn.SetActive(true);
                        }
                    }
                }
            }
            else
            {
                if (GameCenter.trialFarmMng.curDayHurt >= hurtData.Num)
                {
                    if (receiveBtn != null)
                    {
                        receiveBtn.SetActive(true);
                    }
                    
                }
                else
                {
                    if (cannotBtn != null)
                    {
                        cannotBtn.SetActive(true);
                    }
                }
            }

            rewardList.Clear();

            int profession = GameCenter.mainPlayerMng.MainPlayerInfo.Prof;


            List<DropContentRef> tempList;

            tempList = ConfigMng.Instance.GetDropItemListByDropId(hurtData.rewardId);
            List<DropContentRef> equips=null;
            if (tempList != null)
            {
                // Keeps only drops whose first profession entry is the player's profession or 0;
                // entries with an empty profession list are left out.
                equips = tempList.FindAll(temp => { return temp.profNeededList.Count > 0 && (temp.profNeededList[0] == profession || temp.profNeededList[0] == 0); });
            }
            else
            {
                Debug.LogError("掉落表中找不到：" + hurtData.rewardId + " 的掉落id配置。");
            }

            if (equips != null)
            {
                for (int i = 0; i < equips.Count; i++)
                {
                    int itemId = equips[i].rewardItemId;
                    int num = equips[i].rewardNum;

                    // Each reward becomes preview-only equipment built from the drop's item id and
                    // count.
                    rewardList.Add(new global::EquipmentInfo(itemId, num, EquipmentBelongTo.PREVIEW));
                }
            }

            // Hiding every pooled slot first clears leftovers: if the last call showed 4 rewards
            // and this one has 2, slots 2 and 3 stay hidden.
            for (int i = 0; i < itemsItemUI.Count; i++)
                itemsItemUI[i].gameObject.SetActive(false);

            if (grid != null)
            {
                for (int i = 0; i < rewardList.Count; i++)
                {
                    EquipmentInfo soltData = rewardList[i];
                    if (!itemsItemUI.ContainsKey(i))
                    {
                        // New slots are spawned only for indices that are not yet in the pool.
                        ItemUI check = GameCenter.spawner.SpawnItemUI(grid.transform, Vector3.zero, Vector3.one, true);
                        check.FillInfo(soltData);
                        itemsItemUI.Add(i, check);
                    }
                    else
                    {
                        itemsItemUI[i].FillInfo(soltData);
                    }
                    itemsItemUI[i].gameObject.SetActive(true);
                }

                grid.Reposition();
            }

            if (receiveBtn != null)
            {
                // Assigning with = replaces the handler from an earlier call, so the claim request
                // uses only the latest row's group and id.
                UIEventListener.Get(receiveBtn).onClick = x =>
                    {
                        GameCenter.trialFarmMng.C2S_RequestReceiveTrialsHurt(hurtData.group, hurtData.Id);
                    };
            }
        }
    }

    void OnDestroy()
    {

        // Each pooled slot goes back to the spawner before the dictionary is cleared.
        Dictionary<int, ItemUI>.Enumerator itemUiIt = itemsItemUI.GetEnumerator();
        while (itemUiIt.MoveNext())
        {
            GameCenter.spawner.DespawnItemUI(itemUiIt.Current.Value);
        }
        itemUiIt.Dispose();
        itemsItemUI.Clear();
    }
}
