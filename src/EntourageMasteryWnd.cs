/*
 * Window for raising a partner's mastery. UpdateInfo stores the partner, clears the selection and
 * calls Refresh, then ResetRef. Refresh sums the mastery levels, fills the four fixed slots and
 * shows the item and gold cost tied to that total. A slot click reaches Effect, which records the
 * chosen mastery and calls RefMedi to show its next-step item cost and bonus and to set canUp.
 * OnClickUp checks gold, the total-level item, the partner's level and canUp before sending
 * C2S_UpMastery. Refresh runs again whenever the manager raises OnEntourageMasteryEvent while the
 * window is bound.
 */
using UnityEngine;
using System.Collections.Generic;

public class EntourageMasteryWnd : SubWnd
{
    public UILabel totalLev;
    public GameObject selectMediObj;

    public ItemUI reqItemOne;
    public UILabel reqItemOneName;
    public UILabel reqItemOneNum;

    public UILabel coinLab;
    public GameObject upBtn;


    public ItemUI mediItem;
    public UILabel mediNumLab;

    public UILabel[] upNextValue = new UILabel[4];
    public UISprite[] effectObj = new UISprite[4];

    public GameObject upeffectObj;

    public GameObject noEntourageObj;

    public GameObject topObj;
    public GameObject noSelectObj;

    /// <summary>
    /// Fixed slot objects; mastery id n uses element n-1.
    /// </summary>
    public EntourageMasteryItem[] prefab = new EntourageMasteryItem[4];
    private Dictionary<int, EntourageMasteryItem> allItems = new Dictionary<int, EntourageMasteryItem>();

    private EntourageInfo curInfo;

    /// <summary>
    /// Selected mastery id; 0 means nothing is selected.
    /// </summary>
    protected int upMasteryId = 0;
    protected int masteryLev;
    protected uint totallevel; // 伙伴精通总等级
    protected bool canUp = false;

    /// <summary>
    /// oneItemID, costOneSelf, costOne and goldNum hold the total-level cost set by Refresh.
    /// OnClickUp checks against these stored values, so they reflect inventory and config as of the
    /// last Refresh.
    /// </summary>
    protected int oneItemID;
    protected int costOneSelf;
    protected int costOne;
    protected int goldNum;

    protected float duration = 0;

