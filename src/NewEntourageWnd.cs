/*
 * Runs the partner window. Awake asks entourageMng for the partner list, soul-link and mastery
 * data, and the manager's events then rebuild the icon list. That list groups partners as
 * fighting, ready to activate, owned, and not owned. Clicking an icon makes that partner
 * curEntourageInfo, the shared state every other method reads. The click moves state-update
 * handlers onto the new partner, fills the labels, and recomputes button visibility through
 * SetSoulLinkWithState, SetStateBtn and SwitchSubWnd. Two toggle rows pick sub-windows, and their
 * index order must match OutOpenType and YingLingType. Update redraws the model preview at most
 * every 0.5 s, and an add-experience panel sends one request per long-press tick for each of three
 * item types.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Relies on GUIBase for sub-window switching (SwitchToSubWnd, curSubGUIType), the open/close hooks
/// and event binding through HandEvent.
/// </summary>
public class NewEntourageWnd : GUIBase
{
    /// <summary>
    /// Outer tab kind: SwitchSubWnd casts the index of the first checked toggleArray entry to this
    /// enum, so the values must follow the toggle order 0, 1, 2.
    /// </summary>
    public enum OutOpenType
    {
        YINGLING = 0,
        FETTERS = 1,
        SOULLINK = 2,
    }

    /// <summary>
    /// Inner tab kind under the YINGLING tab: SwitchYingLingSubWnd casts the index of the first
    /// checked toggleThreee entry to this enum, so the values must follow that toggle order.
    /// </summary>
    public enum YingLingType
    {
        BRIEF = 0,
        SKILL = 1,
        MASTERY = 2,
    }

    public UILabel nameLab;                                 // 名字文本
    public UISprite typeSpr;                                // 伙伴类型 
    public UIButton activeBtn;                              // 激活按钮
    public GameObject noActive;                             // 未激活显示内容
    public UIButton fightBtn;                               // 出战按钮
    public UIButton cancelFightBtn;                         // 取消出战
    public UITimer timer;                                   // 拖拽按钮时间
    public UILabel fightLab;                                // 伙伴战力
    public UIGrid uiFather;                                 // 伙伴
    public UITexture modelTextrue;                          // 伙伴形象
    public GameObject yingLingTip;                          // 伙伴的tips
    public GameObject briefTip;                             // 简介tips
    public GameObject skillTip;                             // 技能tips
    public GameObject fettersTip;                           // 羁绊tips
    public GameObject linkTip;                              // 链接的tips
    public GameObject isLinkingObj;                         // 已链接
    public UIButton linkBtn;                                // 链接按钮
    public UILabel linkLab;                                 // 链接数量文本
    public EntourageBriefWnd briefWnd;                      // 简介界面
    public EntourageSkillWnd skillWnd;                      // 技能界面
    public EntourageFettersWnd fettersWnd;                  // 绊界面
    public EntourageMasteryWnd masteryWnd;                  // 魂技界面
    public SoulLinkWnd soullinkWnd;                         // 链界面
    public UIButton closeBtn;                               // 关闭界面按钮
    public UISlider expSlider;                              // 经验条
    public UILabel sliderNum;                               // 经验条数字
    public GameObject fightEffect;                          // 出战特效
    public GameObject linkNeedHide;                         // 链接需要隐藏的界面
    public UIButton addExpBtn;                              // 增加经验按钮
    public GameObject addExpObj;                            // 增加经验界面
    public UILabel expNameLab;                              // 增加经验名字文本
    public UILabel expLevelLab;                             // 增加经验等级
    public UISprite expHeadIcon;                            // 增加经验头像
    /// <summary>
    /// Index i of addExpItems, itemAddExp, addExpBtns and longPresses all describe the same item,
    /// with index 0, 1 and 2 bound to item types 5015, 5016 and 5017.
    /// </summary>
    public ItemUI[] addExpItems = new ItemUI[3];            // 经验道具
    public UILabel[] itemAddExp = new UILabel[3];           // 道具加的经验
    public GameObject[] addExpBtns = new GameObject[3];     // 道具使用按钮
    public ButtonLongPress[] longPresses = new ButtonLongPress[3];      // 长按
    public UISliderChange addExpSlider;                     // 滑动条
    public UILabel expSliderNum;                            // 滑动条数量
    public UIFxAutoActive effect;                           // 播放特效
    /// <summary>
    /// Outer tab row indexed by OutOpenType; HandEvent and SwitchSubWnd read every element without
    /// a null test, so each slot must be filled.
    /// </summary>
    public UIToggle[] toggleArray = new UIToggle[3];        // 按钮
    /// <summary>
    /// Inner tab row indexed by YingLingType; Awake hides the third toggle unless the Entourage
    /// function level 2 is open.
    /// </summary>
    public UIToggle[] toggleThreee = new UIToggle[3];       // 按钮

    /// <summary>
    /// Rebuilt as preview items on every ShowAddExpContent call; the long-press delegates read
    /// their EID when sending the add-experience request.
    /// </summary>
    protected EquipmentInfo addExpEqOne;                    // 增加经验的道具
    protected EquipmentInfo addExpEqTwo;                    // 增加经验的道具
    protected EquipmentInfo addExpEqThree;                  // 增加经验的道具
    /// <summary>
    /// Counts captured by ShowAddExpContent; UseItemOne/Two/Three refuse to start a press when the
    /// matching count is zero or less, so they are only as fresh as the last ShowAddExpContent
    /// call.
    /// </summary>
    protected int eqOneNum;                                 // 物品1的数量                
    protected int eqTwoNum;                                 // 物品2的数量
    protected int eqThreeNum;                               // 物品3的数量
    /// <summary>
    /// Level seen at the last check; the long-press delegates compare it with CurLevel to replay
    /// the effect once per level change, then store the new level.
    /// </summary>
    protected int oldLevel;                                 // 存储上次加经验时的当前等级

    public UILabel levelLab;                                // 等级文本
    /// <summary>
    /// Container for the level display, shown only while the selected partner is active.
    /// </summary>
    public GameObject levObj;
    public GameObject leftGo;                               // 左边(技能 魂技)
    public GameObject theThreeGo;                           // 第三个界面(魂技)

    /// <summary>
    /// Smallest position among soul-link slots whose linkID is 0, or 0 when no such slot was found;
    /// AddLink and EntourageTip read 0 as "no free slot".
    /// </summary>
    protected int emptyPosition;                            // 灵魂链接中的位置
    /// <summary>
    /// Number of occupied soul-link slots, computed as total slots minus empty ones in
    /// SetSoulLinkWithState.
    /// </summary>
    protected int curLinkNum;                               // 当前链接数量
    /// <summary>
    /// Starts as the fighting partners, but after RefreshEntourageIconList appends the other groups
    /// it holds the whole display order used to fill allItems.
    /// </summary>
    protected List<EntourageInfo> fightList = new List<EntourageInfo>();                // 出战
    protected List<EntourageInfo> gotList = new List<EntourageInfo>();                  // 拥有的按战力排序
    protected List<EntourageInfo> toGetList = new List<EntourageInfo>();                // 未拥有的按魂鈤数量
    protected List<EntourageInfo> activeList = new List<EntourageInfo>();               // 激活可被选择的列表
    /// <summary>
    /// Counts active partners, fighting or not; it is reset and counted only in
    /// RefreshEntourageIconList.
    /// </summary>
    protected int howMuchEntourage;                         // 拥有多少个伙伴
    protected EntourageInfo curEntourageInfo;               // 当前伙伴
    /// <summary>
    /// Larger of EntourageCD and FightCD; it is compared with (int)Time.time, so it is a moment in
    /// whole seconds on that clock, not a duration.
    /// </summary>
    protected int curCD;                                    // 当前cd 魂变(战斗)或共通
    /// <summary>
    /// Written at the end of SwitchSubWnd; SetSoulLinkWithState and SetFigaht read it so the link
    /// button only appears on the soul-link tab.
    /// </summary>
    protected OutOpenType curOpenType;                      // 当前打开的类型 羁绊 或 灵魂链接
    /// <summary>
    /// Keyed by position in the display list, not by partner id; an item created for a position is
    /// reused and refilled on later refreshes.
    /// </summary>
    protected Dictionary<int, NewEntourageItem> allItems = new Dictionary<int, NewEntourageItem>();     // 伙伴列表项
    /// <summary>
    /// True after open or close; the next list rebuild then selects item 0 automatically and clears
    /// the flag.
    /// </summary>
    protected bool selectFirstOne = true;                               // 选择第一个伙伴
    protected int lastTryPreviewID;                                     // 试戴的伙伴
    protected float lastTryPreviewTime;                                 // 上次试戴的时间
    /// <summary>
    /// Counts model previews; when it passes ClickCountLimit (on the 16th preview with the limit of
    /// 15) it resets and Resources.UnloadUnusedAssets runs once.
    /// </summary>
    protected int CurClickCount = 0;
    protected int ClickCountLimit = 15;


    /// <summary>
    /// Sends four data requests before anything is drawn; Awake does not read their results, and
    /// the window fills in when the manager raises the events bound in HandEvent.
    /// </summary>
    protected void Awake()
    {
        GameCenter.entourageMng.C2S_EntourageAllList(EntourageActionType.ASKALLDETEILS);
        GameCenter.entourageMng.C2S_SoulLink();                                                 // 请求灵魂链接数据
        GameCenter.entourageMng.C2S_EntourageAllList(EntourageActionType.ASKALL);               // 请求伙伴列表数据
        GameCenter.entourageMng.C2S_EntourageMastery();                                         // 请求伙伴魂技 

        // These checks only log; Awake carries on, so later code still tests most references for
        // null before using them.
        if (nameLab == null)
        {
            Debug.LogError("nameLab 预制引用为空");
        }
        if (fightBtn == null)
        {
            Debug.LogError("fightBtn 预制引用为空");
        }
        if (cancelFightBtn == null)
        {
            Debug.LogError("cancelFightBtn 预制引用为空");
        }
        if (timer == null)
        {
            Debug.LogError("timer 预制引用为空");
        }
        if (uiFather == null)
        {
            Debug.LogError("uiFather 预制引用为空");
        }
        if (modelTextrue == null)
        {
            Debug.LogError("modelTextrue 预制引用为空");
        }
        if (briefTip == null)
        {
            Debug.LogError("briefTip 预制引用为空");
        }
        if (skillTip == null)
        {
            Debug.LogError("skillTip 预制引用为空");
        }
        if (fettersTip == null)
        {
            Debug.LogError("fettersTip 预制引用为空");
        }
        if (isLinkingObj == null)
        {
            Debug.LogError("isLinkingObj 预制引用为空");
        }
        if (linkBtn == null)
        {
            Debug.LogError("linkBtn 预制引用为空");
        }
        if (linkLab == null)
        {
            Debug.LogError("linkLab 预制引用为空");
        }
        if (briefWnd == null)
        {
            Debug.LogError("briefWnd 预制引用为空");
        }
        if (skillWnd == null)
        {
            Debug.LogError("skillWnd 预制引用为空");
        }
        if (fettersWnd == null)
        {
            Debug.LogError("fettersWnd 预制引用为空");
        }
        if (masteryWnd == null)
        {
            Debug.LogError("masteryWnd 预制引用为空");
        }
        if (soullinkWnd == null)
        {
            Debug.LogError("soullinkWnd 预制引用为空");
        }

        for (int i = 0; i < toggleArray.Length; i++)
        {
            if (toggleArray[i] == null)
            {
                Debug.LogError("toggleArray 预制引用为空");
            }
        }

        mutualExclusion = true;

        if (linkBtn != null)
        {
            UIEventListener.Get(linkBtn.gameObject).onClick = AddLink;                          // 添加链接按钮
        }
        // The length test only confirms three slots exist; the third toggle is then dereferenced
        // directly.
        if (toggleThreee.Length >= 3)
        {
            toggleThreee[2].gameObject.SetActive(GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Entourage, 2));                // 伙伴魂技界面解锁
        }
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = TryClose;                            // 关闭按钮
        }
        if (activeBtn != null)
        {
            UIEventListener.Get(activeBtn.gameObject).onClick = SendActiveBtn;                      // 激活按钮
        }
        if (addExpBtn != null)
        {
            UIEventListener.Get(addExpBtn.gameObject).onClick = OpenAddExpWnd;                      // 增加经验
        }
        // onPress passes true on press and false on release, which UseItemOne/Two/Three use to
        // start and stop the long press.
        if (addExpBtns[0] != null)
        {
            UIEventListener.Get(addExpBtns[0].gameObject).onPress = UseItemOne;                     // 使用道具
        }
        if (addExpBtns[1] != null)
        {
            UIEventListener.Get(addExpBtns[1].gameObject).onPress = UseItemTwo;                     // 使用道具
        }
        if (addExpBtns[2] != null)
        {
            UIEventListener.Get(addExpBtns[2].gameObject).onPress = UseItemThree;                   // 使用道具
        }
    }

    /// <summary>
    /// Resetting the preview id makes Update redraw the model even when the same partner is
    /// selected again. A zero timestamp lets the first redraw pass the 0.5 s throttle at once.
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();

        lastTryPreviewID = 0;
        lastTryPreviewTime = 0;

        if (addExpObj != null)
        {
            addExpObj.SetActive(false);
        }
        // Syncs the add-experience button with the current backpack contents as the window opens.
        SetAddExpBtnActive();
    }

    /// <summary>
    /// With selectFirstOne set again, the next list rebuild auto-selects the first icon. Clearing
    /// curEntourageInfo stops Update previewing, and it also keeps RefereshPreviewEntourage from
    /// ignoring a click on the partner that was last selected.
    /// </summary>
    protected override void OnClose()
    {
        base.OnClose();
        selectFirstOne = true;
        curEntourageInfo = null;
        Utils.TryUnloadAssets();
    }

    /// <summary>
    /// Bind and unbind must mirror each other, because the toggle handlers are added with += and
    /// would pile up if only added. fightBtn's click is assigned with =, so rebinding replaces it
    /// instead of stacking.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.entourageMng.OnEntourageEvent += RefreshFight;                               // 刷新出战
            GameCenter.entourageMng.OnUsingEntourageChangeEvent += RefreshEntourageIconList;        // 刷新出战伙伴切换
            GameCenter.entourageMng.OnEntourageMasteryEvent += RefreshEntourageIconList;            // 刷新伙伴魂技
            GameCenter.entourageMng.OnEntourageDeadEvent += SetFigaht;                              // 伙伴死亡
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate += BaseUpdate;                     // 主角属性变化
            // Two handlers share the backpack event: ShowSkillTip refreshes the tip markers and
            // rebuilds the icon list, and SetAddExpBtnActive recounts the experience items.
            GameCenter.inventoryMng.OnBackpackUpdate += ShowSkillTip;                               // tips
            GameCenter.inventoryMng.OnBackpackUpdate += SetAddExpBtnActive;                         // 增加经验
            GameCenter.entourageMng.OnSoulLinkEvent += SetSoulLink;                                 // 刷新灵魂链接
            
            for (int i = 0; i < toggleArray.Length; i++)
            {
                UIEventListener.Get(toggleArray[i].gameObject).onClick += SwitchSubWnd;             // 激活切换界面
            }
            for (int i = 0; i < toggleThreee.Length; i++)
            {
                UIEventListener.Get(toggleThreee[i].gameObject).onClick += SwitchYingLingSubWnd;    // 激活切换界面
            }
            if (fightBtn != null)
            {
                UIEventListener.Get(fightBtn.gameObject).onClick = EntourageUsing;                  // 设置伙伴出战
            }
        }
        else
        {
            GameCenter.entourageMng.OnEntourageEvent -= RefreshFight;
            GameCenter.entourageMng.OnUsingEntourageChangeEvent -= RefreshEntourageIconList;
            GameCenter.entourageMng.OnEntourageMasteryEvent -= RefreshEntourageIconList;
            GameCenter.entourageMng.OnEntourageDeadEvent -= SetFigaht;
            GameCenter.mainPlayerMng.MainPlayerInfo.OnBaseUpdate -= BaseUpdate;
            GameCenter.entourageMng.OnSoulLinkEvent -= SetSoulLink;
            GameCenter.inventoryMng.OnBackpackUpdate -= ShowSkillTip;
            GameCenter.inventoryMng.OnBackpackUpdate -= SetAddExpBtnActive;
            for (int i = 0; i < toggleArray.Length; i++)
            {
                UIEventListener.Get(toggleArray[i].gameObject).onClick -= SwitchSubWnd;
            }
            for (int i = 0; i < toggleThreee.Length; i++)
            {
                UIEventListener.Get(toggleThreee[i].gameObject).onClick -= SwitchYingLingSubWnd;
            }
            // RefereshPreviewEntourage subscribed these two handlers on the selected partner, so
            // unbinding has to remove them from that same object.
            if (curEntourageInfo != null)
            {
                curEntourageInfo.OnStateUpdata -= ShowSkillTip;
                curEntourageInfo.OnStateUpdata -= ShowAddExpContent;
            }
        }
    }

    /// <summary>
    /// Acts only when the selected partner differs from the last previewed one and at least 0.5 s
    /// passed since the last attempt. For example, three partners clicked within 0.3 s cause at
    /// most one redraw then, and a later frame picks up the final choice.
    /// </summary>
    void Update()
    {
        if (curEntourageInfo != null && lastTryPreviewID != curEntourageInfo.ConfigID)
        {
            if (Time.time - lastTryPreviewTime >= 0.5f)
            {
                // The timestamp moves even when modelTextrue is missing, so without a texture the
                // check just repeats every 0.5 s and draws nothing.
                lastTryPreviewTime = Time.time;
                if (modelTextrue != null)
                {
                    CurClickCount++;
                    if(CurClickCount>ClickCountLimit)
                    {
                        CurClickCount = 0;
                        Resources.UnloadUnusedAssets();      // 切换多次角色后卸载一次
                    }

                    GameCenter.previewManager.TryPreviewSingelEntourage(curEntourageInfo, modelTextrue);
                    // Recording the id stops the preview from being redrawn every frame for the
                    // same partner.
                    lastTryPreviewID = curEntourageInfo.ConfigID;          // 储存介绍的伙伴
                }
            }
        }
    }

    /// <summary>
    /// Maps the requested sub-window to toggles: brief, skill (ENTOURAGE_EQ) and mastery check
    /// outer tab 0 plus inner tab 0, 1 or 2, while fetters and soul link check outer tab 1 or 2.
    /// toggleThreee needs at least three slots, because indexes are read before the null tests.
    /// </summary>
    protected override void InitSubWndState()
    {
        base.InitSubWndState();
        switch (curSubGUIType)
        {
            case SubGUIType.ENTOURAGE_BRIEF:
                if (toggleArray[0] != null)
                {
                    toggleArray[0].value = true;
                }
                if (toggleThreee[0] != null)
                {
                    toggleThreee[0].value = true;
                }
                break;
            case SubGUIType.ENTOURAGE_EQ:
                if (toggleArray[0] != null)
                {
                    toggleArray[0].value = true;
                }
                if (toggleThreee[1] != null)
                {
                    toggleThreee[1].value = true;
                }
                break;
            case SubGUIType.ENTOURAGE_MASTERY:
                if (toggleArray[0] != null)
                {
                    toggleArray[0].value = true;
                }
                if (toggleThreee[2] != null)
                {
                    toggleThreee[2].value = true;
                }
                break;
            case SubGUIType.ENTOURAGE_FETTERS:
                if (toggleArray[1] != null)
                {
                    toggleArray[1].value = true;
                }
                break;
            case SubGUIType.ENTOURAGESOULLINK:
                if (toggleArray[2] != null)
                {
                    toggleArray[2].value = true;
                }
                break;
            default: break;
        }
    }

    /// <summary>
    /// The config id argument is not used; it always re-reads the fight value of the selected
    /// partner, whichever partner the event concerned.
    /// </summary>
    protected void RefreshFight(int _configID)
    {
        if (curEntourageInfo != null && fightLab != null)
        {
            fightLab.text = "[b]" + curEntourageInfo.FightValue.ToString();
        }
    }

    /// <summary>
    /// Rebuilds the display order from EntourageDic. Each partner goes into exactly one group,
    /// tested in this order: not active with enough souls goes to activeList, active and not
    /// fighting goes to gotList, fighting goes to fightList, and the rest go to toGetList. Example:
    /// A fighting, B active with power 500, C active with power 800, D inactive with souls 10/20, E
    /// inactive with souls 30/30 gives the order A, E, C, B, D.
    /// </summary>
    protected void RefreshEntourageIconList()
    {
        fightList.Clear();
        gotList.Clear();
        toGetList.Clear();
        activeList.Clear();
        howMuchEntourage = 0;
        FDictionary entourageFDic = GameCenter.entourageMng.EntourageDic;
        if (entourageFDic == null)
        {
            Debug.LogError("获取佣兵数据出错，程序：王五");
            return;
        }

        foreach (EntourageInfo info in entourageFDic.Values)
        {
            // Partners without an asset name are left out of every group and get no icon.
            if (info.Assetname == string.Empty)
            {
                continue;
            }
            if (!info.IsActive && info.CurSoulNum >= info.NeedSoulNum)                          // 未激活可激活
            {
                activeList.Add(info);
            }
            else if (info.IsActive && !info.IsUsing)                                            // 激活 不出战
            {
                gotList.Add(info);
                howMuchEntourage++;
            }
            else if (info.IsUsing)                                                              // 激活 出战
            {
                fightList.Add(info);
                howMuchEntourage++;
            }
            else                                                                                // 未激活
            {
                toGetList.Add(info);
            }
        }
        // List.Sort is not stable, so partners with equal sort keys may swap places between
        // refreshes.
        gotList.Sort(EntourageComparer.Instance);                                       // 已拥有的排序
        toGetList.Sort(EntourageNotGetComparer.Instance);                               // 未拥有的排序

        // The appends must run in this order so that fightList ends up as fighting, then ready to
        // activate, then owned, then not owned.
        gotList.AddRange(toGetList);
        activeList.AddRange(gotList);
        fightList.AddRange(activeList);

        if (uiFather != null)
        {
            // Items are created the first time a position is reached and only refilled afterwards;
            // each one gets RefereshPreviewEntourage as its click callback.
            for (int i = 0; i < fightList.Count; i++)
            {
                if (!allItems.ContainsKey(i))
                {
                    NewEntourageItem entourItem = NewEntourageItem.CreateNew(uiFather.transform);
                    entourItem.SetData(fightList[i], RefereshPreviewEntourage);
                    allItems[i] = entourItem;
                }
                else
                {
                    allItems[i].SetData(fightList[i], RefereshPreviewEntourage);
                }
            }

            // On the first rebuild, the code sends an OnClick message to item 0 instead of calling
            // SetStateBtn, so the selection follows the same path as a user click.
            // DontRequireReceiver avoids an error when nothing handles the message.
            if (selectFirstOne)
            {
                if (allItems.Count > 0)
                {
                    allItems[0].gameObject.SendMessage("OnClick", allItems[0].gameObject, SendMessageOptions.DontRequireReceiver);
                    selectFirstOne = false;
                }
            }
            else
            {
                SetStateBtn();
            }
            // Reposition runs after items may have been added so the grid lays out any new
            // entries.
            uiFather.Reposition();
        }
    }

    /// <summary>
    /// Hides both activation controls first, then either hands active partners to SetFigaht or sets
    /// up the inactive view. For an inactive partner with 30/30 souls the activate button replaces
    /// the noActive panel, and with 29/30 the noActive panel stays.
    /// </summary>
    protected void SetStateBtn()
    {
        if (curEntourageInfo == null) { return; }

        if (activeBtn != null)
        {
            activeBtn.gameObject.SetActive(false);
        }

        if (noActive != null)
        {
            noActive.gameObject.SetActive(false);
        }

        if (curEntourageInfo.IsActive)                          // 已激活
        {
            SetFigaht();
        }
        else    // 未激活
        {
            if (fightBtn != null)
            {
                fightBtn.gameObject.SetActive(false);
            }

            if (cancelFightBtn != null)
            {
                cancelFightBtn.gameObject.SetActive(false);
            }

            if (timer != null)
            {
                timer.gameObject.SetActive(false);
            }

            if (noActive != null)
            {
                noActive.gameObject.SetActive(true);
            }

            if (activeBtn != null)
            {
                if (curEntourageInfo.CurSoulNum >= curEntourageInfo.NeedSoulNum)
                {
                    activeBtn.gameObject.SetActive(true);
                    noActive.gameObject.SetActive(false);
                }
                else
                {
                    activeBtn.gameObject.SetActive(false);
                }
            }
        }

        // The fight effect follows IsUsing whatever branch ran above.
        if (fightEffect != null)
        {
            fightEffect.SetActive(curEntourageInfo.IsUsing);
        }
    }

    /// <summary>
    /// Returns for null or for the partner already selected, so clicking the highlighted icon again
    /// does nothing.
    /// </summary>
    protected void RefereshPreviewEntourage(EntourageInfo _info)
    {
        if (_info == null || _info == curEntourageInfo)
        {
            return;
        }
        briefWnd.CancelEvent();
        // Moves the state-update subscription from the old partner to the new one, so only the
        // selected partner's changes refresh the tips and the add-experience panel.
        if (curEntourageInfo != null)
        {
            curEntourageInfo.OnStateUpdata -= ShowSkillTip;
            curEntourageInfo.OnStateUpdata -= ShowAddExpContent;
        }
        curEntourageInfo = _info;                               // 获取当前佣兵信息
        curEntourageInfo.OnStateUpdata += ShowSkillTip;
        curEntourageInfo.OnStateUpdata += ShowAddExpContent;

        if (nameLab != null)
        {
            nameLab.text = "[b]" + curEntourageInfo.Name;
            nameLab.color = _info.ItemColor;
        }

        if (fightLab != null)
        {
            fightLab.text = "[b]" + curEntourageInfo.FightValue.ToString();
        }

        if (curEntourageInfo.IsActive)
        {
            if (expSlider != null)
            {
                expSlider.gameObject.SetActive(true);
                // Fill ratio is current over next-level experience; for example CurExp 150 and
                // NextLvExp 600 give 0.25 and the label "150/600".
                expSlider.value = (float)curEntourageInfo.CurExp / curEntourageInfo.NextLvExp;
            }

            if (sliderNum != null)
            {
                sliderNum.text = "[b]" + curEntourageInfo.CurExp + "/" + curEntourageInfo.NextLvExp;
            }

            if (levObj != null)
            {
                levObj.SetActive(true);
            }
            if (levelLab != null)
            {
                levelLab.text = "[b]" + curEntourageInfo.CurLevel.ToString();
            }
        }
        else
        {
            if (expSlider != null)
            {
                expSlider.gameObject.SetActive(false);
            }

            if (levObj != null)
            {
                levObj.SetActive(false);
            }
        }

        if (typeSpr != null)
        {
            // Type 1, 2 and 3 pick the class icon; any other value clears the sprite name.
            switch (curEntourageInfo.EntourageRef.type)
            {
                case 1:
                    typeSpr.spriteName = "Icon_Combat";        // 战士
                    break;
                case 2:
                    typeSpr.spriteName = "Icon_cisha";         // 刺客
                    break;
                case 3:
                    typeSpr.spriteName = "Icon_fuzhu";         // 辅助
                    break;
                default:
                    typeSpr.spriteName = string.Empty;         // 没有
                    break;
            }
        }

        // Order matters: the soul-link pass sets emptyPosition and the link label without
        // rebuilding the list, SetStateBtn then sets the fight and activate buttons, and
        // SwitchSubWnd refreshes the open tab for the new partner and sets link button visibility
        // again.
        SetSoulLinkWithState(false);
        SetStateBtn();                                          // 设置按钮状态
        SwitchSubWnd(null);
    }


    /// <summary>
    /// With _state true the icon list is rebuilt first, which is how soul-link events refresh the
    /// icons. Example: slots at positions 1 (linked), 2 (empty) and 3 (empty) give emptyPosition 2,
    /// two empty slots, curLinkNum 1 and the label "1/3".
    /// </summary>
    protected void SetSoulLinkWithState(bool _state)
    {
        // Reset before the null check, so with no partner selected AddLink reports that no slot is
        // free.
        emptyPosition = 0;   // 空位置
        if (curEntourageInfo == null)
        {
            return;
        }
        if (_state)
        {
            RefreshEntourageIconList();
        }

        bool isLinking = false;             // 链接
        int emptySoulLink = 0;              // 空链数量
        FDictionary fDic = GameCenter.entourageMng.SoulLinkDic;
        // A missing dictionary returns before the label and buttons are touched, leaving their
        // previous state on screen.
        if (fDic == null)
        {
            Debug.LogError("获取灵魂链接数据出错，程序：王五");
            return;
        }
        if (fDic.Count != 0)
        {
            foreach (SoulLinkData soulData in fDic.Values)
            {
                if (soulData.linkID == 0)				// 没有 0 位置空
                {
                    // Zero means "not set yet", so the first empty slot is always taken and later
                    // ones replace it only when their position is smaller.
                    if (soulData.position < emptyPosition || emptyPosition == 0)
                    {
                        emptyPosition = soulData.position;
                    }
                    emptySoulLink++;
                }
                if (soulData.linkID == curEntourageInfo.ConfigID)
                {
                    isLinking = true;
                }
            }
        }

        curLinkNum = fDic.Count - emptySoulLink;        // 当前数量
        if (linkLab != null)
        {
            // NGUI colour tags wrap the linked count and the total slot count.
            linkLab.text = "[b][94E1F5FF]" + curLinkNum + "[-]/[13ef13]" + fDic.Count + "[-]";
        }

        if (isLinkingObj != null)
        {
            isLinkingObj.SetActive(isLinking);
        }

        if (curEntourageInfo != null)
        {
            if (fightBtn != null)
            {
                // The test reads fightBtn.isEnabled, which SetFigaht turns off while a cooldown
                // runs, so the fight button stays hidden during cooldown here too.
                fightBtn.gameObject.SetActive(!isLinking && fightBtn.isEnabled && curEntourageInfo.IsActive && !curEntourageInfo.IsUsing);
            }
            if (linkBtn != null)
            {
                // Unlike SetFigaht and SwitchSubWnd, this check also needs at least one soul-link
                // slot to exist.
                linkBtn.gameObject.SetActive(!isLinking                                 // 未链接
                                                && fDic.Count != 0                      // 有链接位置
                                                && curEntourageInfo.IsActive            // 已激活
                                                && !curEntourageInfo.IsUsing            // 没有出战
                                                && curOpenType == OutOpenType.SOULLINK);
            }
        }
        // Passing false refreshes the tip markers without rebuilding the icon list a second time.
        ShowTips(false);
    }

    /// <summary>
    /// Handler for OnSoulLinkEvent; a soul-link change also rebuilds the icon list.
    /// </summary>
    protected void SetSoulLink()
    {
        SetSoulLinkWithState(true);
    }

    /// <summary>
    /// Also the handler for partner death. It compares the cooldown with (int)Time.time. Example:
    /// curCD 130 at Time.time 120.7 gives 130 &gt; 120, so the timer shows, both buttons are
    /// disabled, and the timer runs for 10 more seconds.
    /// </summary>
    protected void SetFigaht()
    {
        bool isLinking = false;
        if (GameCenter.entourageMng.EntourageCD > GameCenter.entourageMng.FightCD)
        {
            curCD = GameCenter.entourageMng.EntourageCD;
        }
        else
        {
            curCD = GameCenter.entourageMng.FightCD;
        }

        if (curEntourageInfo != null)
        {
            // A partner already in any soul-link slot may not be sent to fight or linked again.
            foreach (SoulLinkData info in GameCenter.entourageMng.SoulLinkDic.Values)
            {
                if (info.linkID == curEntourageInfo.ConfigID)
                {
                    isLinking = true;
                }
            }
            if (fightEffect != null)
            {
                fightEffect.SetActive(curEntourageInfo.IsUsing);
            }
            if (linkBtn != null)
            {
                linkBtn.gameObject.SetActive(curEntourageInfo.IsActive
                                    && !curEntourageInfo.IsUsing		// 没有出战
                                    && !isLinking								// 没有灵魂链接激活
                                    && curOpenType == OutOpenType.SOULLINK);    // 灵魂链界面
            }

            if (fightBtn != null)
            {
                // Fight is offered only to an active, non-fighting, unlinked partner whose
                // cooldown has passed; isEnabled is set true here and set back to false below if
                // the cooldown is still running.
                fightBtn.gameObject.SetActive(curEntourageInfo.IsActive
                                    && !curEntourageInfo.IsUsing
                                    && curCD <= (int)Time.time
                                    && !isLinking);
                fightBtn.isEnabled = true;
            }
            if (cancelFightBtn != null)
            {
                // Cancel appears only for the fighting partner and only once the cooldown has
                // passed.
                cancelFightBtn.gameObject.SetActive(curEntourageInfo.IsUsing
                                            && !(curCD > (int)Time.time));
                cancelFightBtn.isEnabled = true;
            }
            if (timer != null)
            {
                timer.gameObject.SetActive(curCD > (int)Time.time);
                if (curCD > (int)Time.time)
                {
                    // Converts the remaining seconds on the Time.time clock into an end moment on
                    // the realtimeSinceStartup clock, which is what StartTimer receives.
                    timer.StartTimer(curCD - (int)Time.time + (int)Time.realtimeSinceStartup);
                    if (fightBtn != null)
                    {
                        fightBtn.isEnabled = false;
                    }
                    if (cancelFightBtn != null)
                    {
                        cancelFightBtn.isEnabled = false;
                    }

                    // Assigned with =, so each call replaces the previous timeout handler. The
                    // delegate reads the curEntourageInfo field when it fires, but uses the
                    // isLinking value worked out in this call.
                    timer.onTimeOut = delegate (GameObject go)
                        {
                            if (fightBtn != null)
                            {
                                fightBtn.isEnabled = true;
                                fightBtn.gameObject.SetActive(!curEntourageInfo.IsUsing && !isLinking);
                            }
                            if (cancelFightBtn != null)
                            {
                                cancelFightBtn.isEnabled = true;
                                cancelFightBtn.gameObject.SetActive(curEntourageInfo.IsUsing);
                            }

                            timer.gameObject.SetActive(false);
                        };
                }
            }
        }
    }

    /// <summary>
    /// Reads the first checked outer toggle, falling back to YINGLING when none is checked. It runs
    /// on toggle clicks and with null from RefereshPreviewEntourage to redraw the open tab for a
    /// new partner.
    /// </summary>
    protected void SwitchSubWnd(GameObject _go)
    {
        OutOpenType type = OutOpenType.YINGLING;
        for (int i = 0; i < toggleArray.Length; i++)
        {
            if (toggleArray[i].value)
            {
                type = (OutOpenType)i;
                break;
            }
        }

        switch (type)
        {
            // Opening the outer YINGLING tab always shows the brief page and resets the inner row
            // so that only its first toggle is checked.
            case OutOpenType.YINGLING:
                briefWnd.UpdataInfo(curEntourageInfo);
                SwitchToSubWnd(SubGUIType.ENTOURAGE_BRIEF);
                for (int i = 0; i < toggleThreee.Length; i++)
                {
                    if (i == 0)
                    {
                        toggleThreee[i].Set(true);
                    }
                    else
                    {
                        toggleThreee[i].Set(false);
                    }
                }
                break;
            case OutOpenType.FETTERS:
                SwitchToSubWnd(SubGUIType.ENTOURAGE_FETTERS);
                fettersWnd.UpdataInfo(curEntourageInfo); 
                break;
            case OutOpenType.SOULLINK:
                soullinkWnd.UpdataInfo(curEntourageInfo);
                SwitchToSubWnd(SubGUIType.ENTOURAGESOULLINK);
                break;
            default:
                break;
        }

        if (curEntourageInfo != null)
        {
            bool isLinking = false;             // 链接
            foreach (SoulLinkData info in GameCenter.entourageMng.SoulLinkDic.Values)
            {
                if (info.linkID == curEntourageInfo.ConfigID)
                {
                    isLinking = true;
                }
            }

            // Link button visibility uses the local type rather than curOpenType, because the
            // field is only updated at the end of this method.
            if (linkBtn != null)
            {
                linkBtn.gameObject.SetActive(curEntourageInfo.IsActive                  // 激活
                                        && !curEntourageInfo.IsUsing                    // 没有出战
                                        && !isLinking                                   // 没有链接灵魂链
                                        && type == OutOpenType.SOULLINK);
            }

            // Fight and cancel buttons share one spot: x 7 on the first two tabs and x 91 on the
            // soul-link tab, at y -183 in both cases.
            if (type != OutOpenType.SOULLINK)
            {
                if (fightBtn != null)
                {
                    fightBtn.transform.localPosition = new Vector3(7f, -183f, 0f);
                }
                if (cancelFightBtn != null)
                {
                    cancelFightBtn.transform.localPosition = new Vector3(7f, -183f, 0f);
                }
            }
            else
            {
                if (fightBtn != null)
                {
                    fightBtn.transform.localPosition = new Vector3(91f, -183f, 0f);
                }
                if (cancelFightBtn != null)
                {
                    cancelFightBtn.transform.localPosition = new Vector3(91f, -183f, 0f);
                }
            }
        }

        // The left panel is hidden only on the fetters tab, and the third panel shows only on the
        // YINGLING tab.
        bool isTrue = true;
        switch (type)
        {
            case OutOpenType.FETTERS:
                isTrue = false;
                break;
            case OutOpenType.SOULLINK:
                isTrue = true;
                break;
            case OutOpenType.YINGLING:
                isTrue = true;
                break;
            default:
                break;
        }

        if (leftGo != null)
        {
            leftGo.SetActive(isTrue);
        }
        if (theThreeGo != null)
        {
            theThreeGo.SetActive(type == OutOpenType.YINGLING);
        }
        curOpenType = type;
    }

    /// <summary>
    /// Picks the first checked inner toggle, falling back to BRIEF, and opens the matching page for
    /// the selected partner without checking which outer tab is active.
    /// </summary>
    protected void SwitchYingLingSubWnd(GameObject _go)
    {
        YingLingType type = YingLingType.BRIEF;
        for (int i = 0; i < toggleThreee.Length; i++)
        {
            if (toggleThreee[i].value)
            {
                type = (YingLingType)i;
                break;
            }
        }

        switch (type)
        {
            case YingLingType.BRIEF:
                briefWnd.UpdataInfo(curEntourageInfo);
                SwitchToSubWnd(SubGUIType.ENTOURAGE_BRIEF);
                break;
            case YingLingType.SKILL:
                SwitchToSubWnd(SubGUIType.ENTOURAGE_EQ);
                skillWnd.UpdateInfo(curEntourageInfo);
                break;
            case YingLingType.MASTERY:
                masteryWnd.UpdateInfo(curEntourageInfo);
                SwitchToSubWnd(SubGUIType.ENTOURAGE_MASTERY);
                break;
            default:
                break;
        }
    }
    // 伙伴出战
    protected void EntourageUsing(GameObject go)
    {
        // Only sends the request; the buttons change when the manager raises its events and
        // SetFigaht or the list rebuild runs.
        if (curEntourageInfo != null)
        {
            GameCenter.entourageMng.C2S_Entourage(curEntourageInfo.ConfigID, EntourageActionType.ASKTOFIGHT);
        }
    }

    /// <summary>
    /// Tests run in order: no free slot sends client message 262, no partner fighting sends 335,
    /// and otherwise the selected partner is asked into emptyPosition. That position is the one
    /// found by the last SetSoulLinkWithState call.
    /// </summary>
    public void AddLink(GameObject go)
    {
        if (emptyPosition == 0)
        {
            GameCenter.messageMng.AddClientMsg(262);
        }
        else if (GameCenter.entourageMng.CurUsingEntourageInfo == null)
        {
            GameCenter.messageMng.AddClientMsg(335);
        }
        else if (curEntourageInfo != null)
        {
            GameCenter.entourageMng.C2S_AddSoulLink(curEntourageInfo.ConfigID, emptyPosition);
        }
    }

    /// <summary>
    /// 取消伙伴
    /// </summary>
    public void CancelUsing()
    {
        // Public and not bound in this class; it sends a cancel through the list request without
        // naming a partner.
        GameCenter.entourageMng.C2S_EntourageAllList(EntourageActionType.CANCELFIGHT);
    }

    // 显示伙伴技能的提示
    protected void ShowSkillTip()
    {
        // Shared handler for backpack updates, coin changes and the selected partner's state
        // updates; it refreshes the tips and rebuilds the icon list.
        ShowTips(true);
    }

    // 显示伙伴的提示
    public void EntourageTip()
    {
        // 点左方伙伴图标tips
        bool isActive = false;
        // Sets three markers from all partners: any partner able to upgrade stars or skills or be
        // obtained lights yingLingTip, and any partner whose fetters can level up lights
        // fettersTip.
        FDictionary allInfoFDic = GameCenter.entourageMng.EntourageDic;
        foreach (EntourageInfo info in allInfoFDic.Values)
        {
            if (info.CanUpStar || info.CanUpSkill || info.CanGet)
            {
                isActive = true;
                break;
            }
        }
        if (yingLingTip != null)
        {
            yingLingTip.SetActive(isActive);
        }
        // 右方羁绊界面tips
        bool fettersActive = false;
        foreach (EntourageInfo info in allInfoFDic.Values)
        {
            if (info.FettersCanLvUp)
            {
                fettersActive = true;
                break;
            }
        }
        if (fettersTip != null)
        {
            fettersTip.SetActive(fettersActive);
        }
        // 灵魂链接tips
        int isCanLink = 0;
        // Collects every slot's linkID, empty slots included, so partners already in a slot are
        // excluded from the link hint.
        List<int> llink = new List<int>();
        foreach (SoulLinkData soulData in GameCenter.entourageMng.SoulLinkDic.Values)
        {
            llink.Add(soulData.linkID);
        }
        // The link hint needs a free slot, a fighting partner, and an active non-fighting partner
        // not yet in a slot. The break leaves isCanLink at 0 or 1.
        if (emptyPosition != 0 && GameCenter.entourageMng.CurUsingEntourageInfo != null)
        {
            foreach (EntourageInfo info in allInfoFDic.Values)
            {
                if (info.IsActive && !info.IsUsing && !llink.Contains(info.ConfigID))
                {
                    isCanLink++;
                    break;
                }
            }
        }
        if (linkTip != null)
        {
            linkTip.SetActive(isCanLink > 0);
        }
    }

    // 伙伴状态
    protected void ShowTips(bool _state)
    {
        // Does nothing without a selected partner, so even the window-wide markers in EntourageTip
        // are left as they were.
        if (curEntourageInfo != null)
        {
            if (briefTip != null)
            {
                briefTip.SetActive(curEntourageInfo.CanUpStar || curEntourageInfo.CanGet);
            }
            if (skillTip != null)
            {
                skillTip.SetActive(curEntourageInfo.CanUpSkill);
            }
            EntourageTip();
            // Only callers passing true rebuild the icon list; SetSoulLinkWithState passes false
            // to avoid a second rebuild.
            if (_state)
            {
                RefreshEntourageIconList();
            }
        }
    }

    /// <summary>
    /// Only coin changes refresh the tips; other tags, the value and the flag are ignored.
    /// </summary>
    protected void BaseUpdate(ActorBaseTag tag, int _value, bool _state)
    {
        switch(tag)
        {
            case ActorBaseTag.Coin:
                ShowSkillTip();
                break;
        }
    }

    // 激活
    protected void SendActiveBtn(GameObject go)
    {
        // Sends the activation request first and then asks for that partner's single entry, so the
        // refreshed data follows the activation.
        GameCenter.entourageMng.C2S_Entourage(curEntourageInfo.ConfigID, EntourageActionType.ASKACTIVE);
        GameCenter.entourageMng.C2S_Entourage(curEntourageInfo.ConfigID, EntourageActionType.ASKSINGLEENTOURAGE);
    }

    // 设置增加经验按钮状态
    protected void SetAddExpBtnActive()
    {
        // Shows the button when at least one of item types 5015, 5016 or 5017 is in the backpack,
        // and hides it when all three counts are zero.
        if (addExpBtn != null)
        {
            int eqOne = GameCenter.inventoryMng.GetNumberByType(5015);
            int eqTwo = GameCenter.inventoryMng.GetNumberByType(5016);
            int eqThree = GameCenter.inventoryMng.GetNumberByType(5017);
            addExpBtn.gameObject.SetActive(eqOne > 0 || eqTwo > 0 || eqThree > 0);
        }
    }

    // 打开增加伙伴经验界面
    protected void OpenAddExpWnd(GameObject go)
    {
        // At max level the panel stays closed and client message 375 is shown instead.
        if (curEntourageInfo != null)
        {
            if (curEntourageInfo.CurLevel < curEntourageInfo.MaxLevel)
            {
                // Stored before the panel opens so the first level gained during use triggers the
                // effect.
                oldLevel = curEntourageInfo.CurLevel;
                ShowAddExpContent();

                if (expHeadIcon != null)
                {
                    expHeadIcon.spriteName = curEntourageInfo.HeadIcon;
                }

                if (expNameLab != null)
                {
                    expNameLab.text = "[b]" + curEntourageInfo.Name;
                }

                if (addExpObj != null)
                {
                    addExpObj.SetActive(true);              // 显示增加经验的按钮
                }
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(375);
            }
        }
    }

    // 显示界面信息
    protected void ShowAddExpContent()
    {
        // Also the selected partner's state-update handler, so the panel re-reads item counts and
        // experience whenever that partner changes. Each call builds three new preview items and
        // hides each use button whose count is zero.
        if (curEntourageInfo != null)
        {
            eqOneNum = GameCenter.inventoryMng.GetNumberByType(5015);
            eqTwoNum = GameCenter.inventoryMng.GetNumberByType(5016);
            eqThreeNum = GameCenter.inventoryMng.GetNumberByType(5017);
            addExpEqOne = new EquipmentInfo(5015, eqOneNum, EquipmentBelongTo.PREVIEW);
            addExpEqTwo = new EquipmentInfo(5016, eqTwoNum, EquipmentBelongTo.PREVIEW);
            addExpEqThree = new EquipmentInfo(5017, eqThreeNum, EquipmentBelongTo.PREVIEW);

            if (addExpBtns[0] != null)
            {
                addExpBtns[0].SetActive(eqOneNum != 0);
            }
            if (addExpBtns[1] != null)
            {
                addExpBtns[1].SetActive(eqTwoNum != 0);
            }
            if (addExpBtns[2] != null)
            {
                addExpBtns[2].SetActive(eqThreeNum != 0);
            }

            if (expLevelLab != null)
            {
                expLevelLab.text = "[b]LV." + curEntourageInfo.CurLevel;
            }

            if (levelLab != null)
            {
                levelLab.text = "[b]" + curEntourageInfo.CurLevel.ToString();
            }


            if (addExpSlider != null)
            {
                // A zero NextLvExp puts the slider at 0 and leaves the number label unchanged.
                // Otherwise CurExp 300 over 1200 moves the slider to 0.25 with MoveTime 0.5.
                if (curEntourageInfo.NextLvExp != 0)
                {
                    addExpSlider.MoveTime = 0.5f;
                    addExpSlider.SetSliderValue((float)curEntourageInfo.CurExp / curEntourageInfo.NextLvExp);
                }
                else
                {
                    addExpSlider.MoveTime = 0.5f;
                    addExpSlider.SetSliderValue(0);
                }
            }

            if (expSliderNum != null && curEntourageInfo.NextLvExp != 0)
            {
                expSliderNum.text = "[b]" + curEntourageInfo.CurExp + "/" + curEntourageInfo.NextLvExp;
            }
            
            if (addExpItems[0] != null)
            {
                if (addExpEqOne == null)
                {
                    Debug.LogError("找不到配置id为5015的物品，策划：赵六");
                }
                else
                {
                    addExpItems[0].FillInfo(addExpEqOne);
                    addExpItems[0].ShowName();
                    if (itemAddExp[0] != null)
                    {
                        // Each item's ActionArg is shown in its own label beside the item.
                        itemAddExp[0].text = "[b]" + addExpEqOne.ActionArg;
                    }
                }
            }
            if (addExpItems[1] != null)
            {
                if (addExpEqTwo == null)
                {
                    Debug.LogError("找不到配置id为5016的物品，策划：赵六");
                }
                else
                {
                    addExpItems[1].FillInfo(addExpEqTwo);
                    addExpItems[1].ShowName();
                    if (itemAddExp[1] != null)
                    {
                        itemAddExp[1].text = "[b]" + addExpEqTwo.ActionArg;
                    }
                }
            }
            if (addExpItems[2] != null)
            {
                if (addExpEqThree == null)
                {
                    Debug.LogError("找不到配置id为5017的物品，策划：赵六");
                }
                else
                {
                    addExpItems[2].FillInfo(addExpEqThree);
                    addExpItems[2].ShowName();
                    if (itemAddExp[2] != null)
                    {
                        itemAddExp[2].text = "[b]" + addExpEqThree.ActionArg;
                    }
                }
            }
        }
    }


    /// <summary>
    /// 关闭增加伙伴经验界面
    /// </summary>
    public void CloseAddExpWnd()
    {
        // Public and not bound in this class; it only hides the panel and leaves the long-press
        // state alone.
        if (addExpObj != null)
        {
            addExpObj.SetActive(false);
        }
    }

    /// <summary>
    /// On press it refuses when the last counted stock is zero (client message 12 with the item
    /// type), and otherwise installs the tick delegate and starts the long press. On release it
    /// stops the press.
    /// </summary>
    protected void UseItemOne(GameObject go, bool _state)
    {
        if (curEntourageInfo != null)
        {
            if (_state)
            {
                if (eqOneNum <= 0)
                {
                    GameCenter.messageMng.AddClientMsg(12, 5015, true);
                    return;
                }
               
                if (longPresses[0] != null)
                {
                    // Each long-press tick sends one add-experience request while below max level.
                    // CurLevel is read right after sending, so a level-up plays the effect only
                    // once curEntourageInfo shows the new level, which may be a later tick.
                    longPresses[0].OnPressEvent = delegate ()
                    {
                        if (curEntourageInfo.CurLevel < curEntourageInfo.MaxLevel)
                        {
                            GameCenter.entourageMng.C2S_EntourageAddExp(addExpEqOne.EID, curEntourageInfo.ConfigID);
                            if (oldLevel != curEntourageInfo.CurLevel)
                            {
                                effect.ReShowFx();
                                oldLevel = curEntourageInfo.CurLevel;
                            }
                        }
                        else
                        {
                            GameCenter.messageMng.AddClientMsg(375);
                        }
                    };
                    longPresses[0].OnLongPressBtn();
                }
            }
            else
            {
                longPresses[0].StopPress();
            }
        }
    }
    /// <summary>
    /// Same flow as UseItemOne for slot 1 and item type 5016.
    /// </summary>
    protected void UseItemTwo(GameObject go, bool _state)
    {
        if (curEntourageInfo != null)
        {
            if (_state)
            {
                if (eqTwoNum <= 0)
                {
                    GameCenter.messageMng.AddClientMsg(12, 5016, true);
                    return;
                }
                
                if (longPresses[1] != null)
                {
                    longPresses[1].OnPressEvent = delegate ()
                    {
                        if (curEntourageInfo.CurLevel < curEntourageInfo.MaxLevel)
                        {
                            GameCenter.entourageMng.C2S_EntourageAddExp(addExpEqTwo.EID, curEntourageInfo.ConfigID);
                            if (oldLevel != curEntourageInfo.CurLevel)
                            {
                                effect.ReShowFx();
                                oldLevel = curEntourageInfo.CurLevel;
                            }
                        }
                        else
                        {
                            GameCenter.messageMng.AddClientMsg(375);
                        }
                    };
                    longPresses[1].OnLongPressBtn();
                }
            }
            else
            {
                longPresses[1].StopPress();
            }
        }       
    }
    /// <summary>
    /// Same flow as UseItemOne for slot 2 and item type 5017.
    /// </summary>
    protected void UseItemThree(GameObject go, bool _state)
    {
        if (curEntourageInfo != null)
        {
            if (_state)
            {
                if (eqThreeNum <= 0)
                {
                    GameCenter.messageMng.AddClientMsg(12, 5017, true);
                    return;
                }
                
                if (longPresses[2] != null)
                {
                    longPresses[2].OnPressEvent = delegate ()
                    {
                        if (curEntourageInfo.CurLevel < curEntourageInfo.MaxLevel)
                        {
                            GameCenter.entourageMng.C2S_EntourageAddExp(addExpEqThree.EID, curEntourageInfo.ConfigID);
                            if (oldLevel != curEntourageInfo.CurLevel)
                            {
                                effect.ReShowFx();
                                oldLevel = curEntourageInfo.CurLevel;
                            }
                        }
                        else
                        {
                            GameCenter.messageMng.AddClientMsg(375);
                        }
                    };
                    longPresses[2].OnLongPressBtn();
                }
            }
            else
            {
                longPresses[2].StopPress();
            }
        }
       
    }
    /// <summary>
    /// 伙伴信息比较器
    /// </summary>
    public class EntourageComparer : IComparer<EntourageInfo>
    {
        /// <summary>
        /// Single shared instance, created on first use of Instance and reused by every sort.
        /// </summary>
        static EntourageComparer instance;
        EntourageComparer() { }

        public static EntourageComparer Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new EntourageComparer();
                }
                return instance;
            }
        }

        /// <summary>
        /// 比较大小
        /// <para>大: -1 ， 一样：0， 小：1</para>
        /// </summary>
        /// <param name="_x"></param>
        /// <param name="_y"></param>
        /// <returns></returns>
        public int Compare(EntourageInfo _x, EntourageInfo _y)
        {
            // Orders by FightValue from high to low by comparing y with x. For example, x at 800
            // and y at 500 gives 500.CompareTo(800) = -1, so x sorts first. Equal values return 0,
            // and a null argument logs and returns 0.
            if (_x == null || _y == null)
            {
                Debug.LogError("排序失败");
                return 0;
            }
            if (_x != null && _y != null)
            {
                int fightValueResult = _y.FightValue.CompareTo(_x.FightValue);          // 战力值 大的在前
                if (fightValueResult != 0)
                {
                    return fightValueResult;
                }
                return fightValueResult;
            }
            return 0;
        }
    }

    /// <summary>
    /// Orders not-owned partners by CurSoulNum from high to low, then by IndexID from low to high.
    /// For example, souls 12 versus 8 puts the 12 first, and two partners at 5 souls with IndexID 3
    /// and 7 put 3 first.
    /// </summary>
    public class EntourageNotGetComparer : IComparer<EntourageInfo>
    {
        /// <summary>
        /// Single shared instance, created on first use of Instance.
        /// </summary>
        static EntourageNotGetComparer instance;
        EntourageNotGetComparer() { }

        public static EntourageNotGetComparer Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new EntourageNotGetComparer();
                }
                return instance;
            }
        }
        /// <summary>
        /// Returns 0 for a null argument after logging, otherwise the first non-zero comparison of
        /// souls and then IndexID.
        /// </summary>
        public int Compare(EntourageInfo _x, EntourageInfo _y)
        {
            if (_x == null || _y == null)
            {
                Debug.LogError("排序失败");
                return 0;
            }
            if (_x != null && _y != null)
            {
                int result = _y.CurSoulNum.CompareTo(_x.CurSoulNum);                // 已有的魂鈤数量
                if (result != 0)
                {
                    return result;
                }
                result = _x.IndexID.CompareTo(_y.IndexID);                          // ID 大小
                if (result != 0)
                {
                    return result;
                }
                return result;
            }
            return 0;
        }
    }
}
