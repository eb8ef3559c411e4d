/*
 * Keeps the main player's portrait panel up to date: HP bar and text, icon, level, fight value,
 * VIP level and trial timer, buffs, experience, a combined red point, the investment red point and
 * the recharge button. OnOpen does a full redraw through RefreshAll plus the red-point and
 * recharge checks. HandEvent binds manager events whose handlers redraw only the affected part.
 * Handlers fetch MainPlayerInfo into actorInfo when they start, and some set it back to null at
 * the end. The buttons switch to the menu or to pages of the recharge window.
 */
using UnityEngine;
using System;

public class CharacterWnd : GUIBase
{
    public UIButton CharacterButton;
    public GameObject redPoint;
    public GameObject vipButton;
    public UITimer vipTimers;
    public GameObject rechargeBtn;

    public UILabel HpLable;
    public UIProgressBar CurPlayerHp;
    public UISprite CurPlayerIcon;
    public UILabel CurPlayerLv;
    public UILabel CurPlayerFight;
    public UILabel curVipLevel;
    public GameObject vipRedPoint;

    public BuffGroup buffGroup;
    public HpTweenUI expTweenUI;
    public UIFxAutoActive expEffectFx;
    public UILabel expProgressLabel;

    /// <summary>
    /// Played when the VIP level shown in curVipLevel goes up.
    /// </summary>
    public TweenScale vipTween;

    /// <summary>
    /// Main player info used while drawing; loaded on open and by the update handlers, and set to
    /// null when events are unbound.
    /// </summary>
    protected MainPlayerInfo actorInfo;

    #region 初始化
    private void Awake()
    {
        uiDontDestroy = true;
        actorInfo = GameCenter.mainPlayerMng.MainPlayerInfo;
        if (CharacterButton != null)
        {
            UIEventListener.Get(CharacterButton.gameObject).onClick = OnClickCharacterBtn;
        }

        if (vipButton != null)
        {
            UIEventListener.Get(vipButton.gameObject).onClick = OnClickVIPBtn;
        }
        
        if (rechargeBtn != null)
        {
            UIEventListener.Get(rechargeBtn).onClick = OnClickRecharge;
        }
    }

