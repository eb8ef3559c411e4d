/*
 * Shows the angel sword's current-level and next-level property bonuses, the material and resource
 * needed for the next step, and the weapon preview, and sends the level-up request. OnEnable reads
 * the maximum level from parameter 1002, draws the model and the panel, then subscribes Refresh
 * and RefModel to the manager's events. OnDisable removes both subscriptions. Refresh computes
 * itemEnough and godPowerEnough, and OnClickUpgrade reads them to decide between sending the
 * request, showing a shortage message, or offering the break dungeon. Refresh also writes
 * AngelSwordCanUp back to GameCenter.angelSwordMng.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 剑灵的进阶解锁系统
/// </summary>
public class AngelSwordAdvanced : SubWnd
{
    #region 成员变量
    /// <summary>
    /// 武器名称
    /// </summary>
    public UILabel weaponName;
    /// <summary>
    /// 预览模型
    /// </summary>
    public UITexture model;

    /// <summary>
    /// 前面属性显示grid
    /// </summary>
    public UIGrid grid;
    /// <summary>
    /// 后面属性显示grid
    /// </summary>
    public UIGrid grid_before;
    /// <summary>
    /// 属性prefab
    /// </summary>
    public DivineTroopsUI prefab;
    /// <summary>
    /// 梯级属性现实(之前等级属性)
    /// </summary>
    public DivineTroopsUI prefabNext;

    /// <summary>
    /// 可升级对象
    /// </summary>
    public GameObject canUpObj;
    //物品图标
    public UIExGrid itemUIFather;
    /// <summary>
    /// Material icon, spawned from GameCenter.spawner the first time Refresh needs it, reused
    /// afterwards, and returned to the spawner in OnDestroy.
    /// </summary>
    protected ItemUI itemUI;
    //物品名称
    public UILabel itemName;
    //物品数量显示
    public UILabel itemNumLab;
    //神威数值进度显示
    public UILabel sliderNum;
    //神威数值进度条图片
    public UISprite sliderPic;
    //神威数值不足显示
    public GameObject notEnoughPower;
    //提示1
    public GameObject alert1;
    //提示2
    public GameObject alert2;

    /// <summary>
    /// 获取途径
    /// </summary>
    public GameObject getPower;
    //进阶任务
    public GameObject goToDoTaskBtn;
    //进阶
    public GameObject upGeadeBtn;
    //突破
    public GameObject breakBtn;
    /// <summary>
    /// Closes this sub window and then raises OnCloseAdvancedEvent.
    /// </summary>
    public GameObject backToList;

    //满级标签
    public GameObject fullLev;

    //剑灵等级
    public UILabel levLab;

    public GameObject closeBtn;

    //神威最大等级
    private int maxLev;

    //神威是否足够
    protected bool godPowerEnough;
    //进阶物品ID
    protected int itemMaterialId;
    //物品是否足够
    protected bool itemEnough;

    /// <summary>
    /// Current-level property rows under grid, keyed by property index. aItems2 holds the matching
    /// next-level rows under grid_before. Both sets are reused on every refresh.
    /// </summary>
    private Dictionary<int, DivineTroopsUI> aItems = new Dictionary<int, DivineTroopsUI>();
    private Dictionary<int, DivineTroopsUI> aItems2 = new Dictionary<int, DivineTroopsUI>();
    #endregion

    /// <summary>
    /// Markers lit by Refresh to show progress inside the current block of 12 levels. The array
    /// needs at least 12 entries, because up to 12 of them are indexed.
    /// </summary>
    public UnityEngine.GameObject[] effectPoint = new GameObject[12];

    /// <summary>
    /// Called after CloseUI when the back button is pressed.
    /// </summary>
    public System.Action OnCloseAdvancedEvent = null;

    public UIFxAutoActive upLevelFx;
    #region 成员方法

    #region MonoBehaviour
    private void Awake()
    {
        if (backToList != null)
        {
            UIEventListener.Get(backToList).onClick = CloseAdvanced;
        }
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = Close;
        }
        if (upGeadeBtn != null)
        {
            // The upgrade and break buttons share one handler. The state Refresh computed decides
            // what a click does.
            UIEventListener.Get(upGeadeBtn).onClick = OnClickUpgrade;
        }
        if (breakBtn != null)
        {
            UIEventListener.Get(breakBtn).onClick = OnClickUpgrade;
        }
        if (getPower != null)
        {
            UIEventListener.Get(getPower).onClick = getPowerClick;
        }
        if (goToDoTaskBtn != null)
        {
            UIEventListener.Get(goToDoTaskBtn).onClick = OnCllickDoTask;
        }
    }

    private void OnEnable()
    {
        // Resets the flags before Refresh so a true value left from an earlier opening cannot let
        // a request through.
        this.godPowerEnough = false;
        this.itemEnough = false;
        // If parameter 1002 is missing, maxLev keeps its earlier value, or 0 on first enable. With
        // 0, OnClickUpgrade returns at once and Refresh treats the sword as full level.
        ParaConfigRef para = ConfigMng.Instance.GetParaRef(1002);
        // 最大等级
        if (para != null)
        {
            maxLev = (int)para.val;
        }
        RefModel();
        Refresh();
        // Removing before adding keeps a single subscription even if OnEnable runs twice without
        // OnDisable in between.
        GameCenter.angelSwordMng.OnAngelSwordLevUpdate -= Refresh;
        GameCenter.angelSwordMng.OnAngelSwordLevUpdate += Refresh;

        GameCenter.angelSwordMng.OnWeaponModelUpdate -= RefModel;
        GameCenter.angelSwordMng.OnWeaponModelUpdate += RefModel;
    }

    private void OnDisable()
    {
        GameCenter.angelSwordMng.OnAngelSwordLevUpdate -= Refresh;
        GameCenter.angelSwordMng.OnWeaponModelUpdate -= RefModel;
    }

    private void OnDestroy()
    {
        if (itemUI != null)
        {
            GameCenter.spawner.DespawnItemUI(itemUI);
        }
    }    

    #endregion

    /// <summary>
    /// 返回剑灵信息
    /// </summary>
    private void CloseAdvanced(GameObject obj)
    {
        CloseUI();
        if(OnCloseAdvancedEvent != null)
        {
            OnCloseAdvancedEvent();
        }
    }

    private void Close(GameObject obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.NONE);
    }

    #region 按钮响应
    private void OnClickUpgrade(GameObject obj)
    {
        // At or above the maximum level a click does nothing.
        if (this.maxLev <= GameCenter.angelSwordMng.AngelSwordLev)
        {
            return; //剑灵已满级
        }
        // The material is checked first. The resource is checked only when the material is
        // sufficient, and a shortfall shows message 1011 with the name of equipment ref 8.
        if (this.itemEnough)
        {
            if (this.godPowerEnough)
            {
                GameCenter.angelSwordMng.C2S_ReqUpAngelSword();
                if (upLevelFx != null)
                {
                    upLevelFx.ReShowFx();
                }
            }
            else
            {
                EquipmentRef data = ConfigMng.Instance.GetEquipmentRef(8);
                if (data != null)
                {
                    //显示提示控件

                    GameCenter.messageMng.AddClientMsg(1011, new string[] { data.name });
                }
            }
        }
        else
        {
            // When the material is short and ThisFunctionCanClick returns true, nothing happens.
            // Otherwise message 1096 offers to enter the BreakDungeonId dungeon on accept.
            if (GameCenter.mainPlayerMng.ThisFunctionCanClick())
            {
                return;
            }
            //弹框询问获得物品
            GameCenter.messageMng.AddClientMsg(1096,
            RE =>
            {
                GameCenter.dungeonMng.C2S_RequestSingleIntoDG(GameCenter.angelSwordMng.BreakDungeonId);
            },
            RE =>
            {
                return;
            });
        }
    }

    //神威信息点击获得
    private void getPowerClick(GameObject obj)
    {
        if (obj != null)
        {
            if (GameCenter.mainPlayerMng.ThisFunctionCanClick())
            {
                return;
            }
            GameCenter.uIMng.SwitchToUI(GUIType.GROWBOOK, SubGUIType.ACTIVITYEVERYDAYS);
        }
    }

    /// <summary>
    /// 突破等级不够，进阶任务响应
    /// </summary>
    private void OnCllickDoTask(GameObject _go)
    {
        // For an unfinished task whose trigger config names a parallel scene, a transfer is
        // requested only when the current scene differs from the config's scene. Path tracing and
        // closing the UI happen for any task that is not null.
        TaskInfo task = GameCenter.taskMng.GetMailTaskInfo();
        if (task != null)
        {
            if(task.TaskState != TaskStateType.Finished)
            {
                ParallelTriggerRef tRef = ConfigMng.Instance.GetParallelTrigerRef(task.ID, task.Step, (int)task.TaskState);
                if (tRef != null)
                {
                    ParallelRef limboRef = ConfigMng.Instance.GetLimboRef(tRef.parallel);
                    if (limboRef != null && GameCenter.curGameStage.SceneID != limboRef.parallel)
                    {
                        GameCenter.limboMng.C2S_ApplyTransLimbo(tRef.parallel);
                    }
                }
            }

            PathFindUtility.TraceToActionWithoutWndAction(task);
            GameCenter.uIMng.SwitchToUI(GUIType.NONE);
        }
    }
    #endregion
    /// <summary>                                                          
    /// 刷新大窗口ui("神威"数据)
    /// </summary>
    private void Refresh()
    {
        // These four objects are used without null checks here, so they must be assigned. Every
        // indicator is cleared before the matching ones are turned back on.
        this.notEnoughPower.SetActive(false);
        this.canUpObj.SetActive(false);
        this.alert1.SetActive(false);
        this.alert2.SetActive(false);
        // 剑灵达到特定等级数值提示
        if (GameCenter.angelSwordMng.AngelSwordLev == 6 && alert1 != null)
        {
            alert1.SetActive(true);
        }
        if (GameCenter.angelSwordMng.AngelSwordLev == 12 && alert2 != null)
        {
            alert2.SetActive(true);
        }

        // Above player level 109 the resource source button is shown and the task button is
        // hidden. At 109 or below it is the other way round.
        if (GameCenter.curMainPlayer.Level > 109)
        {
            if (getPower != null)
                getPower.SetActive(true);
            if (goToDoTaskBtn != null)
                goToDoTaskBtn.SetActive(false);
        }
        else
        {
            if (getPower != null)
                getPower.SetActive(false);
            if (goToDoTaskBtn != null)
                goToDoTaskBtn.SetActive(true);
        }
        if (levLab != null)
        {
            levLab.text = GameCenter.angelSwordMng.AngelSwordLev.ToString();
        }

        // 片头特效
        int count = (GameCenter.angelSwordMng.AngelSwordLev % 12) == 0 ? 12 : (GameCenter.angelSwordMng.AngelSwordLev % 12);

        // The lit count is the level mod 12, with 0 mapped to 12. For example, level 5 lights 5,
        // level 12 lights 12 and level 13 lights 1. All markers are turned off first, then the
        // first count are turned on.
        for (int i = 0; i < effectPoint.Length; ++i)
        {
            if (effectPoint[i] != null)
                effectPoint[i].SetActive(false);
        }

        for (int i = 0; i < count; ++i)
        {
            if (effectPoint[i] != null)
                effectPoint[i].SetActive(true);
        }
        AngelSwordRef info = ConfigMng.Instance.GetAngelSwordRef((int)GameCenter.angelSwordMng.AngelSwordLev);
        // nextinfo can be null past the last level. It is used only while the level is below
        // maxLev.
        AngelSwordRef nextinfo = ConfigMng.Instance.GetAngelSwordRef((int)GameCenter.angelSwordMng.AngelSwordLev + 1);//取下一级加成条目

        if (info != null)
        {
            //数据填充
            for (int i = 0; i < info.propertyList.Count; i++)
            {
                if (!aItems.ContainsKey(i))
                {
                    // A new row is already active from CreatNew. A reused row is reactivated after
                    // SetData.
                    DivineTroopsUI item = CreatNew(grid.transform, prefab);
                    item.SetData(info, i, maxLev);
                    aItems.Add(i, item);
                }
                else
                {
                    aItems[i].SetData(info, i, maxLev);
                    aItems[i].gameObject.SetActive(true);
                }
            }
            //还没达到最大等级，显示“下一级”属性加成
            if (GameCenter.angelSwordMng.AngelSwordLev < maxLev)
            {
                // The number of next-level rows follows the current level's propertyList count,
                // while their data comes from nextinfo.
                for (int i = 0; i < info.propertyList.Count; i++)
                {
                    if (!aItems2.ContainsKey(i))
                    {
                        DivineTroopsUI item = CreatNew(grid_before.transform, prefabNext);
                        item.SetData(nextinfo, i, maxLev);
                        aItems2.Add(i, item);
                    }
                    else
                    {
                        aItems2[i].SetData(nextinfo, i, maxLev);
                        aItems2[i].gameObject.SetActive(true);
                    }
                }
            }
            else
            {
                if (grid_before != null)
                {
                    grid_before.gameObject.SetActive(false);
                }
            }

            if (grid != null)
            {
                grid.Reposition();
            }
            if (grid_before != null)
            {
                grid_before.Reposition();
            }

            //显示进化物,进阶材料显示
            if (info.itemProp[0].itemId != 0)
            {
                EquipmentInfo equip = new EquipmentInfo(info.itemProp[0].itemId, EquipmentBelongTo.PREVIEW);
                if (equip != null)
                {
                    if (itemUI == null)
                    {
                        itemUI = GameCenter.spawner.SpawnItemUI(itemUIFather, 1);
                    }
                    itemUI.FillInfo(equip);
                    itemName.text = equip.ItemName;
                }
                itemMaterialId = info.itemProp[0].itemId;
                int num = GameCenter.inventoryMng.GetNumberByID(itemMaterialId);
                // For example, holding 3 of a required 5 gives "[DC5839FF]3[-]/5" and itemEnough
                // false. Holding 5 or more uses the green tag instead.
                if (num >= info.itemProp[0].itemNum) //足够升级
                {
                    itemEnough = true;
                    if (itemNumLab != null)
                    {
                        itemNumLab.gameObject.SetActive(true);
                        itemNumLab.text = "[B3EE3A]" + num + "[-]/" + info.itemProp[0].itemNum;
                    }
                }
                else //不足够升级
                {
                    itemEnough = false;
                    if (itemNumLab != null)
                    {
                        itemNumLab.gameObject.SetActive(true);
                        itemNumLab.text = "[DC5839FF]" + num + "[-]/" + info.itemProp[0].itemNum;
                    }
                }
                if (upGeadeBtn != null)
                {
                    upGeadeBtn.SetActive(false);
                }
            }
            else //升级
            {
                if (itemNumLab != null)
                {
                    itemNumLab.gameObject.SetActive(false);
                }
                if (upGeadeBtn != null)
                {
                    upGeadeBtn.SetActive(true);
                }
                itemEnough = true;
            }



            //神威过多超出3字节范围
            int curDiamond = GameCenter.inventoryMng.GetNumberByID(8);
            // The held amount is the inventory count of id 8. Values of 1,000,000 or more are
            // shown in units of 10,000 with a W suffix, using integer division: 1,234,567 shows as
            // "123W", while 999,999 is shown in full.
            string godPowerNum = string.Empty;
            string godPowerNumNeed = string.Empty;
            if (curDiamond >= 1000000)
                godPowerNum = curDiamond / 10000 + "W";
            else
                godPowerNum = curDiamond.ToString();
            if (info.consume >= 1000000)
                godPowerNumNeed = info.consume / 10000 + "W";
            else
                godPowerNumNeed = info.consume.ToString();

            //神威数值提示
            if (curDiamond >= info.consume)
            {
                // Along with the local flag, the result is stored in the manager as
                // AngelSwordCanUp.
                this.godPowerEnough = true;
                if (sliderNum != null)
                {
                    sliderNum.text = "[00FF00FF]" + godPowerNum + "[-][00FF00FF]/" + godPowerNumNeed;
                }
                this.canUpObj.SetActive(true);
                GameCenter.angelSwordMng.AngelSwordCanUp = true;
            }
            else
            {
                this.godPowerEnough = false;
                if (sliderNum != null)
                {
                    sliderNum.text = "[FF7B7BFF]" + godPowerNum + "[-][FF7B7BFF]/" + godPowerNumNeed;
                }
                this.notEnoughPower.SetActive(true);
                GameCenter.angelSwordMng.AngelSwordCanUp = false;
            }
            //神威进度条显示
            if (sliderPic != null)
            {
                float a = 0;
                // The fill is held over required, capped at 1. For example, 300 of 1200 fills
                // 0.25, and holding more than needed fills the whole bar.
                a = (float)curDiamond / (float)info.consume;
                if (a > 1) a = 1;
                sliderPic.fillAmount = a;
            }

            //满级：不可以升级；神威一栏显示满级标签
            //剑灵等级小于最大等级，说明没有满级
            if (GameCenter.angelSwordMng.AngelSwordLev < this.maxLev)
            {
                //未满级，满级标签关闭
                if (fullLev != null)
                {
                    fullLev.SetActive(false);
                }
            }
            else
            {
                //关闭可升级标签
                if (canUpObj != null)
                {
                    // At maximum level canUpObj is hidden even when the resource is sufficient,
                    // and the full-level label is shown.
                    canUpObj.SetActive(false);
                }
                //满级
                if (fullLev != null)
                {
                    fullLev.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// 刷新武器图片
    /// </summary>
    private void RefModel()
    {
        // Builds a preview of the current WeaponId. The model object is turned off, given the
        // preview through TryPreviewSingleEquipment, and then turned back on.
        EquipmentInfo weapon = new EquipmentInfo((int)GameCenter.angelSwordMng.WeaponId, EquipmentBelongTo.PREVIEW);
        if (weapon != null)
        {
            //武器名称
            if (weaponName != null)
            {
                weaponName.text = weapon.ItemName;
            }
            //武器预览
            if (model != null)
            {
                model.gameObject.SetActive(false);
                GameCenter.previewManager.TryPreviewSingleEquipment(weapon, model);
                model.gameObject.SetActive(true);
            }
        }
    }

    DivineTroopsUI CreatNew(Transform _parent, DivineTroopsUI _prefab)
    {
        // Makes an active copy of the given prefab under the parent with zero local offset and
        // unit scale. The grid's Reposition places it afterwards.
        DivineTroopsUI newObj = GameObject.Instantiate(_prefab) as DivineTroopsUI;
        newObj.transform.parent = _parent;
        newObj.transform.localPosition = Vector3.zero;
        newObj.transform.localScale = Vector3.one;
        newObj.gameObject.SetActive(true);
        return newObj;
    }
    #endregion

}
