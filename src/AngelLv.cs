/*
 * Displays the player's camp rank panel, including current and next rank names, portraits,
 * bonuses, glory progress, rank-up requirements and reward items, and lets the player claim the
 * rank reward or ask to rank up. Opening the panel requests rank data from GameCenter.angelMng.
 * The manager's OnAngelLvEvent, which the panel listens to only while enabled, calls Refresh to
 * redraw everything from CurAngelInfo and the rank config rows. Those rows are looked up by an id
 * built from the player's camp and rank. Refresh remembers the last rank it saw, so a rise after
 * the first redraw since opening spawns a copy of the star effect.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;
using st;

/// <summary>
/// Angel Level.
/// </summary>
public class AngelLv : SubWnd 
{
    /// <summary>
    /// Refresh shows this root while the rank is below the top value and hides it at the top,
    /// swapping it with max.
    /// </summary>
    public GameObject nomax;
    public GameObject max;
    //当前等级名称
    public UILabel angelName;
    //下一等级名称
    public UILabel nextName;
    //等级进度
    public UILabel angelLvProgess;
    //经验进度
    public UISlider angelLvSlider;
    //当前等级头像
    public UISprite head;
    //下一等级头像
    public UISprite nexthead;
    //领取奖励的红点
    public UISprite ButtonRedDot;
    //加成战斗
    public UILabel prop1;
    /// <summary>
    /// Written only inside the prop1 null check, with the same bonus text as prop1.
    /// </summary>
    public UILabel prop2;
    //下一级加成战斗
    public UILabel nextProp1;
    public UILabel nextProp2;
    //已经胜利多少场
    public UILabel areadyWinCount;
    //今日已获得荣耀
    public UILabel getGloryNum;
    //当前等级奖励物品列表
    public ItemUI[] angelaLvReward;
    //下一级奖励物品列表
    public ItemUI[] nextlvreward;
    /// <summary>
    /// Claim button, shown only while LVState is 1; angelLvBtnF is shown instead when LVState is 2,
    /// and neither is shown for other values.
    /// </summary>
    public GameObject angelLvBtn;
    public GameObject angelLvBtnF;
    /// <summary>
    /// Shows 1 while LVState is 1, otherwise 0; Refresh writes it without a null check.
    /// </summary>
    public UILabel count;


    /// <summary>
    /// Both grids are repositioned at the end of every Refresh, after reward slots have been shown
    /// or hidden.
    /// </summary>
    public UIGrid currentLevelUIGrid;
    public UIGrid nextLevelUIGrid;

    //荣耀获取说明按钮
    public UIButton gloryGetButton;
    //荣耀获取说明界面
    public GameObject gloryGuidePanel;

    //需要物品
    public ItemUI needItem;

    //需要物品的数量（显示）
    public UILabel needItemNum;

    //需要多少战力（显示）
    public UILabel needGs;

    //升阶按钮
    public UIButton upLvBtn;

    //升阶按钮左边的背景
    public UISpriteEx upLvBgSpEx;

    //升级时播放的星光特效
    public GameObject starFx;

    //上一次进来的时候等级
    private int oldLev = 1;

    //此次是不是第一次进来
    private bool firstInto = true;

    private static UIEventListener.VoidDelegate avt;

    /// <summary>
    /// Click handlers are wired once here, not on each open. The claim click sends the claim
    /// request and then the info request, so the info reply redraws the panel with the new LVState.
    /// </summary>
    private void Awake()
    {
        if (angelLvBtn != null)
        {
            UIEventListener.Get(angelLvBtn).onClick = delegate(GameObject x)
            {
                GameCenter.angelMng.C2S_AskAngelLvReward();
                GameCenter.angelMng.C2S_AskAngelLv();
            };
        }

        if (gloryGetButton != null)
        {
            UIEventListener.Get(gloryGetButton.gameObject).onClick = OnOpenGloryPanel;
        }

        if (upLvBtn != null)
        {
            UIEventListener.Get(upLvBtn.gameObject).onClick = OnClickUpLvBtn;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        // Reset so the first Refresh after opening only records the rank and never plays the
        // effect, even if oldLev from an earlier opening is lower.
        firstInto = true;
        // Asks for rank info on every open; the reply redraws through OnAngelLvEvent.
        GameCenter.angelMng.C2S_AskAngelLv();
    }

    /// <summary>
    /// Subscribed on enable and removed on disable, so Refresh runs only while the panel is active.
    /// </summary>
    private void OnEnable()
    {
        GameCenter.angelMng.OnAngelLvEvent += Refresh;
    }

    private void OnDisable()
    {
        GameCenter.angelMng.OnAngelLvEvent -= Refresh;
    }

    private void Refresh()
    {
        // A null CurAngelInfo only logs an error and leaves the panel as it was drawn last.
        AngelLvInfo _info = GameCenter.angelMng.CurAngelInfo;

        if (_info != null)
        {
            if (ConfigMng.Instance.GetParaRef(1005) != null)
            {
                // The row id is (Camp - 2) * value of parameter 1005 + MilitaryLv; for example
                // Camp 3, a value of 10 and rank 4 give row 14.
                MilitaryconfigRef _angelRankref = ConfigMng.Instance.GetAngelRankRef((GameCenter.curMainPlayer.actorInfo.Camp - 2) * (int)ConfigMng.Instance.GetParaRef(1005).val + GameCenter.curMainPlayer.actorInfo.MilitaryLv);
                if (_angelRankref != null)
                {
                    if (head != null)
                    {
                        head.spriteName = _angelRankref.bigPic;
                    }

                    if (angelName != null)
                    {
                        angelName.text = "[b]" + _angelRankref.name;
                    }

                    // CurGlory is a lifetime total, so the rankExp of every rank below the current
                    // one is subtracted. For example, ranks 1 and 2 needing 100 and 200, current
                    // rank 3 needing 300 and CurGlory 350 give 50/300 and a slider value of about
                    // 0.17. allGlory stays 0 when the progress label is unassigned.
                    int allGlory = 0;
                    if (angelLvProgess != null)
                    {
                        for (int i = 1; i < GameCenter.curMainPlayer.actorInfo.MilitaryLv; i++)
                        {
                            MilitaryconfigRef _otherref = ConfigMng.Instance.GetAngelRankRef((GameCenter.curMainPlayer.actorInfo.Camp - 2) * (int)ConfigMng.Instance.GetParaRef(1005).val + i);
                            allGlory += _otherref.rankExp;
                        }

                        angelLvProgess.text = "[b]" + (_info.CurGlory - allGlory) + "/" + _angelRankref.rankExp;
                        angelLvSlider.value = (float)(_info.CurGlory - allGlory) / (float)_angelRankref.rankExp;

                    }

                    if (areadyWinCount != null)
                    {
                        areadyWinCount.text = "[b]" + _info.KillCount;
                    }

                    if (getGloryNum != null)
                    {
                        getGloryNum.text = "[b]" + _info.DailyGlory + "/" + _info.MaxGlory;
                    }

                    if (prop1 != null)
                    {
                        prop1.text = "[b]" + _angelRankref.bonus;
                        prop2.text = "[b]" + _angelRankref.bonus;
                    }


                    // Both counts stay 0 when their labels are unassigned, and that alone makes
                    // _can false.
                    int _haveNum = 0;
                    int _havecount = 0;
                    if (needItem != null)
                    {
                        needItem.FillInfo(new EquipmentInfo(_angelRankref.needItem.eid, EquipmentBelongTo.PREVIEW));
                    }

                    if (needItemNum != null)
                    {
                        _haveNum = GameCenter.inventoryMng.GetNumberByID(_angelRankref.needItem.eid);
                        string _haveColor = _haveNum >= _angelRankref.needItem.count ? "[8EDC55FF]" : "[DC5839FF]";
                        needItemNum.text = _haveColor + _haveNum + "/" + _angelRankref.needItem.count;
                    }

                    if (needGs != null)
                    {
                        _havecount = GameCenter.mainPlayerMng.MainPlayerInfo.FightValue;
                        string _haveColor = _havecount >= _angelRankref.needGs ? "[8EDC55FF]" : "[DC5839FF]";
                        needGs.text = _haveColor + _havecount + "/" + _angelRankref.needGs;
                    }


                    // Rank-up is allowed only when the item count, the fight value and the glory
                    // earned inside this rank all reach the row's requirements; the same result
                    // greys the background and disables the button.
                    bool _can = _haveNum >= _angelRankref.needItem.count && _havecount >= _angelRankref.needGs
                        && !(_info.CurGlory - allGlory < _angelRankref.rankExp);

                    if (upLvBgSpEx != null)
                    {
                        upLvBgSpEx.CurMaterialType = _can ? UISpriteEx.MaterialType.normal : UISpriteEx.MaterialType.Gray;
                    }

                    if (upLvBtn != null)
                    {
                        upLvBtn.isEnabled = _can;
                    }




                    // Slots beyond the drop count are hidden, and drops beyond the number of slots
                    // are not shown.
                    List<DropContentRef> dropContentRef = ConfigMng.Instance.GetDropItemListByDropId(_angelRankref.reWard);

                    for (int i = 0; i < angelaLvReward.Length; i++)
                    {
                        if (dropContentRef.Count > i)
                        {
                            angelaLvReward[i].gameObject.SetActive(true);
                            EquipmentInfo _equipment = new EquipmentInfo(dropContentRef[i].rewardItemId, dropContentRef[i].rewardNum, EquipmentBelongTo.PREVIEW);
                            angelaLvReward[i].FillInfo(_equipment);
                        }
                        else
                        {
                            angelaLvReward[i].gameObject.SetActive(false);
                        }
                        
                    }


                    if (angelLvBtn != null)
                    {
                        angelLvBtn.SetActive(_info.LVState == 1);
                    }
                    if (angelLvBtnF != null)
                    {
                        angelLvBtnF.SetActive(_info.LVState == 2);
                    }

                    if (ButtonRedDot != null)
                    {
                        ButtonRedDot.gameObject.SetActive(_info.LVState == 1);
                    }

                    if (_info.LVState == 1)
                    {
                        count.text = "[b]" + 1;
                    }
                    else
                    {
                        count.text = "[b]" + 0;
                    }

                }

                // The effect plays only on a redraw after the first one since opening, and only
                // when the rank has risen since the previous redraw.
                if (!firstInto && oldLev < GameCenter.curMainPlayer.actorInfo.MilitaryLv)
                {
                    PlayEffect();
                }

                firstInto = false;
                oldLev = GameCenter.curMainPlayer.actorInfo.MilitaryLv;

                // The same parameter value is also used as the top rank; at or above it, the max
                // view replaces the next-rank view.
                if (GameCenter.curMainPlayer.actorInfo.MilitaryLv >= ConfigMng.Instance.GetParaRef(1005).val)
                {
                    nomax.SetActive(false);
                    max.SetActive(true);

                }
                else
                {
                    max.SetActive(false);
                    nomax.SetActive(true);

                    // The next rank's row is the current row id plus one.
                    MilitaryconfigRef _nextmilitary = ConfigMng.Instance.GetAngelRankRef((GameCenter.curMainPlayer.actorInfo.Camp - 2) * (int)ConfigMng.Instance.GetParaRef(1005).val + GameCenter.curMainPlayer.actorInfo.MilitaryLv + 1);
                    nextName.text = "[b]" + _nextmilitary.name;
                    if (nexthead != null)
                    {
                        nexthead.spriteName = _nextmilitary.bigPic;
                    }

                    nextProp1.text = "[b]" + _nextmilitary.bonus;
                    nextProp2.text = "[b]" + _nextmilitary.bonus;
                }

                if (currentLevelUIGrid != null)
                {
                    currentLevelUIGrid.Reposition();
                }

                if (nextLevelUIGrid != null)
                {
                    nextLevelUIGrid.Reposition();
                }
            }
        }
        else
        {
            Debug.LogError("null");
        }
    }

    private void OnOpenGloryPanel(GameObject _obj)
    {
        if (gloryGuidePanel != null)
        {
            gloryGuidePanel.SetActive(true);
        }
    }

    private void OnClickUpLvBtn(GameObject _go)
    {
        GameCenter.angelMng.C2S_AskUpAngelLv();
    }

    private void PlayEffect()
    {
        // A copy of the starFx template is placed under the same parent at the local origin with
        // unit scale and activated, so the template itself stays untouched and can be cloned
        // again.
        GameObject _tmpStarFx = GameObject.Instantiate(starFx) as GameObject;
        _tmpStarFx.transform.parent = starFx.transform.parent;
        _tmpStarFx.transform.localPosition = Vector3.zero;
        _tmpStarFx.transform.localScale = Vector3.one;
        _tmpStarFx.SetActive(true);
    }
}
