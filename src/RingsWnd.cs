/*
 * Shows the ring list and the selected ring's unlock, task or owned details, and sends equip,
 * challenge and level-up requests through GameCenter.ringsMng. OnOpen asks for ring data; the
 * manager's OnGetRingsEvent then runs CreateRingsAndRefresh, which keeps one RingItem per config
 * row in ringDic and hands each RefreshCurChooseRing as its selection callback. On the first reply
 * after opening, the equipped ring or ring 1 is selected by a simulated click; later replies
 * redraw the current choice. RefreshCurChooseRing stores the chosen config, which the buttons
 * read, and caches the remaining challenge count in haveNum.
 */
using UnityEngine;
using st.net.NetBase;
using System.Collections.Generic;

public class RingsWnd : GUIBase
{
    public UIButton closeBtn;
    public UIGrid itemGird;
    public GameObject itemPrefab;
    //右上角
    public UITexture bgTexure;
    public UILabel ringName;
    //解锁方案
    public GameObject unLockGo;
    public UILabel unLockTaskDes;
    public GameObject unLockGoOne;
    public UILabel unLockNeedItem;
    //位置解锁任务方案
    public GameObject ringTaskGo;
    public UILabel ringTaskName;
    public RingTaskItem[] ringTaskItem;
    public UISprite[] taskSP;
    public UISlider taskSlider;
    public UISprite rewardSp;
    public UILabel rewardName;
    //已解锁
    public GameObject haveLockGo;
    public UILabel fightLabel;
    public UILabel levLabel;
    public UISlider expSlider;
    public UILabel expLabel;
    public UILabel[] curPropLabel;
    public UILabel[] nextPropLabel;
    public GameObject[] nextGo;
    public UILabel passiveSkillDes;
    public UILabel changleNum;
    public GameObject equRingUseGo;
    public UIButton equRingBtn;
    public UIButton changleBtn;
    public UIButton upLvOnceBtn;
    public UIButton upLvTenBtn;
    public UIFxAutoActive upFx;

    public ItemUI consumeItemUI;

