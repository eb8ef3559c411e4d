/*
 * Shows the cumulative-recharge gift list and keeps its red-dot tip in step with the recharge
 * reward manager. Each time the window becomes active it asks the server for gift recharge data.
 * When the manager raises OnGiftChargeInfo, or the stored info raises OnGiftRechargeDate,
 * AllChargeRefresh reads CurGiftRechargeInfo, fills the time and amount labels, and reuses or
 * creates one ChargeGiftItemUI per list entry, keyed by index. Opening the window and the
 * manager's GMchargeRedPiontEvent both run RefGiftRedPoint. The styleA–D handlers each play the
 * tweens in slot 0–3 and then run that tab's refresh.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChargeGiftWnd : GUIBase
{
    /// <summary>
    /// Sets direction and speed in ResetAllToPlay: when false, tweens play forward over 0.75s; when
    /// true, they play backwards over 0.33s. AutoDisable also reads it and hides its object only
    /// when it is false.
    /// </summary>
    bool isReverse;

    public GameObject allChargeTip;             //下次充值福利－预购的红点提示

    public UILabel repeatChargeActTime;           //分期充值活动时间label
    public UILabel repeatCharge;                  //可领取分期钻石label
    public UIScrollView repeatChargeView;         //分期充值scrollview
    public UIPanel repeatChargePanel;             //分期充值panel
    public UIGrid repeatChargeGrid;               //分期充值grid
    public ChargeGiftItemUI repeatChargePrefab;          //分期充值item的prefab
    /// <summary>
    /// Saved in Awake so that SetAllChargePaneloffset always offsets from the panel's starting
    /// position, not from wherever an earlier offset left it.
    /// </summary>
    protected Vector3 repeatChargePanelLocalPosition;    //分期充值的panel的局部坐标
    /// <summary>
    /// Assigned only by AllChargeList from the manager and null before that. DayChargeList,
    /// DaySpendList and AllSpendList read HasStart from it, so AllChargeList must have run at least
    /// once before them.
    /// </summary>
    protected GiftRechargeInfo curGiftRechargeInfo;      //当前分期充值数据

    protected float panelValue;        //panel的当前偏移量
    protected int dayChargeNum;        //总共的数目
    protected int daySpendNum;
    protected int repeatChargeNum;
    protected int repearSpendNum;

    /// <summary>
    /// Four slots, one per tab, indexed by ResetAllToPlay: 0 daily charge, 1 daily spend, 2
    /// cumulative charge, 3 cumulative spend.
    /// </summary>
    TweenScale[] tScale = new TweenScale[4];

    TweenPosition[] tPosition = new TweenPosition[4];
    /// <summary>
    /// Second position tween per tab. ResetAllToPlay never plays slot 0.
    /// </summary>
    TweenPosition[] tPosition2 = new TweenPosition[4];

    //累计充值奖励领取缓存
    Dictionary<int, ChargeGiftItemUI> allChargeItems = new Dictionary<int, ChargeGiftItemUI>();

    /// <summary>
    /// Awake runs before OnEnable, so the panel's original position is captured before any refresh
    /// can move it.
    /// </summary>
    void Awake()
    {
        this.layer = GUIZLayer.TOPWINDOW;
        this.mutualExclusion = true;

        //each repeat
        repeatChargePanelLocalPosition = repeatChargePanel.transform.localPosition;
    }

    void Start()
    {
    }

    void OnEnable()
    {
        // The reply comes back through OnGiftChargeInfo, which HandEvent binds to AllChargeRefresh
        // to rebuild the list.
        GameCenter.rechargeRewardMng.C2S_RequestGiftRecharge();
    }
    protected override void OnOpen()
    {
        base.OnOpen();

        RefGiftRedPoint();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.rechargeRewardMng.OnGiftChargeInfo += AllChargeRefresh;
            GameCenter.rechargeRewardMng.GMchargeRedPiontEvent += RefGiftRedPoint;

            // curGiftRechargeInfo stays null until the first AllChargeList, so a bind before then
            // subscribes only to the manager events. Unbinding removes the handler from whichever
            // info object is current at that moment.
            if (curGiftRechargeInfo != null)
            {
                curGiftRechargeInfo.OnGiftRechargeDate += AllChargeRefresh;
            }

        }
        else
        {
            GameCenter.rechargeRewardMng.OnGiftChargeInfo -= AllChargeRefresh;
            GameCenter.rechargeRewardMng.GMchargeRedPiontEvent -= RefGiftRedPoint;
            if (curGiftRechargeInfo != null)
            {
                curGiftRechargeInfo.OnGiftRechargeDate -= AllChargeRefresh;
            }
        }
    }

    void ClickMe(GameObject go)
    {

    }

    void styleA()
    {   //每日充值
        ResetAllToPlay(0);

        DayChargeRefresh();
    }

    void styleB()
    {   //每日消耗
        ResetAllToPlay(1);

        DaySpendRefresh();
    }

    void styleC()
    {   //累计充值
        ResetAllToPlay(2);

        AllChargeRefresh();
    }

    void styleD()
    {   //累计消费
        ResetAllToPlay(3);

        AllSpendRefresh();
    }

    /// <summary>
    /// Example: with isReverse false and idx 2, scale and position tweens 2 get 0.75s and play
    /// forward, and tPosition2[2] plays forward too. With idx 0 the second position tween is
    /// skipped.
    /// </summary>
    void ResetAllToPlay(int idx)
    {
        if (!isReverse)
        {
            tScale[idx].duration = 0.75f;
            tPosition[idx].duration = 0.75f;
        }
        else
        {
            tScale[idx].duration = 0.33f;
            tPosition[idx].duration = 0.33f;
        }

        tScale[idx].Play(!isReverse);
        tPosition[idx].Play(!isReverse);
        if (idx != 0)
        {
            tPosition2[idx].Play(!isReverse);
        }
    }

    /// <summary>
    /// Deactivates go only during forward playback; during reverse playback go stays active.
    /// </summary>
    public void AutoDisable(GameObject go)
    {
        if (!isReverse)
        {
            go.SetActive(false);
        }
    }

    //每日充值
    void DayChargeRefresh()
    {
        DayChargeList();
        SetDayChargePaneloffset();
    }

    void DayChargeList()
    {
        if (curGiftRechargeInfo.HasStart != 0)
        {

        }
    }

    void SetDayChargePaneloffset()
    {
        int firstRewardId = GameCenter.rechargeRewardMng.UpdateRewardCanGet(GmRechargeType.DayCharge);
        if (firstRewardId > 1)
        {

        }
    }
    //每日消耗
    void DaySpendRefresh()
    {
        DaySpendList();
        SetDaySpendPaneloffset();
    }

    void DaySpendList()
    {
        if (curGiftRechargeInfo.HasStart != 0)
        {

        }
    }

    void SetDaySpendPaneloffset()
    {
        int firstRewardId = GameCenter.rechargeRewardMng.UpdateRewardCanGet(GmRechargeType.DaySpend);
        if (firstRewardId > 1)
        {

        }
    }

    //累计充值
    void AllChargeRefresh()
    {
        AllChargeList();
    }

    void AllChargeList()
    {
        // The current info is re-read on every refresh, so a replacement object on the manager is
        // picked up here.
        curGiftRechargeInfo = GameCenter.rechargeRewardMng.CurGiftRechargeInfo;
        // When HasStart is zero, the labels and existing items keep whatever they showed last.
        if (curGiftRechargeInfo.HasStart != 0)
        {
            repeatChargeActTime.text = curGiftRechargeInfo.StartTime + " ~ " + curGiftRechargeInfo.EndTime;
            repeatCharge.text = curGiftRechargeInfo.AllRecharge + "/diam";
            // Items are keyed by list index. An existing item is refilled and reactivated, and a
            // new one is created only for an index not seen before. If the list gets shorter,
            // items past its end are left as they are.
            for (int i = 0; i < curGiftRechargeInfo.AllRechargeList.Count; i++)
            {
                if (!allChargeItems.ContainsKey(i))
                {
                    ChargeGiftItemUI item = AllChargeCreateNew(curGiftRechargeInfo.AllRechargeList[i], repeatChargeGrid.transform);
                    // Each item receives its own entry together with the running total
                    // AllRecharge.
                    item.AllChargeSetData(curGiftRechargeInfo.AllRechargeList[i], curGiftRechargeInfo.AllRecharge);
                    allChargeItems.Add(i, item);
                }
                else
                {
                    allChargeItems[i].AllChargeSetData(curGiftRechargeInfo.AllRechargeList[i], curGiftRechargeInfo.AllRecharge);
                    allChargeItems[i].gameObject.SetActive(true);
                }
            }
            if (repeatChargeGrid != null)
            {
                // Reposition lays out both the newly created and the reactivated items in the
                // grid.
                repeatChargeGrid.Reposition();
            }
        }
    }

    /// <summary>
    /// Example: firstRewardId 4 with a 10-entry list gives 4 &lt; 8, so offset is 128*3 = 384. The
    /// clip offset y becomes 149.385 - 384 = -234.615, and the panel moves up 384 from its saved
    /// position. A firstRewardId of 9 falls to the else branch. A value of 1 or less changes
    /// nothing.
    /// </summary>
    void SetAllChargePaneloffset()
    {
        int firstRewardId = GameCenter.rechargeRewardMng.UpdateRewardCanGet(GmRechargeType.AllCharge);
        if (firstRewardId > 1)
        {
            if (firstRewardId < curGiftRechargeInfo.AllRechargeList.Count - 2)//如果是已领最后一个，保持在最底部
            {
                float offset = 128 * (firstRewardId - 1);
                repeatChargePanel.clipOffset = new Vector2(0, 149.385f - offset);
                repeatChargePanel.transform.localPosition = new Vector3(repeatChargePanelLocalPosition.x,
                                                           repeatChargePanelLocalPosition.y + offset,
                                                           repeatChargePanelLocalPosition.z);
            }
            else
            {
                // Dragging to y = 1 moves the view to its bottom end. This only applies when the
                // content is taller than the view.
                if (repeatChargeView.shouldMoveVertically)
                { repeatChargeView.SetDragAmount(0.01f, 1f, false); }
            }
        }
    }

    //累计消费
    void AllSpendRefresh()
    {
        AllSpendList();
        SetAllSpendPaneloffset();
    }

    void AllSpendList()
    {
        if (curGiftRechargeInfo.HasStart != 0)
        {

        }
    }

    void SetAllSpendPaneloffset()
    {
        int firstRewardId = GameCenter.rechargeRewardMng.UpdateRewardCanGet(GmRechargeType.AllSpend);
        if (firstRewardId > 1)
        {

        }
    }

    public ChargeGiftItemUI DayChargeCreateNew(st.net.NetBase.gift_des _info, Transform _parent)
    {
        return null;
    }

    public ChargeGiftItemUI DaySpendCreateNew(st.net.NetBase.gift_des _info, Transform _parent)
    {
        return null;
    }

    public ChargeGiftItemUI AllChargeCreateNew(st.net.NetBase.gift_des _info, Transform _parent)
    {
        // The clone is parented under the grid and reset to zero position and unit scale, so the
        // grid's Reposition decides where it sits.
        ChargeGiftItemUI item = Instantiate(repeatChargePrefab) as ChargeGiftItemUI;
        item.transform.parent = _parent;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        item.gameObject.SetActive(true);

        return item;
    }

    public ChargeGiftItemUI AllSpendCreateNew(st.net.NetBase.gift_des _info, Transform _parent)
    {
        return null;
    }

    /// <summary>
    /// Only AllChargeRedPoint affects the UI here: the tip is shown when that collection has
    /// entries and hidden when it is empty. Nothing happens when allChargeTip is unassigned.
    /// </summary>
    void RefGiftRedPoint()
    {
        if (GameCenter.rechargeRewardMng.DayChargeRedPoint.Count != 0)
        {
        }

        if (GameCenter.rechargeRewardMng.DaySpendRedPoint.Count != 0)
        {
        }

        if (GameCenter.rechargeRewardMng.AllChargeRedPoint.Count != 0)
        {
            if (allChargeTip != null)
                allChargeTip.SetActive(true);
        }
        else
        {
            if (allChargeTip != null)
                allChargeTip.SetActive(false);
        }
        if (GameCenter.rechargeRewardMng.AllSpendRedPoint.Count != 0)
        {
        }
    }
}
