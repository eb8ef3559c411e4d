/*
 * Runs a top-layer tab bar that leads to several recharge reward windows, one toggle per window.
 * Awake sends the manager requests, wires every toggle click to one handler and checks the toggle
 * for the tab type held in GameCenter.rechargeRewardMng. A click on another tab writes the new
 * type back to that manager, hides the window of the current type and switches to the new one.
 * OnOpen and the manager events rebuild the red-point tips, the first-charge labels and the
 * countdowns. When a countdown ends or is not running, its toggle is hidden and the grid is
 * repositioned.
 */
using UnityEngine;

/// <summary>
/// layer and mutualExclusion, set in Awake, are not declared here, so they come from GUIBase;
/// OnOpen, OnClose and HandEvent override its hooks and call the base versions first.
/// </summary>
public class RechargeRewardMainWnd : GUIBase {

    /// <summary>
    /// Button that shows or hides desObj through OnClickDes.
    /// </summary>
    public GameObject desBtn;
    public GameObject desObj;
    /// <summary>
    /// Description labels indexed by tab: 0 first charge, 1 week, 2 login red, 3 grow, 4 day
    /// charge, 5 repeat, 6 single, 7 charge gift. The rank tabs and the continue-recharge tab have
    /// no entry, so Awake shows no label for them.
    /// </summary>
    public GameObject[] desLab;


    /// <summary>
    /// Tracks whether desObj is shown; OnClickDes flips it on every click.
    /// </summary>
    protected bool isOpen;

    public GameObject closeBtn;
    /// <summary>
    /// Every branch that hides a toggle calls Reposition on this grid, so the visible tabs close up
    /// with no gap.
    /// </summary>
    public UIGrid gridToggle; //toggle容器
    public UIToggle firstChargeToggle; //首充礼包toggle
    public GameObject firstTip; //首充礼包红点提示
    public GameObject firstLab; //首充文本
    public GameObject againLab; //再冲文本
    public GameObject firstCheck; //首充特效
    public GameObject againCheck; //再冲特效
    public UIToggle weekToggle; //周常活动toggle
    public GameObject weekTip; //周常活动红点提示
    public UIToggle loginRedToggle;//登录红包toggle
    public GameObject logonRedTip; //登录红包红点提示
    public UIToggle growToggle;//成长基金toggle
    public GameObject growTip; //成长基金红点
    public UIToggle continueToggle; //累计充值活动
    public GameObject continueTip; //累计充值红点
    public UIToggle repeatToggle; //累计充值活动
    public GameObject repeatTip; //累计充值红点
    public UIToggle singleToggle; //单笔充值活动
    public GameObject singleTip; //单笔充值红点 
    public UIToggle giftToggle; //充值豪礼
    public GameObject giftTip; //充值豪礼红点
    public UIToggle continueRechargeToggle; //连续充值
    public GameObject continueRechargeTip; //连续充值红点

    public UIToggle rechargeRankToggle;//充值排行
    public UIToggle consumeRankToggle;//消费排行

    public UITimer timeLab; //计时器文本
    public UITimer singleTime; //单笔充值计时器
    public UITimer repeatTime; //累计充值计时器
    public UITimer giftTime; //充值豪礼计时器
    public UITimer continueRechargeTime; //连续充值活动计时器
    public UITimer rechargeRankTime; //充值排行限时活动计时器
    public UITimer consumeRankTime; //消费排行限时活动计时器

    protected SingleRechargeInfo curSingleRechargeInfo; //当前的单笔充值活动
    protected RepeatRechargeInfo curRepeatRechargeInfo; //当前的累计充值活动
    protected GiftRechargeInfo curGiftRechargeInfo; //当前充值豪礼
    /// <summary>
    /// Taken from the manager in Awake and not changed later in this class. CloseChargeRewardWnd
    /// uses it to choose which window to hide, and SetCheckChange uses it to skip clicks on the tab
    /// that is already shown.
    /// </summary>
    protected RechargeRewardWndType curSelectToggle; //当前选择的toggle

    /// <summary>
    /// 初始化数据
    /// </summary>
    void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;
        // The tips are set from the manager's current lists before any answer to the requests
        // below arrives; OnOpen and ChargeRewardRedPiontEvent refresh them again later.
        RefreshRedPoint();
        GameCenter.rechargeRewardMng.C2S_AskGetRewardInfo();
        GameCenter.rechargeRewardMng.C2S_RequestSingleRecharge(); //请求单笔充值活动
        GameCenter.rechargeRewardMng.C2S_RequestRepeatRecharge(); //请求累计充值活动
        GameCenter.rechargeRewardMng.C2S_RequestGiftRecharge(); //请求充值豪礼