    private void RefreshAll()
    {
        //先刷新基础数据，再刷新属性、buff
        if (CurPlayerHp != null)
        {
            // HP fraction for the bar, e.g. CurHP 300 of MaxHP 1200 gives 0.25; both values are
            // cast to float so the division keeps the fraction.
            CurPlayerHp.value = (float)actorInfo.CurHP / (float)actorInfo.MaxHP;
        }

        if (HpLable != null)
        {
            HpLable.text = actorInfo.CurHP + "/" + actorInfo.MaxHP;
        }

        // In audit mode the icon is derived from the player id instead of the actor's IconName.
        if (GameCenter.instance.isPassAuditModel)//过审就随机头像
        {
            // The id modulo 20 plus 9 gives 9 to 28, e.g. id 45 gives 5 + 9 = 14 and the sprite
            // name c_b_0014.
            ulong index = (GameCenter.curMainPlayer.id % 20) + 9;
            if (CurPlayerIcon != null)
            {
                CurPlayerIcon.spriteName = "c_b_00" + index;
            }
        }
        else
        {
            if (CurPlayerIcon != null)
                CurPlayerIcon.spriteName = actorInfo.IconName;
        }

        if (CurPlayerLv != null)
        {
            // A peak level above zero replaces the normal level in the label.
            if (actorInfo.PeakLv > 0)
            {
                CurPlayerLv.text = "/dianfeng" + actorInfo.PeakLv;
            }
            else
            {
                CurPlayerLv.text = "[b]" + actorInfo.Level;
            }
        }

        if (CurPlayerFight != null)
        {
            // From 100000 up, the value is shown divided by 10000 with integer division, e.g.
            // 123456 becomes 12 followed by /wan; below that the full number is shown.
            if (actorInfo.FightValue >= 100000)
            {
                CurPlayerFight.text = actorInfo.FightValue / 10000 + "/wan";
            }
            else
            {
                CurPlayerFight.text = actorInfo.FightValue.ToString();
            }
        }

        if (curVipLevel != null)
        {
            // Without an active VIP the label shows 0 whatever CurVipLevel holds, and the trial
            // timer is checked only when VIP is active.
            if (GameCenter.mainPlayerMng.MainPlayerInfo.VipIsActive)
            {
                curVipLevel.text = actorInfo.CurVipLevel.ToString();
                HasExperienceVip();
            }
            else
            {
                curVipLevel.text = "0";
            }
        }

        if (buffGroup != null)
        {
            // The full buff list is drawn here; RefreshBuff handles later single changes.
            buffGroup.FillBuffList(actorInfo.BuffList);
        }

        if (expTweenUI != null)
        {
            // Exp fraction for the tween, clamped to 0..1, e.g. CurExp 250 of MaxExp 1000 gives
            // 0.25.
            float rate = Mathf.Clamp01((float)GameCenter.curMainPlayer.actorInfo.CurExp / GameCenter.curMainPlayer.actorInfo.MaxExp);
            expTweenUI.SetValue(rate);
        }

        if (expProgressLabel != null)
        {
            // This rate is not clamped; it is turned into a percent rounded to one decimal, e.g.
            // 0.2468 gives 24.7%.
            float rate = (float)GameCenter.curMainPlayer.actorInfo.CurExp / GameCenter.curMainPlayer.actorInfo.MaxExp;
            expProgressLabel.text = Math.Round(rate * 100, 1) + "%";
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        actorInfo = GameCenter.mainPlayerMng.MainPlayerInfo;
        RefreshAll();
        SetPointOne();
        RefVIPRedPoint();
        RefreshRecharge();
    }

    protected override void OnClose()
    {
        base.OnClose();
        // Closing resets the pending next window type to none.
        InventoryUtility.SetNextWndType(GUIType.NONE, SubGUIType.NONE);
    }

    protected override void HandEvent(bool _bind)
    {
        // Each event bound in the first branch is unbound in the second; the mail, red-point and
        // angel events all lead to SetRedPoint.
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += RefreshBaseDate;
            GameCenter.mainPlayerMng.MainPlayerInfo.OnPropertyUpdate += RefreshPropDate;
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBuffUpdate += RefreshBuff;
            GameCenter.mailBoxMng.SelectMailItemEvent += RefreshNewEmailTip;
            GameCenter.mailBoxMng.DeleteMailItemSuccessEvent += SetRedPoint;
            GameCenter.mailBoxMng.ContainerMailIsnotRewardEvent += SetRedPoint;
            GameCenter.mainPlayerMng.UpdateRedPointFun += SetRedPoint;
            GameCenter.angelMng.OnAngelLeaderRedUpdate += SetRedPoint;
            GameCenter.investmentMng.ChargeP11RedPiontEvent += RefVIPRedPoint;
            GameCenter.inventoryMng.OnBackpackUpdate += SetPointOne;
            GameCenter.investmentMng.OnVipEntTimeUpdate += HasExperienceVip;
            GameCenter.rechargeRewardMng.OnFirstChargeEvent += RefreshRecharge;
            GameCenter.rechargeRewardMng.OnFirstSuccUpdate += RefreshRecharge;
        }
        else
        {
            // actorInfo is dropped on unbind, so OnOpen loads it again before RefreshAll.
            actorInfo = null;
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= RefreshBaseDate;
            GameCenter.mainPlayerMng.MainPlayerInfo.OnPropertyUpdate -= RefreshPropDate;
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBuffUpdate -= RefreshBuff;
            GameCenter.mailBoxMng.SelectMailItemEvent -= RefreshNewEmailTip;
            GameCenter.mailBoxMng.DeleteMailItemSuccessEvent -= SetRedPoint;
            GameCenter.mailBoxMng.ContainerMailIsnotRewardEvent -= SetRedPoint;
            GameCenter.mainPlayerMng.UpdateRedPointFun -= SetRedPoint;
            GameCenter.angelMng.OnAngelLeaderRedUpdate -= SetRedPoint;
            GameCenter.investmentMng.ChargeP11RedPiontEvent -= RefVIPRedPoint;
            GameCenter.inventoryMng.OnBackpackUpdate -= SetPointOne;
            GameCenter.investmentMng.OnVipEntTimeUpdate -= HasExperienceVip;
            GameCenter.rechargeRewardMng.OnFirstChargeEvent -= RefreshRecharge;
            GameCenter.rechargeRewardMng.OnFirstSuccUpdate -= RefreshRecharge;
        }
    }

    private void SetPointOne()
    {
        // Runs on open and on each backpack update, and reruns the combined red point check.
        SetRedPoint();
    }

    #endregion