    private HeroMasteryRef curinfoHeroMasteryRef = null; // 现在已经知道属性
    /// <summary>
    /// Next grow step for the selected mastery, set by RefMedi.
    /// </summary>
    private HeroMasteryGrowStepRef refDataUp = null;  //升级需求属性
    void Awake()
    {
        // Bound once in Awake, not on each open.
        if (upBtn != null)
            UIEventListener.Get(upBtn.gameObject).onClick = OnClickUp;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        upMasteryId = 0;
        curinfoHeroMasteryRef = null;
        refDataUp = null;
        duration = 0f;

        if (upeffectObj != null) upeffectObj.SetActive(false);
        HideValue();
    }
    protected override void OnClose()
    {
        base.OnClose();
        HideValue();
    }
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.entourageMng.OnEntourageMasteryEvent += Refresh;
        }
        else
        {
            GameCenter.entourageMng.OnEntourageMasteryEvent -= Refresh;
        }
    }
    /// <summary>
    /// Clears the selection whenever the object is disabled, so the next showing starts with no
    /// mastery chosen.
    /// </summary>
    void OnDisable()
    {
        upMasteryId = 0;
        canUp = false;
        curinfoHeroMasteryRef = null;
        refDataUp = null;
        duration = 0f;
    }

    /// <summary>
    /// 伙伴外部传入数据引用
    /// </summary>
    /// <param name="_info"></param>
    public void UpdateInfo(EntourageInfo _info)
    {
        curInfo = _info;
        upMasteryId = 0;
        canUp = false;
        curinfoHeroMasteryRef = null;
        refDataUp = null;
        HideValue();
        Refresh();
        // Must follow Refresh. For an active partner, Refresh shows the cost panel, and ResetRef
        // then hides it and shows the no-selection hint, since nothing is selected yet.
        ResetRef(); // 重置当前条目精通状态
    }

    /// <summary>
    /// 重置当前选中状态
    /// </summary>
    void ResetRef()
    {
        if (curInfo.IsActive)
        {
            if (noEntourageObj != null) noEntourageObj.SetActive(false);
            if (topObj != null) topObj.SetActive(true);
            if (selectMediObj != null) selectMediObj.SetActive(false);
            if (noSelectObj != null) noSelectObj.SetActive(true);
        }
        else
        {
            if (noEntourageObj != null) noEntourageObj.SetActive(true);
        }
    }

    void Refresh()
    {
        if (curInfo.IsActive)
        {
            if (noEntourageObj != null) noEntourageObj.SetActive(false);
            if (topObj != null) topObj.SetActive(true);
            if (selectMediObj != null) selectMediObj.SetActive(true);
            if (noSelectObj != null) noSelectObj.SetActive(false);

            totallevel = 0;
            // Mastery ids are taken to run from 1 to the table count, and missing records add
            // nothing. Example: records at levels 2, 3 and 1 for ids 1, 2 and 4 give a total of 6.
            for (int i = 0; i < ConfigMng.Instance.GetHeroMasteryRefTable().Count; i++)
            {
                if (curInfo.EntoutageMasteryDic.ContainsKey(i + 1))
                {
                    totallevel += curInfo.EntoutageMasteryDic[i + 1].mastery_lev;
                }
            }
            if (totalLev != null)
                totalLev.text = totallevel.ToString();


            FDictionary configDataTable = ConfigMng.Instance.GetHeroMasteryRefTable();
            foreach (HeroMasteryRef tRef in configDataTable.Values)
            {
                // The first time an id is seen, its fixed slot is bound and recorded in allItems;
                // later refreshes only redraw it, with Effect as the click callback.
                if (allItems.ContainsKey(tRef.id) == false)
                {
                    if (tRef.id <= prefab.Length && prefab[tRef.id - 1] != null)
                    {
                        prefab[tRef.id - 1].SetData(curInfo, configDataTable[tRef.id] as HeroMasteryRef,
                            Effect);
                        allItems.Add(tRef.id, prefab[tRef.id - 1]);
                    }
                }
                else
                {
                    allItems[tRef.id].SetData(curInfo, configDataTable[tRef.id] as HeroMasteryRef,
                        Effect);
                }
                // Ids with no matching prefab have no slot and are skipped.
                if (allItems.ContainsKey(tRef.id))
                    allItems[tRef.id].gameObject.SetActive(true);
            }

            // The shared cost is looked up by total mastery level, not by the selected mastery.
            // Without a config row for that total, the cost texts keep their previous values.
            HeroMasteryLevelRef heroMastLevelRef = ConfigMng.Instance.GetHeroMasteryLevelRef((int)totallevel);
            if (heroMastLevelRef != null)
            {
                EquipmentInfo equOne = new EquipmentInfo(heroMastLevelRef.consumableOne[0].itemID, EquipmentBelongTo.PREVIEW);

                if (reqItemOne != null)
                    reqItemOne.FillInfo(equOne);

                oneItemID = heroMastLevelRef.consumableOne[0].itemID;
                costOneSelf = GameCenter.inventoryMng.GetNumberByID(heroMastLevelRef.consumableOne[0].itemID);
                costOne = heroMastLevelRef.consumableOne[0].itemNum;

                reqItemOneName.text = equOne.ItemName;
                // The owned count is green when it covers the requirement and red otherwise,
                // formatted as owned/required.
                if (costOneSelf >= costOne)
                {
                    reqItemOneNum.text = "[b][B3EE3A]" + costOneSelf.ToString() + "[-]/" + costOne;
                }
                else
                    reqItemOneNum.text = "[b][EE0000]" + costOneSelf.ToString() + "[-]/" + costOne;

                goldNum = heroMastLevelRef.gold;
                // Gold is shown red when the player holds less than required.
                if(goldNum > GameCenter.curMainPlayer.actorInfo.GoldCount)
                {
                    coinLab.text = "[ff0000ff]"+goldNum.ToString();
                }
                else
                {
                    coinLab.text = goldNum.ToString();
                }

            }

            // Also refreshes the selected mastery's step cost so both costs match the new levels.
            RefMedi();
        }
        else
        {
            if (noEntourageObj != null) noEntourageObj.SetActive(true);
            if (topObj != null) topObj.SetActive(false);
            if (selectMediObj != null) selectMediObj.SetActive(false);
            if (noSelectObj != null) noSelectObj.SetActive(false);
        }
    }

    /// <summary>
    /// 回调
    /// </summary>
    /// <param name="_refData">当前被选中的伙伴数据</param>
    void Effect(HeroMasteryRef _refData)
    {
        // Slot callback: hides all next-value labels, records the chosen mastery and shows only
        // its label, then fills it through RefMedi.
        HideValue();
        curinfoHeroMasteryRef = _refData;
        upMasteryId = _refData.id;
        masteryLev = 0;
        if (curInfo.EntoutageMasteryDic.ContainsKey(upMasteryId))
        {
            masteryLev = curInfo.EntoutageMasteryDic[upMasteryId].mastery_lev;
        }

        if (selectMediObj != null) selectMediObj.SetActive(true);
        if (noSelectObj != null) noSelectObj.SetActive(false);

        upNextValue[curinfoHeroMasteryRef.id - 1].gameObject.SetActive(true);

        duration = 0;
        RefMedi();
    }

    void RefMedi()
    {
        masteryLev = 0;
        if (curInfo.EntoutageMasteryDic.ContainsKey(upMasteryId))
        {
            masteryLev = curInfo.EntoutageMasteryDic[upMasteryId].mastery_lev;
        }
        // Reads the step after the current level, so a mastery at level 0 costs step 1. With no
        // step config, the texts and canUp keep their earlier values.
        refDataUp = ConfigMng.Instance.GetHeroMasteryGrowRef(upMasteryId, masteryLev + 1);

        if (refDataUp != null)
        {
            EquipmentInfo eInfo = new EquipmentInfo(refDataUp.medi[0].itemID, EquipmentBelongTo.PREVIEW);
            if (mediItem != null)
            {
                mediItem.FillInfo(eInfo);
            }
            int mediNum = GameCenter.inventoryMng.GetNumberByType(refDataUp.medi[0].itemID);
            if (mediNum >= refDataUp.medi[0].itemNum)
            {
                canUp = true;
                mediNumLab.text = "[b][B3EE3A]" + mediNum.ToString() + "[-]/" + refDataUp.medi[0].itemNum;
            }
            else
            {
                canUp = false;
                mediNumLab.text = "[b][EE0000]" + mediNum.ToString() + "[-]/" + refDataUp.medi[0].itemNum;
            }

            if (upNextValue[curinfoHeroMasteryRef.id - 1] != null)
            {
                upNextValue[curinfoHeroMasteryRef.id - 1].text = "[b]" + ConfigMng.Instance.GetAttributeTypeName(curinfoHeroMasteryRef.property) + "+" + refDataUp.propup / 100f + "%";
            }
        }
    }

    /// <summary>
    /// Gates run in order: gold, then the total-level item, then a partner level above the selected
    /// mastery's level, then canUp for the step item. Each failure shows its own message. Only when
    /// all pass is the request sent and the effect shown, and Invoke hides the effect one second
    /// later through delay.
    /// </summary>
    void OnClickUp(GameObject _obj)
    {
        if (GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount >= goldNum) //游戏币
        {
            if (costOneSelf >= costOne)
            {
                int level = 0;
                if (curInfo.EntoutageMasteryDic.ContainsKey(upMasteryId))
                {
                    level = curInfo.EntoutageMasteryDic[upMasteryId].mastery_lev;
                }
                if (curInfo.CurLevel > level)
                {
                    if (canUp == true)
                    {
                        GameCenter.entourageMng.C2S_UpMastery(curInfo.ConfigID, upMasteryId);
                        if (upeffectObj != null)
                            upeffectObj.SetActive(true);
                        Invoke("delay", 1);// 延迟1秒关掉特效
                    }
                    else
                    {

                        EquipmentRef equipRef = ConfigMng.Instance.GetEquipmentRef(refDataUp.medi[0].itemID);
                        if (equipRef != null)
                            GameCenter.messageMng.AddClientMsg(12, new string[] { equipRef.name });
                    }
                }
                else // 超出等级
                {
                    GameCenter.messageMng.AddClientMsg(454); // 加成已达最大 提示信息
                }

            }
            else
            {
                GameCenter.messageMng.AddClientMsg(456);
            }
        }
        else
        {
            // A gold shortage names equipment config 1 in message 12.
            EquipmentRef equipRef = ConfigMng.Instance.GetEquipmentRef(1);
            if (equipRef != null)
                GameCenter.messageMng.AddClientMsg(12, new string[] { equipRef.name });
        }
    }

    void delay()
    {
        if (upeffectObj != null)
            upeffectObj.SetActive(false);
    }
    /// <summary>
    /// Hides all next-value labels and empties every effect sprite's fill; both arrays must have
    /// every element assigned, since neither loop checks for null.
    /// </summary>
    void HideValue()
    {
        for (int i = 0; i < upNextValue.Length; i++)
        {
            upNextValue[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < effectObj.Length; i++)
        {
            effectObj[i].fillAmount = 0;
        }

    }
}
