/*
 * In-battle HUD for the country war. Awake wires the exit, guide and close buttons, caches the
 * camp info object and asks the server for boss info. Refresh shows buff counts, health percentage
 * and remaining time whenever the top event fires. ShowBossInfo fills the boss entries and opens
 * the guide panel. The entries report back through CloseThisGuide: 0 hides the guide after a short
 * delay, and a drop id opens the drop preview, whose item slots are pooled by index and despawned
 * on destroy.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class CountryTopWnd : GUIBase
{
    public CountryMonster[] monsters = new CountryMonster[5];
    public UILabel tripeBuffNum;
    public UILabel unionBuffNum;
    public UISlider slider;
    public UILabel sliderNum;
    public UITimer timer;
    public UIButton outBtn;
    public UIButton guideBtn;
    public GameObject guideObj;
    public UIButton closeGuideBtn;
    public UISprite attackNpcIcon;
    public UISprite defNpcIcon;
    public GameObject attObj;
    public GameObject defObj;

    public GameObject checkDropObj;
    public UIExGrid dropFather;
    public GameObject closeCheckDrop;

    /// <summary>
    /// Cached once in Awake, so Refresh and ShowBossInfo see later server data only if the manager
    /// keeps updating this same object.
    /// </summary>
    private CampInfo myCampInfo;

    /// <summary>
    /// Drop preview slots keyed by position. They are reused across previews and returned to the
    /// spawner in ProcessDestroy.
    /// </summary>
    private Dictionary<int, ItemUI> allItems = new Dictionary<int, ItemUI>();

   void Awake()
    {
        mutualExclusion = false;

        if (outBtn != null)
        {
            UIEventListener.Get(outBtn.gameObject).onClick = ClickOut;
        }

        if (guideBtn != null)
        {
            UIEventListener.Get(guideBtn.gameObject).onClick = ClickGuideBtn;
        }

        if (closeGuideBtn != null)
        {
            UIEventListener.Get(closeGuideBtn.gameObject).onClick = ClickCloseBtn;
        }

        if (closeCheckDrop != null)
        {
            UIEventListener.Get(closeCheckDrop).onClick = ClickCloseCheck;
        }

        myCampInfo = GameCenter.campMng.MyCampInfo;

        GameCenter.campMng.C2S_AskCountryWarBoss();
    }

    protected override void OnOpen()
    {
        base.OnOpen();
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
            GameCenter.campMng.OnRefreshTopEvent += Refresh;
            GameCenter.campMng.OnGetTopBossEvent += ShowBossInfo;
        }
        else
        {
            GameCenter.campMng.OnRefreshTopEvent -= Refresh;
            GameCenter.campMng.OnGetTopBossEvent -= ShowBossInfo;
        }
    }

    private void Refresh()
    {
        tripeBuffNum.text = "[b]" + myCampInfo.TripeBuffNum;
        unionBuffNum.text = "[b]" + myCampInfo.UnionBuffNum;
        sliderNum.text = "[b]" + myCampInfo.CurHpPercent + "%";
        // The percent is divided by 100 for the slider, e.g. 37 becomes 0.37.
        slider.value = myCampInfo.CurHpPercent/100f;

        // Passes the remaining seconds plus the current realtimeSinceStartup, e.g. 300 left at
        // 1000 s gives 1300, so the timer receives a moment on that clock rather than a duration.
        timer.StartTimer(myCampInfo.CurLeftTime + (int)UnityEngine.Time.realtimeSinceStartup);
    }


    //拿取到数据，生成怪物item信息
    private void ShowBossInfo()
    {
        // dex walks the monster slots in the table's enumeration order. Rows beyond the array
        // length are ignored, and if the table has fewer rows, the extra slots keep whatever they
        // showed before.
        int dex = 0;
        FDictionary allRef = ConfigMng.Instance.GetWarFightRefTabel();

        if (allRef != null)
        {
            foreach (WarFightHelpRef item in allRef.Values)
            {
                if (dex >= monsters.Length)
                    break;
                monsters[dex].SetData(item, CloseThisGuide);
                dex++;
            }
        }
        else
        {
            Debug.LogError("请检查国战提示配表,策划：李明");
        }

        // Exactly one of the attack and defend panels is shown, chosen by whether the player's
        // camp is the defending camp.
        attObj.SetActive(myCampInfo.DefCamp != GameCenter.mainPlayerMng.MainPlayerInfo.Camp);
        defObj.SetActive(myCampInfo.DefCamp == GameCenter.mainPlayerMng.MainPlayerInfo.Camp);
        guideObj.SetActive(true);
        // These are the same NPC ids that ClickAttNpcBtn and ClickDefNpcBtn path to, so each icon
        // matches its button's target.
        NPCTypeRef checkAttNpc = ConfigMng.Instance.GetNPCTypeRef(520011);
        NPCTypeRef checkDenNpc = ConfigMng.Instance.GetNPCTypeRef(520012);
        attackNpcIcon.spriteName = checkAttNpc.res;
        defNpcIcon.spriteName = checkDenNpc.res;
    }

    //默认掉落包
    private void ShowDropInfo(int _dropID)
    {
        // A null list logs an error and leaves the panel closed. Otherwise every pooled slot is
        // hidden first, so a shorter drop list leaves no stale items visible.
        List<DropContentRef> allDrops = ConfigMng.Instance.GetDropItemListByDropId(_dropID);

        if (allDrops != null)
        {
            foreach (ItemUI oldItem in allItems.Values)
            {
                if (oldItem != null)
                    oldItem.gameObject.SetActive(false);
            }
            for (int i = 0; i < allDrops.Count; i++)
            {
                EquipmentInfo itemInfo = new EquipmentInfo(allDrops[i].rewardItemId, allDrops[i].rewardNum, EquipmentBelongTo.PREVIEW);
                if (!allItems.ContainsKey(i))
                {
                    // A new slot is spawned only at a missing index, so the pool grows to the
                    // largest drop list seen and earlier slots are refilled.
                    ItemUI uiItem = GameCenter.spawner.SpawnItemUI(dropFather, i, null);
                    uiItem.FillInfo(itemInfo);

                    allItems[i] = uiItem;
                }
                else
                {
                    allItems[i].FillInfo(itemInfo);
                }
                allItems[i].gameObject.SetActive(true);
            }
            if (dropFather != null)
            {
                dropFather.Reposition();
            }
            checkDropObj.SetActive(true);
        }
        else
        {
            Debug.LogError("掉落表找不到配置ID为：" + _dropID + "的配置，请检查怪物、掉落表");
        }
    }

    private void ClickOut(GameObject go)
    {
        // Quitting asks for confirmation. Only the confirm callback sends the dungeon quit
        // request; the cancel callback does nothing.
        GameCenter.messageMng.AddClientMsg(273, delegate(object[] _param)
        {
            GameCenter.dungeonMng.C2S_RequestQuitDG();

        }, delegate(object[] _param)
        {
        });
    }

    private void ClickGuideBtn(GameObject go)
    {
        // The guide button re-requests boss data instead of opening the panel directly; the reply
        // arrives through the boss event, whose handler shows the guide.
        GameCenter.campMng.C2S_AskCountryWarBoss();
    }

    private void ClickCloseCheck(GameObject go)
    {
        checkDropObj.SetActive(false);
    }

    public void ClickAttNpcBtn()
    {
        GameCenter.curMainPlayer.GoTraceNPC(520011);
        CloseThisGuide(0);
    }

    public void ClickDefNpcBtn()
    {
        GameCenter.curMainPlayer.GoTraceNPC(520012);
        CloseThisGuide(0);

    }

    private void ClickCloseBtn(GameObject go)
    {
        CloseThisGuide(0);
    }

    /// <summary>
    /// Shared callback for the boss entries and the guide buttons. A value of 0 closes the guide,
    /// and any other value, including a negative one, is passed to ShowDropInfo as a drop id.
    /// </summary>
    private void CloseThisGuide(int _dropID)
    {
        //关闭0，掉落id大于0
        if (_dropID == 0)
        {
            // The hide is deferred by 0.1 s. Invoke finds SetDelayClose by its name string, so
            // that method must keep this exact name.
            Invoke("SetDelayClose", 0.1f);
        }
        else
        {
            ShowDropInfo(_dropID);
        }
    }

    private void SetDelayClose()
    {
        guideObj.SetActive(false);
    }

    protected override void ProcessDestroy()
    {
        base.ProcessDestroy();

        // Pooled drop slots go back to the spawner instead of being destroyed with the window, and
        // the dictionary is cleared so it holds no references to them.
        foreach (ItemUI itemUI in allItems.Values)
        {
            GameCenter.spawner.DespawnItemUI(itemUI);
        }
        allItems.Clear();
    }
}