    /// <summary>
    /// Ring rows by config id; rows are created once and never removed while the window lives.
    /// </summary>
    private Dictionary<int, RingItem> ringDic = new Dictionary<int, RingItem>();
    /// <summary>
    /// Set on each open so the first data reply picks a default ring instead of redrawing the
    /// current choice.
    /// </summary>
    private bool isFirstOpen;
    private RingConfigRef curChooseRingRef;
    /// <summary>
    /// Remaining challenges, recalculated only when an owned ring is drawn with changleNum and its
    /// parameter present.
    /// </summary>
    private float haveNum;
    /// <summary>
    /// Item spent by level-ups, read from parameter config; 0 when that parameter is missing.
    /// </summary>
    private int consumeItemID;
    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = TryClose;
        }
        if (equRingBtn != null)
        {
            UIEventListener.Get(equRingBtn.gameObject).onClick = OnClickEquipRingBtn;
        }
        if (changleBtn != null)
        {
            UIEventListener.Get(changleBtn.gameObject).onClick = OnClickChallengeRingBtn;
        }
        if (upLvOnceBtn != null)
        {
            UIEventListener.Get(upLvOnceBtn.gameObject).onClick = OnClickupLvOnceBtn;
        }
        if (upLvTenBtn != null)
        {
            UIEventListener.Get(upLvTenBtn.gameObject).onClick = OnClickupLvTenBtn;
        }
        // The consume item id is read once when the window wakes, not on each open.
        ParaConfigRef paraRef = ConfigMng.Instance.GetParaRef((int)CommonParaId.RING_LEVELUP_CONSUME_ID);
        consumeItemID = paraRef != null ? (int)paraRef.val : 0;
    }
    protected override void OnOpen()
    {
        base.OnOpen();
        isFirstOpen = true;
        // The window draws no ring details until the reply raises OnGetRingsEvent.
        GameCenter.ringsMng.C2S_GetRingsData();
    }
    protected override void OnClose()
    {
        base.OnClose();
        // With the choice cleared, a later RefreshCurChooseRing(curChooseRingRef) does nothing
        // until a ring is chosen again.
        curChooseRingRef = null;
        Utils.TryUnloadAssets();
    }
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.ringsMng.OnGetRingsEvent += CreateRingsAndRefresh;
        }
        else
        {
            GameCenter.ringsMng.OnGetRingsEvent -= CreateRingsAndRefresh;
        }
    }

    private void OnClickEquipRingBtn(GameObject _go)
    {
        if (curChooseRingRef != null)
        {
            GameCenter.ringsMng.C2S_ReqEquipRing(curChooseRingRef.id);
        }
    }
    /// <summary>
    /// Returns at once when ThisFunctionCanClick returns true. Otherwise, with a ring chosen and
    /// challenges left, a player in a team gets message 38; else the battleFieldMng, toppkMng and
    /// devilTeamMng checks run in turn. When a check returns true the chain stops and the request
    /// is sent only through the callback given to it; if none does, the request goes out unless
    /// IsGuildDungeonTeam is true, which gives message 417. No challenges left gives message 271.
    /// </summary>
    private void OnClickChallengeRingBtn(GameObject _go)
    {
        if (GameCenter.mainPlayerMng.ThisFunctionCanClick()) return;

        if (curChooseRingRef != null)
        {
            if (haveNum > 0)
            {
                if (GameCenter.teamMng.isInTeam)
                {
                    GameCenter.messageMng.AddClientMsg(38);
                }
                else
                {
                    // The callbacks read curChooseRingRef when they run, not now, so they send
                    // whichever ring is chosen at that time.
                    bool ret = GameCenter.battleFieldMng.IsAbandonBattleMatch(()=>{
                        GameCenter.ringsMng.C2S_ReqRingGhostChangle(curChooseRingRef.id);
                    });
                    if (!ret)
                    {
                        bool ret1 = GameCenter.toppkMng.IsAbandonToppkMatch(()=>{
                            GameCenter.ringsMng.C2S_ReqRingGhostChangle(curChooseRingRef.id);
                        });
                        if (!ret1)
                        {
                            bool ret2 = GameCenter.devilTeamMng.IsAbandonDevilMatch(()=>{
                                GameCenter.ringsMng.C2S_ReqRingGhostChangle(curChooseRingRef.id);
                            });
                            if (!ret2)
                            {
                                bool ret3 = GameCenter.guildMng.IsGuildDungeonTeam();
                                if (!ret3)
                                {
                                    GameCenter.ringsMng.C2S_ReqRingGhostChangle(curChooseRingRef.id);
                                }
                                else
                                {
                                    GameCenter.messageMng.AddClientMsg(417);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(271);
            }
        }
    }
    /// <summary>
    /// Needs at least one level-up item; the effect plays as soon as the request is sent, before
    /// any reply. Lacking the item shows message 12 with the item id.
    /// </summary>
    private void OnClickupLvOnceBtn(GameObject _go)
    {
        if (GameCenter.inventoryMng.GetNumberByID(consumeItemID) >= 1)
        {
            GameCenter.ringsMng.C2S_ReqUpLvOnce(curChooseRingRef.id);
            if (upFx != null)
            {
                upFx.ReShowFx();
            }
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(12, consumeItemID);
        }
    }
    private void OnClickupLvTenBtn(GameObject _go)
    {
        // The ten-level request needs at least 10 items held; for example 9 held shows message 12
        // instead.
        if (GameCenter.inventoryMng.GetNumberByID(consumeItemID) >= 10)
        {
            GameCenter.ringsMng.C2S_ReqUpLvTen(curChooseRingRef.id);
            if (upFx != null)
            {
                upFx.ReShowFx();
            }
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(12, consumeItemID);
        }
    }

    private void CreateRingsAndRefresh()
    {
        // Builds a row for each config ring not yet in ringDic, then activates and refills every
        // row, so the config table drives the list.
        FDictionary list = ConfigMng.Instance.GetRingRefTable();
        foreach (RingConfigRef refData in list.Values)
        {
            if (!ringDic.ContainsKey(refData.id))
            {
                GameObject go = GameObject.Instantiate(itemPrefab) as GameObject;
                RingItem ringItem = go.GetComponent<RingItem>();               
                go.transform.parent = itemGird.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                ringDic[refData.id] = ringItem;
            }
            ringDic[refData.id].gameObject.SetActive(true);
            ringDic[refData.id].SetInfo(refData, RefreshCurChooseRing);
        }
        if (itemGird != null)
        {
            itemGird.Reposition();
        }
        if (isFirstOpen)
        {
            isFirstOpen = false;
            // Example: curEquId 3 selects ring 3 and curEquId 0 selects ring 1; if that id has no
            // row, nothing is selected. SendMessage calls the row's OnClick, and
            // DontRequireReceiver avoids an error when the row has none.
            int id = GameCenter.ringsMng.curEquId != 0 ? GameCenter.ringsMng.curEquId : 1;
            if (ringDic.ContainsKey(id))
            {
                ringDic[id].SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            }
        }
        else
        {
            // Redraws the current choice with fresh server data; does nothing if none is chosen.
            RefreshCurChooseRing(curChooseRingRef);
        }
    }
    /// <summary>
    /// A null choice is ignored and leaves the panels as they were.
    /// </summary>
    private void RefreshCurChooseRing(RingConfigRef _data)
    {
        if (_data != null)
        {
            curChooseRingRef = _data;
            if (ringName != null)
            {
                ringName.text = _data.name;
            }         
            if (bgTexure != null)
            {
                // The ring picture gets the normal shader here; the locked branches below swap in
                // the gray one.
                Texture tex = exResources.GetResource(ResourceType.TEXTURE, _data.pic) as Texture;
                if (tex != null)
                {
                    bgTexure.mainTexture = tex;
                    bgTexure.shader = Shader.Find("Unlit/Transparent Colored");
                    tex = null;
                }
            }
            // At most one of the four panels is shown: not owned with type 1 gives the unlock-task
            // panel, not owned with type 0 the unlock-item panel, owned with state 0 and type 1
            // the follow-up task panel, owned with state 1 the owned panel. Owned with state 0 and
            // type 0, or any other type or state, shows none.
            Dictionary<int, magicring_list> haveRingList = GameCenter.ringsMng.ringDic;
            int _fistOpenLockType = _data.type;  //  1 任务解锁； 0 道具解锁             
            bool _fistOpenCanUnlock = !haveRingList.ContainsKey(_data.id) && _fistOpenLockType == 1; // 首次开启标志  true待解锁
            bool _fistOpenCanUnlockOne = !haveRingList.ContainsKey(_data.id) && _fistOpenLockType == 0;// 道具解锁
            bool _unLockByTask = haveRingList.ContainsKey(_data.id) ? (haveRingList[_data.id].state == 0 && _fistOpenLockType == 1) : false; //是否做了后续任务
            bool _canUseOrChalleneRing = haveRingList.ContainsKey(_data.id) ? haveRingList[_data.id].state == 1 : false;  //是否已拥有該戒指
            //解锁任务方案
            if (unLockGo != null)
            {
                unLockGo.SetActive(_fistOpenCanUnlock);
            }
            if (unLockGoOne != null)
            {
                unLockGoOne.SetActive(_fistOpenCanUnlockOne);
            }
            if (ringTaskGo != null)
            {
                ringTaskGo.SetActive(_unLockByTask);
            }
            if (haveLockGo != null)
            {
                haveLockGo.SetActive(_canUseOrChalleneRing);
            }
            if (_fistOpenCanUnlock)
            {
                TaskStepRef stepRef = ConfigMng.Instance.GetTaskStepRef((int)ConditionDef.MAGIC_RING, _data.acttask);
                unLockTaskDes.text = stepRef != null ? stepRef.name : string.Empty;
                bgTexure.shader = Shader.Find("Unlit/Transparent Colored Gray");
            }
            if (_fistOpenCanUnlockOne)
            {
                // The gray shader is applied only when the unlock item config and its label both
                // exist.
                EquipmentRef equRef = ConfigMng.Instance.GetEquipmentRef(_data.actitem);
                if (equRef != null && unLockNeedItem != null)
                {
                    unLockNeedItem.text = equRef.name;
                    bgTexure.shader = Shader.Find("Unlit/Transparent Colored Gray");
                }
            }
            //后续任务方案
            if (_unLockByTask)
            {
                TaskInfo curTaskInfo = GameCenter.taskMng.GetTaskInfo(_data.task);
                if (ringTaskName != null)
                {
                    ringTaskName.text = curTaskInfo != null  ? curTaskInfo.TaskName : string.Empty;
                }
                // Each task step slot i is lit once the task has reached step i+1; for example
                // Step 2 lights slots 0 and 1. Without task info every slot stays dark.
                for (int i = 0; i < ringTaskItem.Length; i++)
                {
                    ringTaskItem[i].SetRingTask(_data.task, i);
                    if (taskSP[i] != null)
                    {
                        if (curTaskInfo != null)
                        {
                            taskSP[i].gameObject.SetActive(curTaskInfo.Step >= (i + 1));
                        }
                        else
                        {
                            taskSP[i].gameObject.SetActive(false);
                        }
                    }
                }
                if (taskSlider != null && curTaskInfo != null)
                {
                    // Maps steps 1 to 3 onto the slider as 0, 0.5 and 1; Step 2 gives (2-1)/2 =
                    // 0.5.
                    taskSlider.value = (float)(curTaskInfo.Step - 1) / 2;
                }
                if (rewardSp != null)
                {
                    rewardSp.spriteName = _data.icon;
                }
                if (rewardName != null)
                {
                    rewardName.text = _data.name;
                }
            }
            //已拥有方案
            if (_canUseOrChalleneRing)
            {
                magicring_list magic = haveRingList.ContainsKey(_data.id) ? haveRingList[_data.id] : null;  //已拥有
                if (magic != null)
                {
                    // Level configs drive the numbers; with no config for the next level, next
                    // values are blank and their arrows hidden.
                    RingLevelRef curLvRef = ConfigMng.Instance.GetRingLevelRef((int)magic.lev); //等级
                    RingLevelRef nextLvRef = ConfigMng.Instance.GetRingLevelRef((int)magic.lev + 1);
                    if (curLvRef != null)
                    {
                        if (fightLabel != null)
                        {
                            // Power is the ring's base gs times the level's growth; gs 100 with
                            // gsGrow 2 shows 200.
                            fightLabel.text = (_data.gs * curLvRef.gsGrow).ToString();
                        }
                        if (expSlider != null)
                        {
                            // Fraction of this level's exp: 30 of 120 gives 0.25.
                            expSlider.value = (float)magic.exp / curLvRef.exp;
                        }
                        if (expLabel != null)
                        {
                            expLabel.text = magic.exp + "/" + curLvRef.exp;
                        }
                        // 属性当前及下一等级
                        for (int i = 0; i < curPropLabel.Length; i++)
                        {
                            if (curPropLabel[i] != null)
                            {
                                // Label slots beyond the ring's property count are hidden along
                                // with their next-level parts. Each value is the base amount
                                // propTwo times the level's propGrow, and the next-level text is
                                // wrapped in NGUI color tags to show it green.
                                if (_data.propertyList.Count > i)
                                {
                                    curPropLabel[i].gameObject.SetActive(true);
                                    string propName = ConfigMng.Instance.GetAttributeTypeName(_data.propertyList[i].propOne);
                                    curPropLabel[i].text = propName + " + " + _data.propertyList[i].propTwo * curLvRef.propGrow;
                                    if (nextPropLabel[i] != null)
                                    {
                                        nextPropLabel[i].gameObject.SetActive(true);
                                        nextPropLabel[i].text = nextLvRef != null ? "[00ff00]" + _data.propertyList[i].propTwo * nextLvRef.propGrow + "[-]" : string.Empty;
                                    }
                                    if (nextGo[i] != null)
                                    {
                                        nextGo[i].SetActive(nextLvRef != null);
                                    }
                                }
                                else
                                {
                                    curPropLabel[i].gameObject.SetActive(false);
                                    if (nextGo[i] != null)
                                    {
                                        nextGo[i].SetActive(false);
                                    }
                                    if (nextPropLabel[i] != null)
                                    {
                                        nextPropLabel[i].gameObject.SetActive(false);
                                    }
                                }
                            }
                        }
                    }
                    if (levLabel != null)
                    {
                        levLabel.text = magic.lev.ToString();
                    }
                    if (passiveSkillDes != null)
                    {
                        PassiveSkillRef passiveRef = ConfigMng.Instance.GetPassiveSkillRef(_data.passive);
                        passiveSkillDes.text = passiveRef !=  null ? passiveRef.des: string.Empty;
                        // The passive is drawn green only for the equipped ring and gray
                        // otherwise.
                        if (GameCenter.ringsMng.curEquId != _data.id)
                        {
                            passiveSkillDes.color = Color.gray;
                        }
                        else
                        {
                            passiveSkillDes.color = Color.green;
                        }
                    }
                    if (changleNum != null)
                    {
                        ParaConfigRef paraRef = ConfigMng.Instance.GetParaRef((int)CommonParaId.PLAYER_MAGIC_RING_NUM);
                        if (paraRef != null)
                        {
                            // Remaining challenges are the configured total minus those used; a
                            // total of 3 with 1 used shows 2/3 and lets the challenge button
                            // proceed.
                            haveNum = paraRef.val - (float)magic.challenge_num;
                            changleNum.text = haveNum + "/" + paraRef.val;
                        }
                        else
                        {
                            changleNum.text = string.Empty;
                        }
                    }
                }              
                // The in-use mark and the equip button are opposites, so the equip button only
                // appears for rings not equipped.
                if (equRingUseGo != null)
                {
                    equRingUseGo.SetActive(GameCenter.ringsMng.curEquId == _data.id);
                }
                if (equRingBtn != null)
                {
                    equRingBtn.gameObject.SetActive(GameCenter.ringsMng.curEquId != _data.id);
                }
                if (consumeItemUI != null)
                {
                    // Shows the level-up item with the held count, in red when none is held.
                    int _num = GameCenter.inventoryMng.GetNumberByID(consumeItemID);
                    consumeItemUI.FillInfo(new EquipmentInfo(consumeItemID, EquipmentBelongTo.PREVIEW));
                    consumeItemUI.itemCount.text = _num.ToString();
                    consumeItemUI.itemCount.gameObject.SetActive(true);
                    if (_num == 0)
                    {
                        consumeItemUI.itemCount.color = Color.red;
                    }
                }
            }
        }
    }
}
