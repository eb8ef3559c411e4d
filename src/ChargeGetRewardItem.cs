/*
 * Shows one reward row for either the login bonus or the growth fund: a description, the reward
 * icons, and one of three markers (claim button, claimed mark, wait button). Each SetData overload
 * stores its info and fills the text. It then spawns icons through the matching RefItem overload
 * and picks the marker from counters held on GameCenter.rechargeRewardMng. Awake wires the claim
 * button to OnClickGetReward, which uses the inspector-set type to choose which stored info to
 * send. Icons come from GameCenter.spawner and are handed back in OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChargeGetRewardItem : MonoBehaviour {

    public UILabel des;
    public GameObject receiveBtn;
    public GameObject hasGot;
    public GameObject waitBtn;
    public UIGrid grid;
    /// <summary>
    /// Must match the SetData overload used on this row, because OnClickGetReward chooses between
    /// loginRewardInfo and chargeGrowInfo from this value alone.
    /// </summary>
    public ChargeRewardType type;

    /// <summary>
    /// Set only by SetData; while it is null, RefreshLoginRed returns without doing anything.
    /// </summary>
    protected ChargeLoginRewardInfo loginRewardInfo;
    protected ChargeGrowInfo chargeGrowInfo;

    /// <summary>
    /// Icons keyed by position in the reward list. RefItem adds keys in order starting at 0, so the
    /// keys are always 0..Count-1, and OnDestroy relies on that when it indexes by count.
    /// </summary>
    private Dictionary<int, ItemUI> loginItems = new Dictionary<int, ItemUI>();
    private Dictionary<int, ItemUI> growItems = new Dictionary<int, ItemUI>();
    
    void Awake()
    {
        if (receiveBtn != null)
        {
            // Bound once here rather than in SetData, so later SetData calls never rebind the
            // claim button.
            UIEventListener.Get(receiveBtn.gameObject).onClick = OnClickGetReward;
        }
    }

    /// <summary>
    /// 登录红利使用的接口
    /// </summary>
    /// <param name="_info"></param>
    public void SetData(ChargeLoginRewardInfo _info)
    {
        // A null info leaves the stored info, the text and every marker as they were.
        if (_info != null)
        {
            loginRewardInfo = _info;
            if (des != null)
            {
                // The [b] prefix is NGUI bold markup placed in front of the configured
                // description.
                des.text = "[b]" + _info.Des;
            }
            RefreshLoginRed();  // 设置物品

            // 下面开始，设置领取状态相关的信息
            if (GameCenter.rechargeRewardMng.LoginRedSort != 0) // 如果红利开启
            {
                // Reached days and claimed rewards are single counters. A row counts as claimed
                // when its ID is at or below the last claimed ID, so this check treats claiming as
                // following ID order. Example: with LoginRedReach 5 and LoginRedReward 3, a row
                // with Day 4 and ID 3 shows the claimed mark, while Day 4 and ID 4 goes on to the
                // preId check.
                if (loginRewardInfo.Day <= GameCenter.rechargeRewardMng.LoginRedReach)  // 如果已累计到该天数
                {
                    if (loginRewardInfo.ID <= GameCenter.rechargeRewardMng.LoginRedReward)  // 如果已领取
                    {
                        if (receiveBtn != null)
                        {
                            receiveBtn.SetActive(false); // 领取红利按钮
                        }
                        if (hasGot != null)
                        {
                            hasGot.SetActive(true);      // 已领取标记
                        }
                        if (waitBtn != null)
                        {
                            waitBtn.SetActive(false);   // 前往充值按钮
                        }
                    }
                    else if (loginRewardInfo.ID > GameCenter.rechargeRewardMng.LoginRedReward)    // 如果未领取
                    {
                        // Only a reached but unclaimed row needs the config; its preId tells
                        // whether the row before it is claimed. Example: with LoginRedReward 3, ID
                        // 4 and preId 3 shows the claim button, but ID 5 and preId 4 shows the
                        // wait button, because 4 > 3.
                        ChargeLoginRedRewardRef tempRef = ConfigMng.Instance.GetChargeLoginRef(loginRewardInfo.ID);
                        if (tempRef != null)
                        {
                            if (tempRef.preId <= GameCenter.rechargeRewardMng.LoginRedReward) // 上一个领取了
                            {
                                if (receiveBtn != null)
                                {
                                    receiveBtn.SetActive(true); // 领取红利按钮
                                }
                                if (hasGot != null)
                                {
                                    hasGot.SetActive(false);      // 已领取标记
                                }
                                if (waitBtn != null)
                                {
                                    waitBtn.SetActive(false);   // 前往充值按钮
                                }
                            }
                            else if (tempRef.preId > GameCenter.rechargeRewardMng.LoginRedReward)   // 上一个没领取
                            {
                                if (receiveBtn != null)
                                {
                                    receiveBtn.SetActive(false); // 领取红利按钮
                                }
                                if (hasGot != null)
                                {
                                    hasGot.SetActive(false);      // 已领取标记
                                }
                                if (waitBtn != null)
                                {
                                    waitBtn.SetActive(true);  // 前往充值按钮
                                }
                            }
                        }
                        else
                        {
                            // When the config row is missing, the three markers keep whatever
                            // state they had before this call.
                            Debug.LogError("登录红利表中找不到id为：" + loginRewardInfo.ID + " 的配置");
                        }
                    }
                }
                else    // 累计都还没有达到这里
                {
                    // Day not reached yet: all three markers are hidden, the same as when the
                    // bonus is off.
                    if (receiveBtn != null)
                    {
                        receiveBtn.SetActive(false); // 领取红利按钮
                    }
                    if (hasGot != null)
                    {
                        hasGot.SetActive(false);      // 已领取标记
                    }
                    if (waitBtn != null)
                    {
                        waitBtn.SetActive(false);   // 前往充值按钮 
                    }
                }
            }
            else // 如果红利活动不开启，所有状态关闭
            {
                if (receiveBtn != null)
                {
                    receiveBtn.SetActive(false); // 领取红利按钮
                }
                if (hasGot != null)
                {
                    hasGot.SetActive(false);      // 已领取标记
                }
                if (waitBtn != null)
                {
                    waitBtn.SetActive(false);   // 前往充值按钮
                }
            }
            
        }
    }
    /// <summary>
    /// 成长基金使用的接口
    /// </summary>
    /// <param name="_info"></param>
    public void SetData(ChargeGrowInfo _info)
    {
        if (_info != null)
        {
            chargeGrowInfo = _info;
            if (des != null)
            {
                des.text = "[b]" + _info.Des;
            }
            RefreshGrow();

            // 下面开始，设置领取状态相关的信息
            if (GameCenter.rechargeRewardMng.GrowSort != 0) // 如果成长基金开启
            {
                // Same rules as the login bonus, with Level compared to GrowReach and ID compared
                // to GrowReward.
                if (chargeGrowInfo.Level <= GameCenter.rechargeRewardMng.GrowReach)  // 如果已达到该等级
                {
                    if (chargeGrowInfo.ID <= GameCenter.rechargeRewardMng.GrowReward)  // 如果已领取
                    {
                        if (receiveBtn != null)
                        {
                            receiveBtn.SetActive(false); // 领取红利按钮
                        }
                        if (hasGot != null)
                        {
                            hasGot.SetActive(true);      // 已领取标记
                        }
                        if (waitBtn != null)
                        {
                            waitBtn.SetActive(false);   // 前往充值按钮
                        }
                    }
                    else if (chargeGrowInfo.ID > GameCenter.rechargeRewardMng.GrowReward)    // 如果未领取
                    {
                        // Example: with GrowReward 2, ID 3 and preId 2 shows the claim button; if
                        // preId were 3, the wait button would show instead.
                        ChargeGrowRewardRef tempRef = ConfigMng.Instance.GetChargeGrowRef(chargeGrowInfo.ID);
                        if (tempRef != null)
                        {
                            if (tempRef.preId <= GameCenter.rechargeRewardMng.GrowReward) // 上一个领取了
                            {
                                if (receiveBtn != null)
                                {
                                    receiveBtn.SetActive(true); // 领取红利按钮
                                }
                                if (hasGot != null)
                                {
                                    hasGot.SetActive(false);      // 已领取标记
                                }
                                if (waitBtn != null)
                                {
                                    waitBtn.SetActive(false);   // 前往充值按钮
                                }
                            }
                            else if (tempRef.preId > GameCenter.rechargeRewardMng.GrowReward)   // 上一个没领取
                            {
                                if (receiveBtn != null)
                                {
                                    receiveBtn.SetActive(false); // 领取红利按钮
                                }
                                if (hasGot != null)
                                {
                                    hasGot.SetActive(false);      // 已领取标记
                                }
                                if (waitBtn != null)
                                {
                                    waitBtn.SetActive(true);  // 前往充值按钮
                                }
                            }
                        }
                        else
                        {
                            // A missing config row leaves the markers in their earlier state.
                            Debug.LogError("成长基金表中找不到id为：" + chargeGrowInfo.ID + " 的配置");
                        }
                    }
                }
                else    // 等级都还没有达到这里
                {
                    if (receiveBtn != null)
                    {
                        receiveBtn.SetActive(false); // 领取红利按钮
                    }
                    if (hasGot != null)
                    {
                        hasGot.SetActive(false);      // 已领取标记
                    }
                    if (waitBtn != null)
                    {
                        waitBtn.SetActive(false);   // 前往充值按钮 
                    }
                }
            }
            else // 如果红利活动不开启，所有状态关闭
            {
                if (receiveBtn != null)
                {
                    receiveBtn.SetActive(false); // 领取红利按钮
                }
                if (hasGot != null)
                {
                    hasGot.SetActive(false);      // 已领取标记
                }
                if (waitBtn != null)
                {
                    waitBtn.SetActive(false);   // 前往充值按钮
                }
            }

        }
    }

    // 登录红利刷新接口
    public void RefreshLoginRed()
    {
        // Guards calls made before SetData has stored any info.
        if (loginRewardInfo == null)
            return;

        RefItem(loginRewardInfo);
    }

    /// <summary>
    /// Creates one icon for each reward position that has none yet and fills it with that reward. A
    /// position that already has an icon is skipped, so that icon keeps the item it was first
    /// filled with. An empty reward list spawns nothing and does not reposition the grid.
    /// </summary>
    private void RefItem(ChargeLoginRewardInfo _info)
    {
        for (int i = 0; i < _info.rewardList.Count; i ++ )
        {
            EquipmentInfo equipInfo = _info.rewardList[i];
            if (!loginItems.ContainsKey(i))
            {
                // Spawned under the grid so that Reposition lays it out; these icons go back to
                // the spawner in OnDestroy.
                ItemUI tempItem = GameCenter.spawner.SpawnItemUI(grid.transform, Vector3.zero, Vector3.one, true);
                tempItem.FillInfo(equipInfo);
                loginItems.Add(i, tempItem);
            }
            if (grid != null)
            {
                // Runs once per position, so the grid is laid out again after each icon is added.
                grid.Reposition();
            }
        }
    }
    /// <summary>
    /// 成长基金刷新接口
    /// </summary>
    public void RefreshGrow()
    {
        if (chargeGrowInfo == null)
            return;

        RefItem(chargeGrowInfo);
    }

    /// <summary>
    /// Same as the login overload but stores icons in growItems. A row given both kinds of data
    /// therefore keeps two separate icon sets under the same grid.
    /// </summary>
    private void RefItem(ChargeGrowInfo _info)
    {
        for (int i = 0; i < _info.rewardList.Count; i++)
        {
            EquipmentInfo equipInfo = _info.rewardList[i];
            if (!growItems.ContainsKey(i))
            {
                ItemUI tempItem = GameCenter.spawner.SpawnItemUI(grid.transform, Vector3.zero, Vector3.one, true);
                tempItem.FillInfo(equipInfo);
                growItems.Add(i, tempItem);
            }
            if (grid != null)
            {
                grid.Reposition();
            }
        }
    }

    /// <summary>
    /// 领取红利
    /// </summary>
    /// <param name="_obj"></param>
    public void OnClickGetReward(GameObject _obj)
    {
            // The default case sends no request.
            switch (type)
            {
                case ChargeRewardType.ChargeLoginReward:
                    GameCenter.rechargeRewardMng.C2S_AskGetRedReward(loginRewardInfo);
                    break;
                case ChargeRewardType.ChargeGrowReward:
                    GameCenter.rechargeRewardMng.C2S_AskGetGrowReward(chargeGrowInfo);
                    break;
                default:
                    break;
            }
    }

    void OnDestroy()
    {
        // Indexing by count works because the keys are 0..Count-1. Unity compares destroyed
        // objects equal to null, so icons already torn down are skipped.
        for (int i = 0; i < loginItems.Count; i++)
        {
            if (loginItems[i] != null)
            {
                GameCenter.spawner.DespawnItemUI(loginItems[i]);
            }
        }
        // Growth icons are returned the same way, after the login icons.
        for (int i = 0; i < growItems.Count; i++)
        {
            if (growItems[i] != null)
            {
                GameCenter.spawner.DespawnItemUI(growItems[i]);
            }
        }
    }
}
