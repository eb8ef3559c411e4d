/*
 * Drives one reward entry in the reward panels. Inspector values pick its type and its key, a day
 * number or a player level. While enabled, it finds the matching reward info in
 * GameCenter.commonRewardMng and fills the item container, the description and the state objects.
 * Clicking sends a claim request for that key, and the manager's success events update only the
 * entry whose key matches.
 */
using System;
using UnityEngine;


public class CommonRewardItem : MonoBehaviour
{
    public UITimer timer;
    public UILabel rewardDes;
    public GameObject[] stateObj;
    public UIButton getBtn;
    public ItemUIContainer container;

    protected SevenDaysRewardInfo curSevenDaysRewardInfo;
    protected PlayerLevelRewardInfo curPlayerLevelRewardInfo;
    protected OnlineRewardInfo curOnlineRewardInfo;

    /// <summary>
    /// Matched against the Days and Level fields of the manager's reward lists.
    /// </summary>
    public int days = 1;
    public int playerLevel = 10;
    public int onlineID = 1;
    public RewardSystemType type = RewardSystemType.SevenDaysReward;

    void Awake()
    {
        if (getBtn != null)
        {
            UIEventListener.Get(getBtn.gameObject).onClick = ClickGetReward;
        }
        else
        {
            Debug.LogError("福利预制getBtn引用丢失");
        }
    }

    void OnEnable()
    {
        // Fills the entry before subscribing, and OnDisable removes the same handlers so a hidden
        // entry gets no events.
        Refresh();
        GameCenter.commonRewardMng.GetSevenDaysSuccessEvent += RefreshSevenDaysReward;
        GameCenter.commonRewardMng.GetPlayerLevelSuccessEvent += RefreshPlayerLevelReward;

    }
    void OnDisable()
    {
        GameCenter.commonRewardMng.GetSevenDaysSuccessEvent -= RefreshSevenDaysReward;
        GameCenter.commonRewardMng.GetPlayerLevelSuccessEvent -= RefreshPlayerLevelReward;

    }
    void Refresh()
    {
        if (type == RewardSystemType.SevenDaysReward)
        {
            // Find returns null when no entry matches these days, and the refresh methods then
            // return without changing the UI.
            curSevenDaysRewardInfo = GameCenter.commonRewardMng.sevenDaysInfoList.Find((info) => { return info.Days == days; });
            RefreshSevenDaysReward();
        }
        
        if (type == RewardSystemType.PlayerLevelReward)
        {
            curPlayerLevelRewardInfo = GameCenter.commonRewardMng.playerLevelInfoList.Find((info) => { return info.Level == playerLevel; });
            RefreshPlayerLevelReward();
        }        
    }

    public void RefreshSevenDaysReward()
    {
        if (curSevenDaysRewardInfo == null)
        {
            return;
        }
        //七天奖励
        container.RefreshItems(curSevenDaysRewardInfo.rewardList, curSevenDaysRewardInfo.rewardList.Count, curSevenDaysRewardInfo.rewardList.Count);
        rewardDes.text = "[b]" + curSevenDaysRewardInfo.RewardDes;
        SetBtn(curSevenDaysRewardInfo.rewardState);
    }

    public void RefreshPlayerLevelReward()
    {
        if (curPlayerLevelRewardInfo == null)
        {
            return;
        }
        //玩家等级奖励
        container.RefreshItems(curPlayerLevelRewardInfo.rewardList, curPlayerLevelRewardInfo.rewardList.Count, curPlayerLevelRewardInfo.rewardList.Count);
        // Icons are switched back on after the container refreshes, and this is done only for
        // level rewards.
        IconHideBug();
        rewardDes.text = "[b]" + curPlayerLevelRewardInfo.RewardDes;
        SetBtn(curPlayerLevelRewardInfo.rewardState);
    }

    public void ClickGetReward(GameObject _obj)
    {
        // Only the seven-day and player-level types send a claim, and any other type does nothing
        // on click.
        switch(type)
        {
            case RewardSystemType.SevenDaysReward:
                GameCenter.commonRewardMng.C2S_AskGetSevenDaysReward(days);
            break;
            case RewardSystemType.PlayerLevelReward:  
                GameCenter.commonRewardMng.C2S_AskGetPlayerLevelReward(playerLevel);
                break;
        }            
    }

    public void RefreshSevenDaysReward(SevenDaysRewardInfo _info)
    {
        // Events for other days are ignored. A match replaces the stored info with the event's
        // object and updates only the state display, not the items.
        if (curSevenDaysRewardInfo != null && _info.Days == curSevenDaysRewardInfo.Days)
        {
            this.curSevenDaysRewardInfo = _info;
            SetBtn(curSevenDaysRewardInfo.rewardState);
        }
    }

    public void RefreshPlayerLevelReward(PlayerLevelRewardInfo _info)
    {
        if (curPlayerLevelRewardInfo != null && _info.Level == curPlayerLevelRewardInfo.Level)
        {
            this.curPlayerLevelRewardInfo = _info;
            SetBtn(curPlayerLevelRewardInfo.rewardState);
        }
    }

    /// <summary>
    /// Each state object i is shown only when the state's numeric value equals i + 1. For example,
    /// value 2 shows stateObj[1] alone, and value 0 hides all of them.
    /// </summary>
    public void SetBtn(RewardState _state)
    {
        for (int i = 0; i < stateObj.Length; i ++)
        {
            stateObj[i].SetActive((int)_state == (i + 1));
        }
    }

    protected void IconHideBug()
    {
        // Walks girdDic by index from 0 to Count - 1.
        for (int i = 0; i < container.girdDic.Count; i++)
        {
            container.girdDic[i].itemIcon.gameObject.SetActive(true);

        }
    }
}
