/*
 * Fills one reward row for either reward system and marks it claimable only when the manager's
 * red-point list contains the reward's ID; clicking the first state object sends the claim
 * request.
 */
using UnityEngine;

/// <summary>
/// 英雄觉醒(星级)奖励、战力奖励窗口的一行：描述、奖励物品与领取状态(可领取的在管理器的红点列表里)
/// </summary>
public class EquipHeroItem : MonoBehaviour
{
    public UILabel rewardDes;
    public ItemUIContainer container;
    /// <summary>按RewardState排列(可领取、已领取、不可领取)</summary>
    public GameObject[] stateObj;

    public void SetData(HeroAwakeRewardInfo _info)
    {
        Show(_info, GameCenter.commonHeroEquipMng.HeroAwakeRedPoint.Contains(_info.ID), RewardSystemType.HeroAwake);
    }

    public void SetData(GSRewardInfo _info)
    {
        Show(_info, GameCenter.commonHeroEquipMng.GsImpRedPoint.Contains(_info.ID), RewardSystemType.Gs);
    }

    protected void Show(RechargeRewardInfoBase _info, bool _canGet, RewardSystemType _type)
    {
        if (rewardDes != null) rewardDes.text = _info.des;
        if (container != null) container.RefreshItems(_info.rewardList, _info.rewardList.Count, _info.rewardList.Count);
        // Only CanGet or CannotGet is chosen here, so this code never picks the already-claimed
        // state.
        RewardState state = _canGet ? RewardState.CanGet : RewardState.CannotGet;
        for (int i = 0; i < stateObj.Length; i++)
        {
            // Object i is shown when the state's numeric value equals i + 1, so a state value of 3
            // shows stateObj[2] and hides the others.
            stateObj[i].SetActive((int)state == (i + 1));
        }
        // The handler is reassigned on every call, so only the latest reward's type and id are
        // sent.
        UIEventListener.Get(stateObj[0]).onClick = x => GameCenter.commonHeroEquipMng.C2S_ReqReceiveReward(_type, _info.id);
    }
}