        // Every tab sends its click to the same OnCheckChange. SetCheckChange then reads all the
        // toggle values to find out which tab was chosen.
        if (firstChargeToggle != null)
        {
            UIEventListener.Get(firstChargeToggle.gameObject).onClick = OnCheckChange;
        }
        if (weekToggle != null)
        {
            UIEventListener.Get(weekToggle.gameObject).onClick = OnCheckChange;
        }
        if (loginRedToggle != null)
        {
            UIEventListener.Get(loginRedToggle.gameObject).onClick = OnCheckChange;
        }
        if (growToggle != null)
        {
            UIEventListener.Get(growToggle.gameObject).onClick = OnCheckChange;
        }
        if (continueToggle != null)
        {
            UIEventListener.Get(continueToggle.gameObject).onClick = OnCheckChange;
        }
        if (repeatToggle != null)
        {
            UIEventListener.Get(repeatToggle.gameObject).onClick = OnCheckChange;
        }
        if (singleToggle != null)
        {
            UIEventListener.Get(singleToggle.gameObject).onClick = OnCheckChange;
        }
        if (giftToggle != null)
        {
            UIEventListener.Get(giftToggle.gameObject).onClick = OnCheckChange;
        }
        if (continueRechargeToggle != null)
        {
            UIEventListener.Get(continueRechargeToggle.gameObject).onClick = OnCheckChange;
        }
        if (rechargeRankToggle != null)
        {
            UIEventListener.Get(rechargeRankToggle.gameObject).onClick = OnCheckChange;
        }
        if (consumeRankToggle != null)
        {
            UIEventListener.Get(consumeRankToggle.gameObject).onClick = OnCheckChange;
        }
        if (desBtn != null)
        {
            UIEventListener.Get(desBtn).onClick = OnClickDes;
        }
        // The description panel starts hidden, which matches the false default of isOpen, so the
        // first desBtn click shows it.
        if (desObj != null)
        {
            desObj.SetActive(false);
        }
        // All description labels are switched off first, so only the label picked by the switch
        // below stays visible.
        for (int i = 0; i < desLab.Length; i++)
        {
            if (desLab[i] != null)
            {
                desLab[i].SetActive(false);
            }
        }