    #region 回调方法
    private void RefreshBuff(int ID, bool add)
    {
        // The event passes the buff ID and whether it was added or removed.
        actorInfo = GameCenter.mainPlayerMng.MainPlayerInfo;
        if (add)
        {
            if (buffGroup != null)
            {
                buffGroup.FillBuffList(actorInfo.BuffList);
            }
        }
        else
        {
            // On removal the list is copied into a new FDictionary and the ID is taken out of the
            // copy, so the shown buffs exclude it without changing actorInfo.BuffList.
            FDictionary buffs = new FDictionary();

            foreach (object key in actorInfo.BuffList.Keys)
            {
                buffs[key] = actorInfo.BuffList[key];
            }

            if (buffs.ContainsKey(ID))
            {
                buffs.Remove(ID);
            }

            if (buffGroup != null)
            {
                buffGroup.FillBuffList(buffs);
            }
        }
        actorInfo = null;
    }

    private void RefreshBaseDate(ActorBaseTag tag, int value, bool _fromAbility)
    {
        actorInfo = GameCenter.mainPlayerMng.MainPlayerInfo;
        // Only the tag that changed is redrawn; tags without a case do nothing beyond reloading
        // and clearing actorInfo.
        switch (tag)
        {
            // HP is redrawn the same way as in RefreshAll.
            case ActorBaseTag.CurHP:
                if (CurPlayerHp != null)
                {
                    CurPlayerHp.value = (float)actorInfo.CurHP / (float)actorInfo.MaxHP;
                }

                if (HpLable != null)
                {
                    HpLable.text = actorInfo.CurHP + "/" + actorInfo.MaxHP;
                }
                break;
            case ActorBaseTag.Level:
                if (CurPlayerLv != null)
                {
                    if (actorInfo.PeakLv > 0)
                    {
                        CurPlayerLv.text = "/dianfeng" + actorInfo.PeakLv;
                    }
                    else
                    {
                        CurPlayerLv.text = "[b]" + actorInfo.Level;
                    }
                }
                break;
            case ActorBaseTag.FightValue:
                if (CurPlayerFight != null)
                {
                    if (actorInfo.FightValue >= 100000)
                    {
                        CurPlayerFight.text = actorInfo.FightValue / 10000 + "/wan";
                    }
                    else
                    {
                        CurPlayerFight.text = actorInfo.FightValue.ToString();
                    }
                }
                break;
			case ActorBaseTag.VipLevel:
                if (curVipLevel !=null)
                {
                    // The level now shown in the label is compared with the new VipLev, and
                    // vipTween plays only when it went up, e.g. shown 3 and new 4.
                    int _localValue = int.Parse(curVipLevel.text);
                    int _value = GameCenter.mainPlayerMng.MainPlayerInfo.VipLev;
                    if (_value > _localValue)
                    {
                        vipTween.PlayForward();
                    }
                    if (GameCenter.mainPlayerMng.MainPlayerInfo.VipIsActive)
                    {
                        curVipLevel.text = actorInfo.CurVipLevel.ToString();
                        HasExperienceVip();
                    }
                    else
                    {
                        curVipLevel.text = "0";
                    }
                }
                break;
            case ActorBaseTag.Exp:
                if (expTweenUI != null)
                {
                    float rate = Mathf.Clamp01((float)GameCenter.curMainPlayer.actorInfo.CurExp / GameCenter.curMainPlayer.actorInfo.MaxExp);
                    expTweenUI.SetValue(rate);
                }
                if (expEffectFx != null)
                {
                    // The exp effect replays on each exp change, alongside the bar and text
                    // updates.
                    expEffectFx.ReShowFx(null);
                }
                if (expProgressLabel != null)
                {
                    float rate = (float)GameCenter.curMainPlayer.actorInfo.CurExp / GameCenter.curMainPlayer.actorInfo.MaxExp;
                    expProgressLabel.text = Math.Round(rate * 100, 1) + "%";
                }
                break;

        }
        actorInfo = null;
    }

    /// <summary>
    /// 属性更新
    /// </summary>
    /// <param name="_fromAbility">是否来自于属性更新的刷新 </param>
    private void RefreshPropDate(ActorPropertyTag tag, int value, bool _fromAbility)
    {
        actorInfo = GameCenter.mainPlayerMng.MainPlayerInfo;
        switch (tag)
        {
            // Only a change of the HP limit is handled, because the bar fraction and the text both
            // depend on MaxHP.
            case ActorPropertyTag.HPLIMIT:
                if (CurPlayerHp != null && actorInfo != null)
                {
                    CurPlayerHp.value = (float)actorInfo.CurHP / (float)actorInfo.MaxHP;
                }
                if (HpLable != null && actorInfo != null)
                {
                    HpLable.text = actorInfo.CurHP + "/" + actorInfo.MaxHP;
                }
                break;
        }
    }

    private void RefreshNewEmailTip(MailBoxInfo _info)
    {
        SetRedPoint();
    }
    #endregion

