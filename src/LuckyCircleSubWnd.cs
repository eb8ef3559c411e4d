/*
 * Drives the lucky wheel window. It draws the remaining time, spins left, the VIP requirement and
 * diamond costs from the server's gamble info, and requests a spin when the card button is
 * clicked. Init runs in Awake and in OnOpen from the cached towerInfo, and again on each
 * LuckyCircleTimesOn event. TowerRewardOn passes the won items to the play stage for the reward
 * effect. The remaining time is redrawn every 1800 frames, and the window hides itself once
 * HereTime reaches zero.
 */
using st.net.NetBase;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class LuckyCircleSubWnd : GUIBase
{
    /// <summary>
    /// A reused list of reward previews, cleared on each reward event.
    /// </summary>
    private List<EquipmentInfo> info = new List<EquipmentInfo>();
    protected List<GameObject> trueThing = new List<GameObject>();

    public GameObject flashShow;

    #region 界面四个刷新

    ///剩余时间
    public UILabel leftTime;
    ///玩的次数
    public UILabel activitytimes;
    ///vip等级
    public UILabel vipLevel;

    public GameObject vipObj;
    ///抽奖花费
    public UILabel costDiamonds;
    ///旋转一次所需要的花费
    public UILabel hightDiamonds;

    public GameObject increatVipLevel;
    public GameObject getCard;

    public GameObject totalDiamondGameObject;
    #endregion
    
    #region 事件

    private StringBuilder timeShow = new StringBuilder(128);

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.randomChestMng.LuckyCircleTimesOn += Init;
            GameCenter.randomChestMng.TowerRewardOn +=ShowReward;
           
        }
        else
        {
            GameCenter.randomChestMng.LuckyCircleTimesOn -= Init;
            GameCenter.randomChestMng.TowerRewardOn -= ShowReward;

           
        }
    }
    #endregion
    
    private void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;


        if (getCard != null)
        {
            UIEventListener.Get(getCard).onClick = OnGetCard;
        }

        if (increatVipLevel != null)
        {
            UIEventListener.Get(increatVipLevel).onClick = IncreaseVip;
        }
        // Draws immediately if gamble info arrived before the window was created.
        if (GameCenter.randomChestMng.towerInfo != null)
        {
            Init(GameCenter.randomChestMng.towerInfo);
        }
    }

    private void Update()
    {
        // Runs every 1800 frames, which is about 30 seconds at 60 frames per second. Init also
        // refreshes the time immediately.
        if (Time.frameCount % 1800 == 0)
        {
            RefreshTime();
        }
    }

    #region 增加vip等级
    private void IncreaseVip(GameObject go)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE, GUIType.NONE);
    }
    #endregion

    #region 得到一张塔牌
    private void OnGetCard(GameObject go)
    {
        GameCenter.randomChestMng.C2S_AskTurnAround();
    }
    #endregion

    #region virtual函数

    protected override void OnOpen()
    {
        base.OnOpen();
        if (GameCenter.randomChestMng.towerInfo != null)
        {
            Init(GameCenter.randomChestMng.towerInfo);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
    #endregion
    
    private void RefreshTime()
    {
        // The builder is reused, so it is emptied before the formatted remaining time is appended.
        timeShow.Remove(0, timeShow.Length);
        timeShow.Append(TimeStamp.TimeHowLong(GameCenter.randomChestMng.HereTime));
        if (leftTime != null)
        {
            leftTime.text = timeShow.ToString();
        }
        // A remaining time of zero or less hides this window.
        if (GameCenter.randomChestMng.HereTime <= 0)
            GameCenter.uIMng.HideGUI(GUIType.JACKETPOTLUCKYCIRCLE);
    }

    private void Init(pt_ret_gamble_info_e124 _info)
    {
        RefreshTime();
        if (activitytimes != null)
            activitytimes.text = (6 - _info.times).ToString();

        if (costDiamonds != null)
            costDiamonds.text = _info.cost.ToString();
        if (hightDiamonds != null)
            hightDiamonds.text = _info.high.ToString();

        if (vipLevel != null)
            vipLevel.text = _info.vip.ToString();
        //判断vip等级是否大于角色vip等级；或绑定钻石和钻石和不足以支撑一次摇奖；则跳转到充值界面；反之，可以直接超点一次摇奖；

        if (GameCenter.mainPlayerMng.MainPlayerInfo.CurVipLevel < _info.vip ||
            GameCenter.mainPlayerMng.MainPlayerInfo.DiamondCount+GameCenter.mainPlayerMng.MainPlayerInfo.BindDiamondCount<_info.cost)
        {
            if (increatVipLevel != null)
                increatVipLevel.SetActive(true);
            if (getCard != null)
                getCard.SetActive(false);
        }
        else
        {
            if (increatVipLevel != null)
                increatVipLevel.SetActive(false);
            if (getCard != null)
                getCard.SetActive(true);
        }


        // When times reaches 6, the cached towerInfo is cleared, so later Awake or OnOpen calls
        // skip Init. The spin button and cost widgets are hidden even if the check above enabled
        // getCard.
        if (_info.times == 6)
        {
            GameCenter.randomChestMng.towerInfo = null;
            if (totalDiamondGameObject != null)
                totalDiamondGameObject.SetActive(false);
            if (getCard != null)
                getCard.SetActive(false);
            if (vipObj != null)
                vipObj.gameObject.SetActive(false);
        }
    }
    private void ShowReward(List<id_list> list_Id, int num)
    {
        info.Clear();
        for (int i = 0; i < list_Id.Count; i++)
        {
            // Each preview uses item id 5 with the count num. list_Id only decides how many
            // previews are made.
            EquipmentInfo b = new EquipmentInfo(5,num,EquipmentBelongTo.PREVIEW);
            info.Add(b);
        }
        // The gift effect type is set before the stage shows the rewards. Nothing is shown when
        // the current stage is not a PlayGameStage.
        GameCenter.inventoryMng.gifttype = GiftType.EffctCommon;

        if (info != null)
        {
            PlayGameStage stage = GameCenter.curGameStage as PlayGameStage;
            if (stage != null)
                stage.RandomBoxReward(info);
        }

    }
}