        // The tab type lives in the manager, so it is known before this window exists. Example:
        // with SINGLE, desLab[6] is shown and singleToggle is checked. Setting value in code does
        // not go through the click listener, so SetCheckChange does not run here.
        curSelectToggle = GameCenter.rechargeRewardMng.ChargeRewardWndType;
        switch (curSelectToggle)
        {
            case RechargeRewardWndType.FRIST:
                if (desLab[0] != null)
                {
                    desLab[0].SetActive(true);
                }
                firstChargeToggle.GetComponent<UIToggle>().value = true;
                break;
            case RechargeRewardWndType.WEEK:
                if (desLab[1] != null)
                {
                    desLab[1].SetActive(true);
                }
                weekToggle.GetComponent<UIToggle>().value = true;
                break;
            case RechargeRewardWndType.LOGINRED:
                if (desLab[2] != null)
                {
                    desLab[2].SetActive(true);
                }
                loginRedToggle.GetComponent<UIToggle>().value = true;
                break;
            case RechargeRewardWndType.GROW:
                if (desLab[3] != null)
                {
                    desLab[3].SetActive(true);
                }
                growToggle.GetComponent<UIToggle>().value = true;
                break;
            case RechargeRewardWndType.DAYCHARGE:
                if (desLab[4] != null)
                {
                    desLab[4].SetActive(true);
                }
                continueToggle.GetComponent<UIToggle>().value = true;
                break;
            case RechargeRewardWndType.REPEAT:
                if (desLab[5] != null)
                {
                    desLab[5].SetActive(true);
                }
                repeatToggle.GetComponent<UIToggle>().value = true;
                break;
            case RechargeRewardWndType.SINGLE:
                if (desLab[6] != null)
                {
                    desLab[6].SetActive(true);
                }
                singleToggle.GetComponent<UIToggle>().value = true;
                break;
            case RechargeRewardWndType.CHARGEGIFT:
                if (desLab[7] != null)
                {
                    desLab[7].SetActive(true);
                }
                giftToggle.GetComponent<UIToggle>().value = true;
                break;
            case RechargeRewardWndType.RECHARGERANK:
                rechargeRankToggle.GetComponent<UIToggle>().value = true;
                break;
            case RechargeRewardWndType.CONSUMERANK:
                consumeRankToggle.GetComponent<UIToggle>().value = true;
                break;
            case RechargeRewardWndType.CONTINUERECHARGE:
                continueRechargeToggle.GetComponent<UIToggle>().value = true;
                break;
            default:
                break;
        }

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = OncloseWnd;
        }
        // HideSingleRecharge reads HasEnd through these fields, not through the manager. It
        // therefore uses the objects the manager held when Awake ran.
        curSingleRechargeInfo = GameCenter.rechargeRewardMng.CurSingleRechargeInfo;
        curRepeatRechargeInfo = GameCenter.rechargeRewardMng.CurRepeatRechargeInfo;
        curGiftRechargeInfo = GameCenter.rechargeRewardMng.CurGiftRechargeInfo;

    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // The first-charge labels, then the tips, then the countdowns are rebuilt each time the
        // window opens. The countdown methods hide tabs whose activity has ended and reposition
        // the grid.
        RefreshToggle();
        RefreshRedPoint();
        RefSingleRepeatGift();
        RefTimes();
        HideSingleRecharge();
        HideGmChargeRankToggle();
        HideGmConsumeRankToggle();
        RefreshRechargeActivity();
    }

    protected override void OnClose()
    {
        base.OnClose();
        // Clears the manager's FirstInto flag each time this window closes.
        GameCenter.rechargeRewardMng.FirstInto = false;
    }

    protected override void HandEvent(bool _bind)
	{
		base.HandEvent(_bind);
		// The rechargeRewardMng handlers are removed before they are added, so binding twice still
		// leaves one subscription each. ChargeRewardRedPiontEvent drives both RefreshToggle and
		// RefreshRedPoint.
		if (_bind)
		{
            GameCenter.rechargeRewardMng.OnFirstChargeEvent -= RefreshToggle;
            GameCenter.rechargeRewardMng.OnFirstSuccUpdate -= RefreshToggle;
            GameCenter.rechargeRewardMng.ChargeRewardRedPiontEvent -= RefreshToggle;
            GameCenter.rechargeRewardMng.ChargeRewardRedPiontEvent -= RefreshRedPoint;
            GameCenter.rechargeRewardMng.GMchargeRedPiontEvent -= RefSingleRepeatGift;
            GameCenter.rechargeRewardMng.UpdateOpenActivity -= RefreshRechargeActivity;
            GameCenter.rechargeRewardMng.updateContinueRecharge -= ContinueRechargeToggleTip;

            GameCenter.rechargeRewardMng.OnFirstChargeEvent += RefreshToggle;
            GameCenter.rechargeRewardMng.OnFirstSuccUpdate += RefreshToggle;
            GameCenter.rechargeRewardMng.ChargeRewardRedPiontEvent += RefreshToggle;
            GameCenter.rechargeRewardMng.ChargeRewardRedPiontEvent += RefreshRedPoint;
            GameCenter.rechargeRewardMng.GMchargeRedPiontEvent += RefSingleRepeatGift;
            // These two handlers run again when the gm activity end times change, so a new end
            // time restarts the rank countdowns.
            GameCenter.gmActivityMng.OnRechargeActivityTimeEvent += HideGmChargeRankToggle;
            GameCenter.gmActivityMng.OnConsumeActivityTimeEvent += HideGmConsumeRankToggle;
            GameCenter.rechargeRewardMng.UpdateOpenActivity += RefreshRechargeActivity;
            GameCenter.rechargeRewardMng.updateContinueRecharge += ContinueRechargeToggleTip;
		}
		else
		{
            // Unbinding removes every handler added above, including the gmActivityMng ones, so no
            // event calls into the window once it has been unbound.
            GameCenter.rechargeRewardMng.OnFirstChargeEvent -= RefreshToggle;
            GameCenter.rechargeRewardMng.OnFirstSuccUpdate -= RefreshToggle;
            GameCenter.rechargeRewardMng.ChargeRewardRedPiontEvent -= RefreshToggle;
            GameCenter.rechargeRewardMng.ChargeRewardRedPiontEvent -= RefreshRedPoint;
            GameCenter.rechargeRewardMng.GMchargeRedPiontEvent -= RefSingleRepeatGift;
            GameCenter.gmActivityMng.OnRechargeActivityTimeEvent -= HideGmChargeRankToggle;
            GameCenter.gmActivityMng.OnConsumeActivityTimeEvent -= HideGmConsumeRankToggle;
            GameCenter.rechargeRewardMng.UpdateOpenActivity -= RefreshRechargeActivity;
            GameCenter.rechargeRewardMng.updateContinueRecharge -= ContinueRechargeToggleTip;
		}
    }

    /// <summary>
    /// The clicked object is ignored; the choice is read from the toggle values in SetCheckChange.
    /// </summary>
    void OnCheckChange(GameObject _go)
    {
        SetCheckChange();
    }

    /// <summary>
    /// Checks the toggles in a fixed order. At the first checked toggle whose type equals
    /// curSelectToggle, the method returns and stops checking. Otherwise it writes that type to the
    /// manager, hides the current window and switches to the toggle's window. Example: the current
    /// type is SINGLE and weekToggle is clicked. firstChargeToggle is unchecked, weekToggle is
    /// checked, so the type becomes WEEK, SINGLERECHARGE is hidden and WEEKRECHARGE is shown.
    /// </summary>
    private void SetCheckChange()
    {
        if (firstChargeToggle.value)
        {
            if (curSelectToggle == RechargeRewardWndType.FRIST)
            {
                return;
            }
            GameCenter.rechargeRewardMng.ChargeRewardWndType = RechargeRewardWndType.FRIST;
            // curSelectToggle still names the old tab here, so this call hides the window being
            // left, not the one being opened.
            CloseChargeRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.CHARGEREWARD);
        }

        // There is no return after a switch, so the toggles below are still checked in the same
        // pass.
        if (weekToggle.value)
        {
            if (curSelectToggle == RechargeRewardWndType.WEEK)
            {
                return;
            }
            GameCenter.rechargeRewardMng.ChargeRewardWndType = RechargeRewardWndType.WEEK;
            CloseChargeRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.WEEKRECHARGE);
        }
        if (loginRedToggle.value)
        {
            if (curSelectToggle == RechargeRewardWndType.LOGINRED)
            {
                return;
            }
            GameCenter.rechargeRewardMng.ChargeRewardWndType = RechargeRewardWndType.LOGINRED;
            CloseChargeRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.LOGINREDRECHARGE);
        }
        if (growToggle.value)
        {
            if (curSelectToggle == RechargeRewardWndType.GROW)
            {
                return;
            }
            GameCenter.rechargeRewardMng.ChargeRewardWndType = RechargeRewardWndType.GROW;
            CloseChargeRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.GROWRECHARGE);
        }
        if (continueToggle.value)
        {
            if (curSelectToggle == RechargeRewardWndType.DAYCHARGE)
            {
                return;
            }
            GameCenter.rechargeRewardMng.ChargeRewardWndType = RechargeRewardWndType.DAYCHARGE;
            CloseChargeRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.DAYCHARGEWND);
        }
        if (repeatToggle.value)
        {
            if (curSelectToggle == RechargeRewardWndType.REPEAT)
            {
                return;
            }
            GameCenter.rechargeRewardMng.ChargeRewardWndType = RechargeRewardWndType.REPEAT;
            CloseChargeRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.REPEATRECHARGE);
        }
        if (singleToggle.value)
        {
            if (curSelectToggle == RechargeRewardWndType.SINGLE)
            {
                return;
            }
            GameCenter.rechargeRewardMng.ChargeRewardWndType = RechargeRewardWndType.SINGLE;
            CloseChargeRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.SINGLERECHARGE);
        }
        if (giftToggle.value)
        {
            if (curSelectToggle == RechargeRewardWndType.CHARGEGIFT)
            {
                return;
            }
            GameCenter.rechargeRewardMng.ChargeRewardWndType = RechargeRewardWndType.CHARGEGIFT;
            CloseChargeRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.CHARGEGIFTWND);
        }
        if(continueRechargeToggle.value)
        {
            if(curSelectToggle == RechargeRewardWndType.CONTINUERECHARGE)
            {
                return;
            }
            GameCenter.rechargeRewardMng.ChargeRewardWndType = RechargeRewardWndType.CONTINUERECHARGE;
            CloseChargeRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.CONTINUERECHARGE);
        }
        if (rechargeRankToggle.value)
        {
            if (curSelectToggle == RechargeRewardWndType.RECHARGERANK)
            {
                return;
            }
            GameCenter.rechargeRewardMng.ChargeRewardWndType = RechargeRewardWndType.RECHARGERANK;
            CloseChargeRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.CHARGERANKWND);
        }
        if (consumeRankToggle.value)
        {
            if (curSelectToggle == RechargeRewardWndType.CONSUMERANK)
            {
                return;
            }
            GameCenter.rechargeRewardMng.ChargeRewardWndType = RechargeRewardWndType.CONSUMERANK;
            CloseChargeRewardWnd();
            GameCenter.uIMng.SwitchToUI(GUIType.CONSUMERANKWND);
        }
    }

    /// <summary>
    /// Each click flips isOpen and the panel together. The flag flips even when desObj is not
    /// assigned.
    /// </summary>
    void OnClickDes(GameObject obj)
    {
        if (!isOpen)
        {
            if (desObj != null)
            {
                desObj.SetActive(true);
            }
            isOpen = true;
        }
        else
        {
            if (desObj != null)
            {
                desObj.SetActive(false);
            }
            isOpen = false;
        }
    }

    void OncloseWnd(GameObject _obj)
    {
        CloseChargeRewardWnd();
    }

    /// <summary>
    /// Maps curSelectToggle to its GUIType and hides that window. It is used by the close button,
    /// before every tab switch and when a countdown expires. Any type not listed hides nothing.
    /// </summary>
    void CloseChargeRewardWnd()
    {
        switch (curSelectToggle)
        {
            case RechargeRewardWndType.FRIST:
                GameCenter.uIMng.HideGUI(GUIType.CHARGEREWARD);
                break;
            case RechargeRewardWndType.WEEK:
                GameCenter.uIMng.HideGUI(GUIType.WEEKRECHARGE);
                break;
            case RechargeRewardWndType.LOGINRED:
                GameCenter.uIMng.HideGUI(GUIType.LOGINREDRECHARGE);
                break;
            case RechargeRewardWndType.GROW:
                GameCenter.uIMng.HideGUI(GUIType.GROWRECHARGE);
                break;
            case RechargeRewardWndType.DAYCHARGE:
                GameCenter.uIMng.HideGUI(GUIType.DAYCHARGEWND);
                break;
            case RechargeRewardWndType.REPEAT:
                GameCenter.uIMng.HideGUI(GUIType.REPEATRECHARGE);
                break;
            case RechargeRewardWndType.SINGLE:
                GameCenter.uIMng.HideGUI(GUIType.SINGLERECHARGE);
                break;
            case RechargeRewardWndType.CHARGEGIFT:
                GameCenter.uIMng.HideGUI(GUIType.CHARGEGIFTWND);
                break;
            case RechargeRewardWndType.CONTINUERECHARGE:
                GameCenter.uIMng.HideGUI(GUIType.CONTINUERECHARGE);
                break;
            case RechargeRewardWndType.RECHARGERANK:
                GameCenter.uIMng.HideGUI(GUIType.CHARGERANKWND);
                break;
            case RechargeRewardWndType.CONSUMERANK:
                GameCenter.uIMng.HideGUI(GUIType.CONSUMERANKWND);
                break;
            default:
                break;
        }
    }
    #region 刷新状态

    //刷新toggle
    private void RefreshToggle()
    {
        // If no charge has been made yet, the first-charge label and effect are shown without a
        // red tip and the method ends. The toggle itself stays visible.
        if (GameCenter.rechargeRewardMng.ChargeTimes < 1)
        {
            if (firstLab != null)
            {
                firstLab.SetActive(true);
            }
            if (firstCheck != null)
            {
                firstCheck.SetActive(true);
            }
            if (againLab != null)
            {
                againLab.SetActive(false);
            }
            if (againCheck != null)
            {
                againCheck.SetActive(false);
            }
            if (firstTip != null)
            {
                firstTip.SetActive(false);
            }
        }
        else
        {
            // Four combinations of ChargeFirstID and FirstRewardState are handled. (1,1) shows the
            // first-charge look with a tip. (1,2) shows the recharge look without a tip. (2,1)
            // shows the recharge look with a tip. (2,2) removes the tab. Any other pair leaves the
            // objects as they were.
            if (GameCenter.rechargeRewardMng.ChargeFirstID == 1 && GameCenter.rechargeRewardMng.FirstRewardState == 1)
            {
                if (firstLab != null)
                {
                    firstLab.SetActive(true);
                }
                if (firstCheck != null)
                {
                    firstCheck.SetActive(true);
                }
                if (againLab != null)
                {
                    againLab.SetActive(false);
                }
                if (againCheck != null)
                {
                    againCheck.SetActive(false);
                }
                if (firstTip != null)
                {
                    firstTip.SetActive(true);
                }
                return;
            }
            if (GameCenter.rechargeRewardMng.ChargeFirstID == 1 && GameCenter.rechargeRewardMng.FirstRewardState == 2)
            {
                if (firstLab != null)
                {
                    firstLab.SetActive(false);
                }
                if (firstCheck != null)
                {
                    firstCheck.SetActive(false);
                }
                if (againLab != null)
                {
                    againLab.SetActive(true);
                }
                if (againCheck != null)
                {
                    againCheck.SetActive(true);
                }
                if (firstTip != null)
                {
                    firstTip.SetActive(false);
                }
                return;
            }
            if (GameCenter.rechargeRewardMng.ChargeFirstID == 2 && GameCenter.rechargeRewardMng.FirstRewardState == 1)
            {
                if (firstLab != null)
                {
                    firstLab.SetActive(false);
                }
                if (firstCheck != null)
                {
                    firstCheck.SetActive(false);
                }
                if (againLab != null)
                {
                    againLab.SetActive(true);
                }
                if (againCheck != null)
                {
                    againCheck.SetActive(true);
                }
                if (firstTip != null)
                {
                    firstTip.SetActive(true);
                }
                return;
            }
            // Both stages are marked 2, so the first-charge tab is hidden and unchecked, and the
            // grid closes the gap.
            if (GameCenter.rechargeRewardMng.ChargeFirstID == 2 && GameCenter.rechargeRewardMng.FirstRewardState == 2)
            {
                firstChargeToggle.gameObject.SetActive(false);
                firstChargeToggle.Set(false);
                gridToggle.Reposition();
                return;
            }
        }
    }

    //刷新红点
    private void RefreshRedPoint()
    {
        // The week tab shows its tip when either the week list or the month list has entries.
        // Example: WeekRedPoint is empty and MonthRedPoint has 1 entry, so the tip is shown.
        if (GameCenter.rechargeRewardMng.WeekRedPoint.Count != 0 || GameCenter.rechargeRewardMng.MonthRedPoint.Count != 0)
        {
            if (weekTip != null)
            {
                weekTip.SetActive(true);
            }
        }
        else
        {
            if (weekTip != null)
            {
                weekTip.SetActive(false);
            }
        }

        // Only the entry count is read; the contents of the lists do not matter here.
        if (GameCenter.rechargeRewardMng.LoginRedPoint.Count == 0)
        {
            if (logonRedTip != null)
            {
                logonRedTip.SetActive(false);
            }
        }
        else
        {
            if (logonRedTip != null)
            {
                logonRedTip.SetActive(true);
            }
        }

        if (GameCenter.rechargeRewardMng.GrowRedPoint.Count == 0)
        {
            if (growTip != null)
            {
                growTip.SetActive(false);
            }
        }
        else
        {
            if (growTip != null)
            {
                growTip.SetActive(true);
            }
        }

        // The day-charge tab tip depends on two lists and is hidden only when both are empty.
        if (GameCenter.rechargeRewardMng.ContinueRedPoint.Count == 0 && GameCenter.rechargeRewardMng.DayRedPoint.Count == 0)
        {
            if (continueTip != null)
            {
                continueTip.SetActive(false);
            }
        }
        else
        {
            if (continueTip != null)
            {
                continueTip.SetActive(true);
            }
        }
    }

    //刷新单笔充值，累计充值，充值豪礼红点
    private void RefSingleRepeatGift()
    {
        // Runs when the window opens and on GMchargeRedPiontEvent, which keeps these three tips
        // apart from the refresh in RefreshRedPoint.
        if (GameCenter.rechargeRewardMng.RepeatRedPoint.Count != 0)
        {
            if (repeatTip != null)
            {
                repeatTip.SetActive(true);
            }
        }
        else
        {
            if (repeatTip != null)
            {
                repeatTip.SetActive(false);
            }
        }

        if (GameCenter.rechargeRewardMng.SingleRedPoint.Count != 0)
        {
            if (singleTip != null)
            {
                singleTip.SetActive(true);
            }
        }
        else
        {
            if (singleTip != null)
            {
                singleTip.SetActive(false);
            }
        }

        // The charge-gift tip is shown if any of the four daily and total charge or spend lists is
        // non-empty.
        if (GameCenter.rechargeRewardMng.DayChargeRedPoint.Count != 0 || GameCenter.rechargeRewardMng.DaySpendRedPoint.Count != 0 || GameCenter.rechargeRewardMng.AllChargeRedPoint.Count != 0 || GameCenter.rechargeRewardMng.AllSpendRedPoint.Count != 0)
        {
            if (giftTip != null)
            {
                giftTip.SetActive(true);
            }
        }
        else
        {
            if (giftTip != null)
            {
                giftTip.SetActive(false);
            }
        }
    }
    #endregion

    //刷新限时活动计时器
    private void RefTimes()
    {
        // Counts down the day-charge tab from ActivitiesTimes on commonHeroEquipMng. When that
        // value is zero or below, or the timer runs out, the timer label and continueToggle are
        // hidden and the grid is repositioned. The countdown runs only when timeLab is assigned.
        if (timeLab != null)
        {
            timeLab.gameObject.SetActive(true);
            if (GameCenter.commonHeroEquipMng.ActivitiesTimes > 0)
            {
                // ActivitiesTimes is passed in directly as the remaining span, unlike the other
                // countdowns, which subtract a current time from an end time.
                timeLab.StartIntervalTimer(GameCenter.commonHeroEquipMng.ActivitiesTimes);
                timeLab.onTimeOut = (GameObject x) =>
                {
                    timeLab.gameObject.SetActive(false);
                    continueToggle.gameObject.SetActive(false);
                    continueToggle.Set(false);
                    gridToggle.Reposition();
                };
            }
            else
            {
                timeLab.gameObject.SetActive(false);
                continueToggle.gameObject.SetActive(false);
                continueToggle.Set(false);
                gridToggle.Reposition();
            }

        }
    }

    //根据时间判断是否隐藏单笔充值活动
    private void HideSingleRecharge()
    {
        // Single, repeat and gift use the same pattern. A positive HasEnd starts a countdown to
        // that end time. A HasEnd of zero or below hides the toggle at once.
        if (singleTime != null)
        {
            singleTime.gameObject.SetActive(true);
            if (curSingleRechargeInfo.HasEnd > 0)
            {
                // The remaining span is the end time minus TimeStamp.TimeNowToInt(). Example:
                // HasEnd 1000 and a current value of 940 start the timer at 60.
                singleTime.StartIntervalTimer(curSingleRechargeInfo.HasEnd - TimeStamp.TimeNowToInt());
                gridToggle.Reposition();
                // On expiry the tab is hidden and unchecked, and the window for curSelectToggle is
                // closed, whichever tab that is.
                singleTime.onTimeOut = (GameObject x) =>
                {
                    singleTime.gameObject.SetActive(false);
                    singleToggle.gameObject.SetActive(false);
                    singleToggle.Set(false);
                    gridToggle.Reposition();
                    CloseChargeRewardWnd();
                };
            }
            else
            {
                // Only the toggle is hidden here; the timer object switched on above stays active.
                singleToggle.gameObject.SetActive(false);
                singleToggle.Set(false);
                gridToggle.Reposition();
            }
        }
        if (repeatTime != null)
        {
            repeatTime.gameObject.SetActive(true);
            if (curRepeatRechargeInfo.HasEnd > 0)
            {
                repeatTime.StartIntervalTimer(curRepeatRechargeInfo.HasEnd - TimeStamp.TimeNowToInt());
                gridToggle.Reposition();
                repeatTime.onTimeOut = (GameObject x) =>
                {
                    repeatTime.gameObject.SetActive(false);
                    repeatToggle.gameObject.SetActive(false);
                    repeatToggle.Set(false);
                    gridToggle.Reposition();
                    CloseChargeRewardWnd();
                };
            }
            else
            {
                repeatToggle.gameObject.SetActive(false);
                repeatToggle.Set(false);
                gridToggle.Reposition();
            }
        }
        if (giftTime != null)
        {
            giftTime.gameObject.SetActive(true);
            if (curGiftRechargeInfo.HasEnd > 0)
            {
                giftTime.StartIntervalTimer(curGiftRechargeInfo.HasEnd - TimeStamp.TimeNowToInt());
                gridToggle.Reposition();
                giftTime.onTimeOut = (GameObject x) =>
                {
                    giftTime.gameObject.SetActive(false);
                    giftToggle.gameObject.SetActive(false);
                    giftToggle.Set(false);
                    gridToggle.Reposition();
                    CloseChargeRewardWnd();
                };
            }
            else
            {
                giftToggle.gameObject.SetActive(false);
                giftToggle.Set(false);
                gridToggle.Reposition();
            }
        }
    }

    /// <summary>
    /// Counts down the recharge-rank tab to RechargeEndTime on gmActivityMng. The clock here is
    /// mainPlayerMng.CurTime, not TimeStamp. It runs when the window opens and on
    /// OnRechargeActivityTimeEvent.
    /// </summary>
    private void HideGmChargeRankToggle()
    {
        if (rechargeRankTime != null)
        {
            rechargeRankTime.gameObject.SetActive(true);
            if ( GameCenter.gmActivityMng.RechargeEndTime > 0)
            {
                // Example: RechargeEndTime 5000 and CurTime 4700 start the timer at 300.
                rechargeRankTime.StartIntervalTimer( GameCenter.gmActivityMng.RechargeEndTime - GameCenter.mainPlayerMng.CurTime);
                gridToggle.Reposition();
                rechargeRankTime.onTimeOut = (GameObject x) =>
                {
                    rechargeRankTime.gameObject.SetActive(false);
                    rechargeRankToggle.gameObject.SetActive(false);
                    rechargeRankToggle.Set(false);
                    gridToggle.Reposition();
                    CloseChargeRewardWnd();
                };
            }
            else
            {
                rechargeRankToggle.gameObject.SetActive(false);
                rechargeRankToggle.Set(false);
                gridToggle.Reposition();
            }
        }
    }

    /// <summary>
    /// Does the same for the consume-rank tab, using ConsumeEndTime and OnConsumeActivityTimeEvent.
    /// </summary>
    private void HideGmConsumeRankToggle()
    {
        if (consumeRankTime != null)
        {
            consumeRankTime.gameObject.SetActive(true);
            if (GameCenter.gmActivityMng.ConsumeEndTime > 0)
            {
                consumeRankTime.StartIntervalTimer(GameCenter.gmActivityMng.ConsumeEndTime - GameCenter.mainPlayerMng.CurTime);
                gridToggle.Reposition();
                consumeRankTime.onTimeOut = (GameObject x) =>
                {
                    consumeRankTime.gameObject.SetActive(false);
                    consumeRankToggle.gameObject.SetActive(false);
                    consumeRankToggle.Set(false);
                    gridToggle.Reposition();
                    CloseChargeRewardWnd();
                };
            }
            else
            {
                consumeRankToggle.gameObject.SetActive(false);
                consumeRankToggle.Set(false);
                gridToggle.Reposition();
            }
        }
    }

    //刷新连续充值活动
    private void RefreshRechargeActivity()
    {
        // Runs when the window opens and on the manager's UpdateOpenActivity event.
        if (continueRechargeToggle != null)
        {
            continueRechargeTime.gameObject.SetActive(true);
            // Unlike the other countdowns, this one also needs the end time to be later than
            // CurTime. Example: endTime 500 with CurTime 800 hides the tab at once instead of
            // starting a timer.
            if (GameCenter.rechargeRewardMng.endTime > 0 && GameCenter.rechargeRewardMng.endTime > GameCenter.mainPlayerMng.CurTime)
            {
                continueRechargeTime.StartIntervalTimer(GameCenter.rechargeRewardMng.endTime - GameCenter.mainPlayerMng.CurTime);
                gridToggle.Reposition();
                // On expiry only the toggle is hidden and unchecked; the timer object stays active
                // and no window is closed.
                continueRechargeTime.onTimeOut = (GameObject x) =>
                {
                    continueRechargeToggle.gameObject.SetActive(false);
                    continueRechargeToggle.Set(false);
                    gridToggle.Reposition();
                };
            }
            else
            {
                continueRechargeToggle.gameObject.SetActive(false);
                continueRechargeToggle.Set(false);
                gridToggle.Reposition();
            }
        }
    }

    private void ContinueRechargeToggleTip()
    {
    }
}
