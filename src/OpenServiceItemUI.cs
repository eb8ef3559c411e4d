/*
 * Displays one reward tier of an opening-server activity: the reward description, the reward item
 * icons for the player's class, and a claim state. The main window pools these rows and calls
 * SetOpenServiceData with the activity info and the tier index. RefreshRewardItem builds the icons
 * from the drop table and reuses spawned ItemUI objects across refreshes. OnDestroy returns them
 * to the spawner.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 开服活动中 类似 std :vector<OpenServiceNeedType> 中的内容 在遍历中生成
/// </summary>
public class OpenServiceItemUI : MonoBehaviour
{
    public UIGrid grid;

    public UILabel rewardDes;

    /// <summary>
    /// 可以领取
    /// </summary>
    public GameObject canObj;

    /// <summary>
    /// 已经领取
    /// </summary>
    public GameObject hasObj;

    protected OpenServiceInfo openServiceInfo;

    /// <summary>
    /// Pool of spawned reward icons, reused by index on each refresh and despawned in OnDestroy.
    /// </summary>
    private List<ItemUI> rewardItems = new List<ItemUI>();

    /// <summary>
    /// _index picks the same position in RewardDes and Parameter. Each list is bounds-checked on
    /// its own, so a missing description still lets the tier's icons and claim state show.
    /// </summary>
    public void SetOpenServiceData(OpenServiceInfo _info , int _index)
    {
        if (_info != null)
        {
            if (rewardDes != null && _info.RewardDes.Count > _index)
            {
                rewardDes.text = _info.RewardDes[_index];
            }

            if (_info.Parameter.Count > _index)
            {              
                OpenServiceNeedType _need = _info.Parameter[_index];
                if (_need != null)
                {
                    RefreshRewardItem(_need);
                    //客户端写死了 要和 服务器同步 当时 类型定义 某些服务器中有的字段 客户端没有做
                    if (_need.minRank == 0 && _need.maxRank == 0)
                    {
                        // For example, MyValue 500 and otherNeed 300 make the tier reachable. If
                        // its id is not yet in HaveGetRewardList, canObj shows; once the id is
                        // listed, hasObj shows. When MyValue is below otherNeed, both stay hidden
                        // whether or not the id is listed.
                        bool _isCanGet = _info.MyValue >=  _need.otherNeed ;
                        bool _isGet = _info.HaveGetRewardList.Contains(_need.id);

                        if (hasObj != null)
                        {
                            hasObj.SetActive( _isGet && _isCanGet );
                        }

                        if (canObj != null)
                        {
                            canObj.SetActive( !_isGet && _isCanGet );
                        }

                        //点击按钮点击
                        if (canObj != null)
                        {
                            // The click sends the activity type and tier id to the server. Using
                            // "=" replaces the handler from an earlier refresh of this pooled row.
                            UIEventListener.Get(canObj.gameObject).onClick = (go) =>
                            {
                                GameCenter.openServiceMng.C2S_AskGetLevelReward(_info.Type, _need.id);
                            };
                        }
                    }
                    else
                    {
                        // Rank tiers hide both claim objects, so a pooled row that last showed a
                        // threshold tier does not keep its old state.
                        if (hasObj != null)
                        {
                            hasObj.SetActive(false);
                        }
                        if (canObj != null)
                        {
                            canObj.SetActive(false);
                        }
                    }
                }  
            }
        }
    }

    private void RefreshRewardItem(OpenServiceNeedType _info)
    {
        int prof = GameCenter.mainPlayerMng.MainPlayerInfo.Prof;
        List<EquipmentInfo> allEquipment = new List<EquipmentInfo>();
        List<DropContentRef> equipRewards = ConfigMng.Instance.GetDropItemListByDropId(_info.RewardId);

        //筛选该职业奖励
        List<DropContentRef> profEquipReardList = null;

        if (equipRewards != null)
        {
            // Keeps drop entries whose first class requirement is the player's class or 0. An
            // entry with an empty class list is dropped, and only the first listed class is
            // checked.
            profEquipReardList =
                equipRewards.FindAll(
                    temp => temp.profNeededList.Count > 0 && (temp.profNeededList[0] == prof || temp.profNeededList[0] == 0));
        }
        else
        {
            Debug.LogError("掉落表中找不到：" + _info.RewardId + " 的掉落id配置。");
        }

        if (profEquipReardList != null)
        {
            for (int i = 0; i < profEquipReardList.Count; ++i)
            {
                int itemId = profEquipReardList[i].rewardItemId;
                int itemNum = profEquipReardList[i].rewardNum;

                allEquipment.Add(new EquipmentInfo(itemId, itemNum, EquipmentBelongTo.PREVIEW));
            }
        }

        // All pooled icons are hidden first. Indices below the new count are then reshown and
        // refilled, and extra icons are spawned, so leftovers from a longer earlier tier stay
        // hidden.
        for (int i = 0; i < rewardItems.Count; ++i)
        {
            if (rewardItems[i] != null)
            {
                rewardItems[i].gameObject.SetActive(false);
            }
        }

        for (int i = 0; i < allEquipment.Count; ++i)
        {
            EquipmentInfo equipInfo = allEquipment[i];
            if (rewardItems.Count <= i)
            {
                ItemUI ui = GameCenter.spawner.SpawnItemUI(grid.transform, Vector3.zero, Vector3.one);
                ui.FillInfo(equipInfo);
                rewardItems.Add(ui);
            }
            else if (rewardItems[i] != null)
            {
                rewardItems[i].gameObject.SetActive(true);
                rewardItems[i].FillInfo(equipInfo);
            }
        }

        if (grid != null)
        {
            // Reposition lays the active icons out again after their count has changed.
            grid.Reposition();
        }
    }

    private void OnDestroy()
    {
        for (int i = 0; i < rewardItems.Count; i++)
        {
            if (rewardItems[i] != null)
            {
                GameCenter.spawner.DespawnItemUI(rewardItems[i]);
            }
        }
    }
}
