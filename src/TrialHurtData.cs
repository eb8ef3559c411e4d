/*
 * Represents one trial damage target from a server target_list entry: its id and whether its state
 * is 1. Name, group, required number and reward id come from the reward config looked up by that
 * id. RewardList turns the reward id into preview EquipmentInfo items. It filters the drop table's
 * entries down to those meant for the main player's profession.
 */
using st.net.NetBase;
using System.Collections.Generic;
using UnityEngine;

public class TrialHurtData
{
    public int id;
    public bool state;
    protected TargeTrewardRef refData;

    protected List<EquipmentInfo> rewardList = new List<EquipmentInfo>();

    public TrialHurtData(target_list info)
    {
        id = (int)info.id;
        state = (info.state == 1);
    }


    protected TargeTrewardRef RefDate
    {
        get
        {
            // The lookup runs on every access while refData is null.
            if (refData == null)
                return ConfigMng.Instance.GetTrialsRewardRef(id);
            return refData;
        }
    }

    public string TargetName
    {
        get { return RefDate == null ? string.Empty : RefDate.name; }
    }

    public int Group
    {
        // A missing config falls back to group 1.
        get { return RefDate == null ? 1 : RefDate.group; }
    }
    public int TargetNum
    {
        get { return RefDate == null ? 0 : RefDate.Num; }
    }
    public int RewardId
    {
        get { return RefDate == null ? 0 : RefDate.rewardId; }
    }
    public List<EquipmentInfo> RewardList
    {
        get
        {
            // The same list instance is cleared and refilled on each read, so a list returned
            // earlier changes too.
            rewardList.Clear();
            int prof = GameCenter.mainPlayerMng.MainPlayerInfo.Prof;
            List<DropContentRef> dropitem = ConfigMng.Instance.GetDropItemListByDropId(RewardId);
            List<DropContentRef> dropitemList = null;
            if (dropitem != null)
            {
                // Keeps entries whose first required profession is the player's own or 0, which
                // stands for any profession; entries with no profession are dropped. With prof 2,
                // entries [2], [0], [3] and [] keep only the first two.
                dropitemList = dropitem.FindAll(temp => temp.profNeededList.Count > 0 && (temp.profNeededList[0] == prof || temp.profNeededList[0] == 0));
            }
            else
            {
                // When the drop id is missing, an error is logged and the list comes back empty.
                Debug.LogError("掉落表中找不到："+RewardId+" 的掉落id配置。");
            }
            if (dropitemList != null)
            {
                for (int i = 0; i < dropitemList.Count; i++)
                {
                    int id = dropitemList[i].rewardItemId;
                    int num = dropitemList[i].rewardNum;
                    rewardList.Add(new EquipmentInfo(id, num, EquipmentBelongTo.PREVIEW));
                }
            }
            return rewardList;
        }
    }
}
