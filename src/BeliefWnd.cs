/*
 * Window that lists every relic in the belief config table and shows three things: the selected
 * relic's skill, level, upgrade cost and attribute growth; a total of attributes summed over every
 * relic the server reports; and the skill of the relic in use. Opening it requests all belief data
 * from the manager and subscribes to its events. List and level updates rebuild the list and every
 * panel, while equip updates only refresh the buttons and the in-use skill panel. Each list row is
 * handed RefreshCurChooseItemData as its callback, and that method stores the selection in
 * curRelicRef and curRelicInfo for the button handlers and later rebuilds.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class BeliefWnd : GUIBase {

    #region ---------- Components ----------
    [SerializeField]
    public UIGrid itemGird;
    [SerializeField]
    public GameObject itemPrefab;
    [SerializeField]
    public UIButton closeBtn;

    [SerializeField]
    public UISprite skillSp;
    [SerializeField]
    public UILabel skillName;
    [SerializeField]
    public UILabel skillLev;
    [SerializeField]
    public UILabel coldLabel;
    [SerializeField]
    public UILabel desLabel;
    [SerializeField]
    public UILabel powerOne;
    [SerializeField]
    public UILabel powerTwo;

    [SerializeField]
    public UIButton equBtn;
    [SerializeField]
    public GameObject useGo;

    [SerializeField]
    public UILabel levLabel;
    [SerializeField]
    public UILabel attOneType;
    [SerializeField]
    public UILabel attOneNowLabel;
    [SerializeField]
    public UILabel attOneNextLabel;
    [SerializeField]
    public UILabel attTwoType;
    [SerializeField]
    public UILabel attTwoNowLabel;
    [SerializeField]
    public UILabel attTwoNextLabel;
    [SerializeField]
    public ItemUI consumeItem;
    [SerializeField]
    public UILabel consumeNum;
    [SerializeField]
    public UIButton upLevBtn;
    [SerializeField]
    public UILabel nameLabel;
    /// <summary>
    /// Config row and server state of the selected relic. curRelicRef survives list rebuilds so the
    /// same relic is redrawn, while curRelicInfo is null whenever the server has no entry for it,
    /// which makes both button handlers do nothing.
    /// </summary>
    protected BeliefInfo curRelicInfo;
    protected RelicRef curRelicRef;
    /// <summary>
    /// Row components reused by position across rebuilds; a new one is instantiated only when the
    /// config table has more entries than rows created so far.
    /// </summary>
    protected List<BeliefItem> itemList = new List<BeliefItem>();

    // 是否第一次加载
    protected bool isFirstOpen = false;
    #endregion

    /// <summary>
    /// Per-attribute totals, rebuilt from zero by CreateTatalAttribute on every list refresh.
    /// </summary>
    private Dictionary<ActorPropertyTag, int> totalDic = new Dictionary<ActorPropertyTag, int>();
    [SerializeField]
    public UIGrid attItemGird;
    [SerializeField]
    public GameObject attItemPrefab;
    /// <summary>
    /// Attribute rows reused by position; surplus rows are hidden rather than destroyed.
    /// </summary>
    private List<GameObject> attItemList = new List<GameObject>();

    [SerializeField]
    public GameObject choiceGo;
    [SerializeField]
    public UILabel curChooseSkillName;
    [SerializeField]
    public UISprite curChooseSkillSp;
    [SerializeField]
    public UILabel curChooseSkillDes;
    [SerializeField]
    public GameObject choiceCloseBtn;
    [SerializeField]
    public UITexture headTexTure;

    [SerializeField]
    public GameObject notMaxGo;
    [SerializeField]
    public GameObject maxGo;

    #region ---------- Systems Methods ----------
    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
        if(equBtn != null)
        {
            UIEventListener.Get(equBtn.gameObject).onClick = OnClickEquBtn;
        }
        if(upLevBtn != null)
        {
            UIEventListener.Get(upLevBtn.gameObject).onClick = OnClickUpLevBtn;
        }
        if(closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = TryClose;
        }
        if(choiceCloseBtn != null)
        {
            // Closing the choice panel only hides it; RefreshCurChooseItemData shows it again on
            // the next non-null selection.
            UIEventListener.Get(choiceCloseBtn).onClick = (GameObject a) =>
            {
                if(choiceGo != null)
                {
                    choiceGo.SetActive(false);
                }
            };
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        isFirstOpen = true;
        GameCenter.beliefMng.C2S_RequestAllBeliefData();
        // Each subscription here is removed in OnClose, so the manager stops calling into the
        // window once it is closed; adding a handler means removing it there as well.
        GameCenter.beliefMng.OnAllBeliefUpdate += CreateItemAndRefresh;
        GameCenter.beliefMng.OnLevUpdate += CreateItemAndRefresh;
        GameCenter.beliefMng.OnEquLevUpdate += BtnRefrsh;
    }

    protected override void OnClose()
    {
        base.OnClose();
        GameCenter.beliefMng.OnAllBeliefUpdate -= CreateItemAndRefresh;
        GameCenter.beliefMng.OnLevUpdate -= CreateItemAndRefresh;
        GameCenter.beliefMng.OnEquLevUpdate -= BtnRefrsh;
        Utils.TryUnloadAssets();
    }

    private void OnClickEquBtn(GameObject _go)
    {
        if(curRelicInfo != null)
        {
            // Asks the server to put this relic's skill in use; the buttons change only when
            // BtnRefrsh runs, which the OnEquLevUpdate subscription triggers.
            GameCenter.beliefMng.C2S_RequesSkillAct(curRelicInfo.ID);
        }
    }

    // 升级点击
    private void OnClickUpLevBtn(GameObject _go)
    {
        if(curRelicInfo != null)
        {
            // The upgrade request is sent only when the relic reports it can level. If the
            // consumed item is short, client message 1011 is shown with that item's name, or an
            // empty name when no equipment config exists for it.
            if(curRelicInfo.RelicCanUp)
            {
                GameCenter.beliefMng.C2S_RequestUpBelief(curRelicInfo.ID);
            }
            else if(!curRelicInfo.ConsumeEnough)
            {
                EquipmentRef _ref = ConfigMng.Instance.GetEquipmentRef(curRelicInfo.ItemID);
                GameCenter.messageMng.AddClientMsg(1011, new string[] { _ref != null ? _ref.name : string.Empty });
            }
            else if(!curRelicInfo.LvEnoughMax)
            {
                
            }
        }
    }

    // 创建并更新item 和 当前选中的信息
    private void CreateItemAndRefresh()
    {
        // Walks the config table in its enumeration order, so row k shows the k-th relic. Each row
        // is reactivated and refilled with RefreshCurChooseItemData as its selection callback.
        FDictionary dic = ConfigMng.Instance.GetBeliefRefTable();
        int count = 0;
        foreach(RelicRef _relic in dic.Values)
        {
            if(itemList.Count < count + 1)
            {
                GameObject _obj = Instantiate(itemPrefab) as GameObject;
                BeliefItem _item = _obj.GetComponent<BeliefItem>() as BeliefItem;
                _obj.transform.parent = itemGird.transform;
                _obj.transform.localPosition = Vector3.zero;
                _obj.transform.localScale = Vector3.one;
                itemList.Add(_item);
            }
            itemList[count].gameObject.SetActive(true);
            itemList[count].RefreshBeliefItem(_relic, RefreshCurChooseItemData);
            ++count;
        }
        if(itemGird != null)
        {
            // Lays out the rows again after new ones have been parented to the grid.
            itemGird.Reposition();
        }
        // Re-renders the stored selection with fresh server data; until something is selected
        // curRelicRef is null and this call does nothing. The totals and in-use skill panels are
        // rebuilt after it.
        RefreshCurChooseItemData(curRelicRef);
        CreateTatalAttribute();
        RereshCurChooseSkill();
    }

    // 更新当前选中的技能信息
    private void RefreshCurChooseItemData(RelicRef _relicRef)
    {
        // A null ref leaves every panel unchanged, including whether choiceGo is visible.
        if(_relicRef != null)
        {
            if(choiceGo != null)
            {
                choiceGo.SetActive(true);
            }
            curRelicRef = _relicRef;
            // curRelicRef must be set before BtnRefrsh runs, because BtnRefrsh compares it with
            // the in-use relic id.
            BtnRefrsh();
            // 技能本身的信息
            SkillMainConfigRef _skillConfigRef = ConfigMng.Instance.GetSkillMainConfigRef(_relicRef.skill);
            if(_skillConfigRef != null)
            {
                if(skillSp != null)
                {
                    skillSp.spriteName = _skillConfigRef.skillIcon;
                }
                if(skillName != null)
                {
                    skillName.text = _skillConfigRef.skillName;
                }
                if(desLabel != null)
                {
                    desLabel.text = _skillConfigRef.skillDes;
                }
            }
            if(nameLabel != null)
            {
                // Camp 2 takes the first entry of nameList and any other camp takes the second;
                // relicPicList below follows the same rule, so both lists need at least two
                // entries.
                nameLabel.text = GameCenter.mainPlayerMng.MainPlayerInfo.Camp == 2 ? _relicRef.nameList[0] : _relicRef.nameList[1];
            }
            // Relics with no server entry keep the previous relic's level, cost and attribute
            // labels, and curRelicInfo is cleared.
            curRelicInfo = null;
            if(GameCenter.beliefMng.beliefDic.ContainsKey(_relicRef.id))
            {
                BeliefInfo belief = GameCenter.beliefMng.beliefDic[_relicRef.id];
                if(belief != null)
                {
                    curRelicInfo = belief;
                    // Skill stats come from the skill level table at the belief's SkillLev; if no
                    // row exists, the power and cooldown labels keep their previous text.
                    SkillLvDataRef skillLvRef = ConfigMng.Instance.GetSkillLvDataRef(_relicRef.skill, belief.SkillLev);
                    if(skillLvRef != null)
                    {
                        if(powerOne != null)
                        {
                            powerOne.text = skillLvRef.powerTwo.ToString();
                        }
                        if(powerTwo != null)
                        {
                            // Shown as a percentage by multiplying by 100, so a stored value of 1
                            // reads 100%.
                            powerTwo.text = skillLvRef.powerOne * 100 + "%";
                        }
                        if(coldLabel!= null)
                        {
                            coldLabel.text = skillLvRef.cd.ToString();
                        }
                    }
                    // 技能等级
                    if(skillLev != null)
                    {
                        skillLev.text = belief.SkillLev.ToString();
                    }
                    if(levLabel != null)
                    {
                        levLabel.text = belief.ServerLv.ToString();
                    }
                    if(consumeItem != null)
                    {
                        // The consumed item is shown as a preview built from its item ID alone.
                        EquipmentInfo _equinfo = new EquipmentInfo(belief.ItemID, EquipmentBelongTo.PREVIEW);
                        if(_equinfo != null)
                        {
                            consumeItem.FillInfo(_equinfo);
                        }
                    }
                    if(consumeNum != null)
                    {
                        // Compares owned fragments against the upgrade cost: 3 owned and 5 needed
                        // gives the first colour tag and "3/5", while 5 or more owned uses the
                        // second tag.
                        string color = belief.ServerDebrisNum < belief.UpNeedNum ? "[FF3838FF]" : "[8EDC55FF]";
                        consumeNum.text = color + belief.ServerDebrisNum + "/" + belief.UpNeedNum;
                    }
                    if(attOneType != null && belief.PropList.Count > 0)
                    {
                        attOneType.text = ConfigMng.Instance.GetAttributeTypeName(belief.PropList[0].tag);
                    }
                    if(attOneNowLabel != null && belief.PropList.Count > 0)
                    {
                        // The current value is base plus one growth step for each level above 1,
                        // and the next value adds one more step. Base 100, growth 20 and level 3
                        // give 140 now and 160 next; level 1 shows the base alone.
                        attOneNowLabel.text = (belief.PropList[0].baseValue + belief.PropList[0].growsValue * (belief.ServerLv - 1)).ToString();
                    }
                    if(attOneNextLabel != null && belief.PropList.Count > 0)
                    {
                        attOneNextLabel.text = (belief.PropList[0].baseValue + belief.PropList[0].growsValue * (belief.ServerLv)).ToString();
                    }
                    // The second attribute row is filled only when the belief has at least two
                    // properties; otherwise its labels keep earlier text.
                    if(attTwoType != null && belief.PropList.Count > 1)
                    {
                        attTwoType.text = ConfigMng.Instance.GetAttributeTypeName(belief.PropList[1].tag);
                    }
                    if(attTwoNowLabel != null && belief.PropList.Count > 1)
                    {
                        attTwoNowLabel.text = (belief.PropList[1].baseValue + belief.PropList[1].growsValue * (belief.ServerLv - 1)).ToString();
                    }
                    if(attTwoNextLabel != null && belief.PropList.Count > 1)
                    {
                        attTwoNextLabel.text = (belief.PropList[1].baseValue + belief.PropList[1].growsValue * (belief.ServerLv)).ToString();
                    }
                    if(maxGo != null)
                    {
                        // maxGo and notMaxGo are always set opposite to each other, driven by
                        // LvEnoughMax.
                        maxGo.SetActive(!belief.LvEnoughMax);
                    }
                    if(notMaxGo != null)
                    {
                        notMaxGo.SetActive(belief.LvEnoughMax);
                    }
                    
                }
            }
            if(headTexTure != null)
            {
                string _path = GameCenter.mainPlayerMng.MainPlayerInfo.Camp == 2 ? _relicRef.relicPicList[0] : _relicRef.relicPicList[1];
                // The head picture is loaded by path on every selection, and a failed load keeps
                // the previous texture.
                Texture tempTex = exResources.GetResource(ResourceType.TEXTURE, _path) as Texture;
                if(tempTex != null)
                {
                    headTexTure.mainTexture = tempTex;
                    tempTex = null;
                }
            }
        }
    }

    private void BtnRefrsh()
    {
        
        if(curRelicRef != null)
        {
            // curChooseBelief is the id of the relic in use: the equip button shows for any other
            // relic, and useGo shows only for that one.
            int _id = GameCenter.beliefMng.curChooseBelief;
            if(equBtn != null)
            {
                equBtn.gameObject.SetActive(_id != curRelicRef.id);
            }
            if(useGo != null)
            {
                useGo.SetActive(_id == curRelicRef.id);
            }
        }
        // Runs even when nothing is selected, so the in-use skill panel updates on every equip
        // event.
        RereshCurChooseSkill();
    }

    private void RereshCurChooseSkill()
    {
        // A missing config for the in-use id leaves the panel's previous icon and text in place.
        RelicRef _ref = ConfigMng.Instance.GetRelicRef(GameCenter.beliefMng.curChooseBelief);
        if(_ref != null)
        {
            SkillMainConfigRef _skillConfigRef = ConfigMng.Instance.GetSkillMainConfigRef(_ref.skill);
            if(_skillConfigRef != null)
            {
                if(curChooseSkillSp != null)
                {
                    curChooseSkillSp.spriteName = _skillConfigRef.skillIcon;
                }
                if(curChooseSkillName != null)
                {
                    curChooseSkillName.text = _skillConfigRef.skillName;
                }
                if(curChooseSkillDes != null)
                {
                    curChooseSkillDes.text = _skillConfigRef.skillDes;
                }
            }
        }
    }

    private void CreateTatalAttribute()
    {
        // Totals are recomputed from zero each time, so repeated calls never double count.
        totalDic.Clear();
        FDictionary dic = ConfigMng.Instance.GetBeliefRefTable();
        foreach(RelicRef _ref in dic.Values)
        {
            BeliefInfo _info = GameCenter.beliefMng.beliefDic.ContainsKey(_ref.id) ? GameCenter.beliefMng.beliefDic[_ref.id] : null;
            if(_info != null)
            {
                // Uses the config's propList together with the server level, and a relic without a
                // server entry adds nothing. Relics sharing a tag add up: base 10 with growth 5 at
                // level 2 gives 15, base 20 at level 1 gives 20, for a total of 35.
                for(int i = 0; i < _ref.propList.Count; i++)
                {
                    if(!totalDic.ContainsKey(_ref.propList[i].tag))
                    {
                        totalDic[_ref.propList[i].tag] = _ref.propList[i].baseValue + _ref.propList[i].growsValue * (_info.ServerLv - 1);
                    }
                    else
                    {
                        totalDic[_ref.propList[i].tag] += (_ref.propList[i].baseValue + _ref.propList[i].growsValue * (_info.ServerLv - 1));
                    }
                }
            }
        }
        // Every row is hidden first, so rows beyond the current number of tags stay hidden.
        for(int k = 0; k < attItemList.Count; k++)
        {
            if(attItemList[k] != null)
            {
                attItemList[k].SetActive(false);
            }
        }
        int j = 0;
        // One row per attribute tag, in the dictionary's enumeration order.
        foreach(ActorPropertyTag pro in totalDic.Keys)
        {
            if(attItemList.Count <= j)
            {
                GameObject _obj = Instantiate(attItemPrefab) as GameObject;
                _obj.transform.parent = attItemGird.transform;
                _obj.transform.localPosition = Vector3.zero;
                _obj.transform.localScale = Vector3.one;
                attItemList.Add(_obj);
            }
            if(attItemList[j] != null)
            {
                attItemList[j].SetActive(true);
                EntourageFetterAttributeItem _item = attItemList[j].GetComponent<EntourageFetterAttributeItem>();
                if(_item != null)
                {
                    _item.SetAttributeVal(pro, totalDic[pro]);
                }
            }
            j++;
        }
        if(attItemGird != null)
        {
            attItemGird.Reposition();
        }
    }
    #endregion
}