    #region
    protected void SetRedPoint()
    {
        if (redPoint != null)
        {

            // The point lights when any listed function tip is set, unread mail exists, or either
            // angel flag is true; evaluation stops at the first true term.
            redPoint.SetActive(
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.PEAKLV) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.FashionUp) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Skill) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Mastery) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.StarUp) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Strenge) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Inlay) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.GemInto) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Military) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Mount) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Union) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Entourage) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Relic) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Achievement) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.STARCRAFT) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.LotteryStarCraftFree) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.StarCraftTigerMachine) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Camp)||
                GameCenter.mailBoxMng.IsContainernotReader() ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.MagicStone) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.AngelSwordCluture) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.Wing) ||
                GameCenter.mainPlayerMng.HaveRedPoint(FunctionTipTag.WingIllusion) ||
                GameCenter.angelMng.angelToggleRed ||
                GameCenter.angelMng.angelJurisdictionRed);
        }
    }

    //投资红点
    private void RefVIPRedPoint()
    {
        // The investment red point is hidden only when all four point collections are empty and
        // all three tip flags are false.
        if (GameCenter.investmentMng.DiamondInvestmentPoint.Count == 0 && GameCenter.investmentMng.VipInvestmentPoint.Count == 0 &&
            GameCenter.investmentMng.MonthInvestmentRedPoint.Count == 0 && GameCenter.investmentMng.CumulativeRedPoint.Count == 0 &&
            GameCenter.investmentMng.diamondTip == false && GameCenter.investmentMng.eightyTip == false && GameCenter.investmentMng.monthTip == false)
        {
            vipRedPoint.SetActive(false);
        }
        else
        {
            vipRedPoint.SetActive(true);
        }

    }
    //体验会员计时器
    private void HasExperienceVip()
    {
        if (GameCenter.investmentMng.hasExperienceVip)
        {
            if (vipTimers != null)
            {
                // The trial timer is shown only while the remaining time, vipEndTime minus
                // CurTime, is above 0 and below 2000; otherwise it is hidden.
                if (GameCenter.investmentMng.vipEndTime - GameCenter.mainPlayerMng.CurTime > 0 && GameCenter.investmentMng.vipEndTime - GameCenter.mainPlayerMng.CurTime < 2000)
                {
                    vipTimers.gameObject.SetActive(true);
                    // The timer runs for that remaining time; when it times out, the trial flag is
                    // cleared and the timer hidden.
                    vipTimers.StartIntervalTimer(GameCenter.investmentMng.vipEndTime - GameCenter.mainPlayerMng.CurTime);
                    vipTimers.onTimeOut = (GameObject x) =>
                    {
                        GameCenter.investmentMng.hasExperienceVip = false;
                        vipTimers.gameObject.SetActive(false);
                    };
                }
                else
                {
                    vipTimers.gameObject.SetActive(false);
                }
            }

        }
        else
        {
            vipTimers.gameObject.SetActive(false);
        }
    }

    //刷新充值
    private void RefreshRecharge()
    {
        if (rechargeBtn != null)
        {
            // The button starts hidden and is shown again only when the condition below holds.
            rechargeBtn.SetActive(false);
        }
        // && binds tighter than ||, so this reads: no charges yet, or ChargeFirstID 1, or
        // ChargeFirstID 2 together with FirstRewardState 1.
        if (GameCenter.rechargeRewardMng.ChargeTimes < 1 || GameCenter.rechargeRewardMng.ChargeFirstID == 1 ||
            GameCenter.rechargeRewardMng.ChargeFirstID == 2 && GameCenter.rechargeRewardMng.FirstRewardState == 1)
        {
            if (rechargeBtn != null)
            {
                rechargeBtn.SetActive(true);
            }
        }
    }
    #endregion

    #region  NGUI回调
    private void OnClickCharacterBtn(GameObject obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.MENU);
    }

    //切换到VIP界面
    private void OnClickVIPBtn(GameObject _obj)
    {
        // Audit mode opens the recharge page; otherwise an active VIP opens the VIP page and
        // anyone else the VIPMENBER page.
        if (GameCenter.instance.isPassAuditModel)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.RECHARGE);
        }
        else
        {
            if (GameCenter.mainPlayerMng.MainPlayerInfo.VipIsActive)
            {
                GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.VIP);
            }
            else
            {
                GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.VIPMENBER);
            }
        }
    }

    //打开充值
    private void OnClickRecharge(GameObject go)
    {  
         GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND,SubGUIType.RECHARGE);
    }

    #endregion
}
