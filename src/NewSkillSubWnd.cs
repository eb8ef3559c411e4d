/*
 * Runs a skill upgrade panel made of a skill item list, an anger skill item, a row of stage icons,
 * and the selected skill's numbers, costs and upgrade buttons. Opening binds skill-list and anger
 * events and runs Refresh, which redraws the items and, on first open, clicks the first item. A
 * click runs RefreshSkillStage, which stores curSkillInfo and curSkillGroup and then calls
 * RefreshDes, which in turn calls RefreshClickDes. Both upgrade buttons share OnClickUpLev and are
 * told apart by the UpType stored as their listener parameter.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public class NewSkillSubWnd : SubWnd {
    public UIButton addLevBtn;
    public UIButton onceKeyUpLevBtn;

    private SkillInfo curSkillInfo;
    /// <summary>
    /// Skill group row for the selected skill at its current level, or at level 1 when the skill is
    /// not learned. Its entry count marks the current stage, and its first entry keys the level
    /// data.
    /// </summary>
    private SkillGroupConfigRef curSkillGroup;

    public GameObject tipGo;
    public UILabel needSkillLev;
    public UILabel skillExplain;

    public UILabel cd;
    public UILabel explain;
    public UILabel value1;
    public UILabel value2;
    public UILabel needLev;
    public UILabel consumeLabel;

    /// <summary>
    /// Set on every open so the first Refresh selects the first skill item.
    /// </summary>
    private bool isFirst;

    public NewSkillItem angerSkillItem;

    public List<NewSkillItem> itemList = new List<NewSkillItem>();
    public List<NewSkillStage> stageList = new List<NewSkillStage>();

    public UISlider progressBar;
    public UILabel nextValue1;
    public UILabel nextValue2;
    public GameObject maxGo1;
    public GameObject maxGo2;

    public UILabel mainName;
    public UILabel mainLev;

    public GameObject mingwenAlert;
    public GameObject mingwenget;

    public GameObject need;
    public GameObject fullLev;

    public UIFxAutoActive    upLevelFx;

    private enum UpType
    {
        Up,
        OnceUp,
    }

    void Awake()
    {
        if (addLevBtn != null)
        {
            UIEventListener.Get(addLevBtn.gameObject).onClick += OnClickUpLev;
            // The parameter tells OnClickUpLev which upgrade request to send, since the same
            // handler serves both buttons.
            UIEventListener.Get(addLevBtn.gameObject).parameter = UpType.Up;
        }

        if (onceKeyUpLevBtn != null)
        {
            UIEventListener.Get(onceKeyUpLevBtn.gameObject).onClick += OnClickUpLev;
            UIEventListener.Get(onceKeyUpLevBtn.gameObject).parameter = UpType.OnceUp;
        }
    }
    void OnDestroy()
    {
        if (addLevBtn != null)
        {
            // Removes the handlers added in Awake for each button that exists.
            UIEventListener.Get(addLevBtn.gameObject).onClick -= OnClickUpLev;
        }

        if (onceKeyUpLevBtn != null)
        {
            UIEventListener.Get(onceKeyUpLevBtn.gameObject).onClick -= OnClickUpLev;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        isFirst = true;
        Refresh();
        GameCenter.skillMng.OnUpdateSkillList += Refresh; //每次技能 进阶 都会收到服务器返回进行刷新必要
        // Anger-skill events redraw the anger item and the red points of the other items; OnClose
        // removes all three handlers.
        GameCenter.skillMng.OnAngerSkillEvent += RefreshAnger;
        GameCenter.skillMng.OnAngerSkillEvent += RefershOtherSkillRed;
    }

    protected override void OnClose()
    {
        base.OnClose();
        GameCenter.skillMng.OnUpdateSkillList -= Refresh;
        GameCenter.skillMng.OnAngerSkillEvent -= RefreshAnger;
        GameCenter.skillMng.OnAngerSkillEvent -= RefershOtherSkillRed;
    }

    void RefreshAnger(bool _needClick = false)
    {
        // Nothing is drawn when the manager has no anger skill info.
        SkillInfo info = GameCenter.skillMng.AngerSkillInfo;
        if (info != null)
        {
            if (angerSkillItem != null)
            {
                angerSkillItem.RefreshSkillItem(info, RefreshSkillStage);
                if (_needClick)
                {
                    // With _needClick the anger item is selected as if clicked, which fills the
                    // stage row and the descriptions.
                    angerSkillItem.SendMessage("OnClick", angerSkillItem.gameObject, SendMessageOptions.RequireReceiver);
                }
            }
        }
    }

    void RefershOtherSkillRed(bool _needClick = false)
    {
        Dictionary<int, SkillInfo> dic = GameCenter.skillMng.skillDic;
        int itemId = 0;
        // Items match skills by dictionary enumeration order, the same mapping Refresh uses, so
        // each red point lands on the item Refresh drew.
        foreach (var skillInfo in dic.Values)
        {
            if (itemList.Count > itemId)
            {
                itemList[itemId].RefreshSkillItemRedPoint(skillInfo);
            }
            itemId++;
        }
    }

    void Refresh()
    {
        Dictionary<int, SkillInfo> dic = GameCenter.skillMng.skillDic;
        int itemId = 0;
        foreach (var skillInfo in dic.Values)
        {
            if (itemList.Count > itemId)
            {
                itemList[itemId].RefreshSkillItem(skillInfo, RefreshSkillStage);
                // curSkillInfo is the object stored at selection time. When the refreshed entry
                // for the same skill id has a different level, re-clicking the item redraws the
                // stages and descriptions.
                if (curSkillInfo != null && curSkillInfo.SkillID == skillInfo.SkillID && curSkillInfo.SkillLv != skillInfo.SkillLv)
                {
                    // 连续进阶，这边可以进行技能描述刷新
                    itemList[itemId].SendMessage("OnClick", itemList[itemId].gameObject, SendMessageOptions.RequireReceiver);
                }
            }
            itemId++;
        }

        if (isFirst && itemList.Count > 0)
        {
            isFirst = false;
            // The simulated click runs the RefreshSkillStage callback registered on the item, so
            // the detail area is filled on open.
            itemList[0].SendMessage("OnClick", itemList[0].gameObject, SendMessageOptions.RequireReceiver);
        }

        // The anger item is redrawn on every refresh, but without selecting it.
        RefreshAnger(false);
    }

   
    void RefreshSkillStage(UnityEngine.GameObject _go)
    {
        if (_go != null)
        {
            SkillInfo info = UIEventListener.Get(_go).parameter as SkillInfo;
            if (info != null)
            {
                curSkillInfo = info;
                var sr = ConfigMng.Instance.GetSkillRuneRef(info.SkillBaseRune);
                if (sr != null)
                {
                    // A SkillLv of 0 is looked up as level 1, so an unlearned skill still has a
                    // group row.
                    curSkillGroup = ConfigMng.Instance.GetSkillGroupConfigRef(sr.performanceID, info.SkillLv > 0 ? info.SkillLv : 1);
                    var sgcr = ConfigMng.Instance.GetSkillGroupConfigRef(sr.performanceID);
                    for (int i = 0; i < stageList.Count; i++)
                    {
                        if (sgcr.skillgroup.Count > i)
                        {
                            // Worked case: SkillLv 3 with a level row of 2 entries gives 1, so
                            // stages 0 and 1 get _isGray true and stage 1 is marked current, while
                            // stage 2 does not. An unlearned skill gives -1, so no stage gets
                            // _isGray true. A missing level row with SkillLv above 0 gives 0.
                            int typeCurState = info.SkillLv > 0 ? curSkillGroup != null ? (curSkillGroup.skillgroup.Count - 1) : 0 : -1;
                            var data = ConfigMng.Instance.GetSkillPerformanceRef(sgcr.skillgroup[i]);
                            stageList[i].FillInfo(data, typeCurState == i, typeCurState >= i, RefreshClickDes);
                            stageList[i].gameObject.SetActive(true);
                        }
                        else
                        {
                            stageList[i].gameObject.SetActive(false);
                        }
                    }
                }
            }
        }
        // Runs even when _go or info is null, redrawing from the previous selection.
        RefreshDes();
    }

    private void RefreshClickDes(int _curId)
    {
        // Level numbers are keyed by the first entry of the current group row, while _curId only
        // selects the explanation text.
        int maxId = curSkillGroup.skillgroup[0];
        var curData = ConfigMng.Instance.GetSkillLvDataRef(maxId, curSkillInfo.SkillLv);
        if (curData != null)
        {
            if (value1 != null)
            {
                value1.text = curData.powerTwo.ToString();
            }
            if (value2 != null)
            {
                // powerOne is shown as a percentage, e.g. 0.5 becomes 50%.
                value2.text = curData.powerOne * 100 + "%";
            }
            if (cd != null)
            {
                // The cooldown is floored to a whole number, e.g. 7.8 shows 7.
                cd.text = Mathf.FloorToInt(curData.cd).ToString();
            }
        }
        // No row for the next level means max level: the next-value labels are hidden and maxGo1
        // and maxGo2 are shown.
        var nextData = ConfigMng.Instance.GetSkillLvDataRef(maxId, curSkillInfo.SkillLv + 1);
        if (nextData != null)
        {
            if (nextValue1 != null)
            {
                nextValue1.text = nextData.powerTwo.ToString();
            }
            if (nextValue2 != null)
            {
                nextValue2.text = nextData.powerOne * 100 + "%";
            }
        }

        if (nextValue1 != null)
        {
            nextValue1.gameObject.SetActive(nextData != null);
        }
        if (nextValue2 != null)
        {
            nextValue2.gameObject.SetActive(nextData != null);
        }

        if (maxGo1 != null)
        {
            maxGo1.SetActive(nextData == null);
        }
        if (maxGo2 != null)
        {
            maxGo2.SetActive(nextData == null);
        }

        var data = ConfigMng.Instance.GetSkillPerformanceRef(_curId);
        if (data != null)
        {
            if (explain != null)
            {
                // The config text stores line breaks as a backslash followed by n, and these are
                // turned into real line breaks.
                explain.text = data.skillExplain.Replace("\\n", "\r\n");
            }
        }
    }

    void RefreshDes()
    {
        if (curSkillInfo != null && curSkillGroup != null)
        {
            // Index of the last entry in the level row; its performance id drives the explanation
            // text.
            int maxId = curSkillGroup.skillgroup.Count - 1;
            if (needSkillLev != null)
            {
                // A nonzero group level shows tipGo; with 0 the mingwen objects below may show
                // instead.
                int lev = ConfigMng.Instance.GetSkillGroupLev(curSkillGroup);
                needSkillLev.text = ConfigMng.Instance.GetSkillGroupLev(curSkillGroup).ToString();

                if (tipGo != null)
                {
                    tipGo.SetActive(lev != 0);
                }

                if (mingwenAlert != null && mingwenget != null)
                {
                    mingwenget.gameObject.SetActive(false);
                    mingwenAlert.gameObject.SetActive(false);
                    // Skill 301 never shows either mingwen object. Other skills show mingwenAlert
                    // below level 50 and mingwenget from level 50 on.
                    if (lev == 0 && curSkillInfo.SkillID != 301)
                    {
                        if (curSkillInfo.SkillLv < 50)
                        {
                            mingwenAlert.gameObject.SetActive(true);
                        }
                        else
                        {
                            mingwenget.gameObject.SetActive(true);
                        }
                    }
                }
            }
            RefreshClickDes(curSkillGroup.skillgroup[maxId]);
            // Below SkillLevelLimit the upgrade buttons and the cost area show; at or above it
            // they are hidden and fullLev shows.
            if (curSkillInfo.SkillLv < curSkillInfo.SkillLevelLimit)
            {
                if (addLevBtn != null)
                {
                    addLevBtn.gameObject.SetActive(true);
                }

                if (onceKeyUpLevBtn != null)
                {
                    onceKeyUpLevBtn.gameObject.SetActive(true);
                }

                if (need != null)
                {
                    need.SetActive(true);
                }

                if (fullLev != null)
                {
                    fullLev.SetActive(false);
                }
                

                // Costs come from the next level's main row: learnLv is compared to the player
                // level, and learnCoin to the count of the coinType item. Each shortfall is
                // wrapped in a color tag.
                var nextData = ConfigMng.Instance.GetSkillMainLvRef(curSkillInfo.SkillID, curSkillInfo.SkillLv + 1);
                if (nextData != null)
                {
                    if (needLev != null)
                    {
                        if (GameCenter.mainPlayerMng.MainPlayerInfo.Level < nextData.learnLv)
                        {
                            needLev.text = "[FF3838FF]" + nextData.learnLv + "[-]";
                        }
                        else
                        {
                            needLev.text = nextData.learnLv.ToString();
                        }
                    }

                    var equipData = ConfigMng.Instance.GetEquipmentRef(nextData.coinType);
                    if (equipData != null)
                    {
                        if (consumeLabel != null)
                        {
                            if (GameCenter.inventoryMng.GetNumberByID(equipData.id) < nextData.learnCoin)
                            {
                                consumeLabel.text = "[FF3838FF]" + nextData.learnCoin + "[-]";
                            }
                            else
                            {
                                consumeLabel.text = nextData.learnCoin + "";
                            }
                        }
                    }
                }
            }
            else
            {
                if (addLevBtn != null)
                {
                    addLevBtn.gameObject.SetActive(false);
                }

                if (onceKeyUpLevBtn != null)
                {
                    onceKeyUpLevBtn.gameObject.SetActive(false);
                }

                if (need != null)
                {
                    need.SetActive(false);
                }

                if (fullLev != null)
                {
                    fullLev.SetActive(true);
                }
            }

            if (progressBar != null)
            {
                // The bar maps levels onto a 50-level scale, e.g. level 25 gives 0.5.
                progressBar.value = curSkillInfo.SkillLv/50.0f;
            }
            if (mainLev != null && mainName != null)
            {
                mainName.text = curSkillInfo.SkillName;
                mainLev.text = curSkillInfo.SkillLv.ToString();
            }
        }
    }

    void OnClickUpLev(GameObject go)
    {
        if (curSkillInfo != null)
        {
            if (curSkillInfo.SkillLv >= curSkillInfo.SkillLevelLimit)  // 满级 不再进阶
            {
                return;
            }

            // The checks run in order: a next-level row must exist, the player level must reach
            // learnLv, and the coinType item count must reach learnCoin. Failing either of the
            // last two shows a client message and sends nothing.
            var nextData = ConfigMng.Instance.GetSkillMainLvRef(curSkillInfo.SkillID, curSkillInfo.SkillLv + 1);
            if (nextData != null)
            {
                if (GameCenter.mainPlayerMng.MainPlayerInfo.Level < nextData.learnLv)
                {
                    GameCenter.messageMng.AddClientMsg(13);
                    return;
                }
                if (GameCenter.inventoryMng.GetNumberByID(nextData.coinType) < nextData.learnCoin)
                {
                    EquipmentRef equipdata = ConfigMng.Instance.GetEquipmentRef(nextData.coinType);
                    // Message 1011 takes the coin item's name as its argument when the item row
                    // exists.
                    GameCenter.messageMng.AddClientMsg(1011, new string[] { equipdata != null ? equipdata.name : string.Empty });
                    return;
                }

                // Reads the UpType that Awake set for the clicked button.
                UpType type = (UpType)UIEventListener.Get(go).parameter;
                if (type == UpType.Up)
                {
                    // Skill 301 uses the anger-skill requests, while other skills send their own
                    // skill id.
                    if (curSkillInfo.SkillID == 301)
                    {
                        GameCenter.skillMng.C2S_ReqUpAngerSkill();
                    }
                    else
                    {
                        GameCenter.skillMng.C2S_SkillUp(curSkillInfo.SkillID);
                    }
                }
                else if (type == UpType.OnceUp)
                {
                    if (curSkillInfo.SkillID == 301)
                    {
                        GameCenter.skillMng.C2S_OnceKeyUpAngerLv();
                    }
                    else
                    {
                        GameCenter.skillMng.C2S_OnceKeyUpLv(curSkillInfo.SkillID);
                    }
                }

                // The effect plays as soon as the request is sent, before any server reply.
                if (upLevelFx != null)
                {
                    upLevelFx.ReShowFx(null);
                }
            }


        }
    }
}
