/*
 * Wing illusion panel: a list of WingIllusionItem entries plus a preview area for the chosen
 * illusion. Opening requests all wing data, and the data update event then runs
 * CreateWingItemAndRefresh. That method instantiates or reuses one entry per config row, gives
 * each entry RefereshModel as its click callback, and on the first update after opening sends
 * OnClick to the worn entry or to id 1. RefereshModel stores curChooseIllusion, which the equip
 * button sends, and it expands the clicked entry while collapsing the others through their
 * TweenScales.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class WingIllusionSubWnd : SubWnd
{
    public UILabel nameLabel;
    public ItemUI activeItem;
    public UITexture modelTex;
    public GameObject haveActive;
    public GameObject notActive;
    public UIButton equSkinBtn;
    public UITable itemTable;
    public GameObject itemPrefab;

    /// <summary>
    /// Set in OnOpen and cleared after the first list build, so the automatic selection happens
    /// once per opening.
    /// </summary>
    private bool isfirst;
    /// <summary>
    /// Keyed by config id. Entries survive closing and are reused on the next build.
    /// </summary>
    private Dictionary<int, WingIllusionItem> wingIllusionDic = new Dictionary<int, WingIllusionItem>();
    private WingIllusionRef curChooseIllusion;
    /// <summary>
    /// Rebuilt on every list build in config table order. OnClickRefrshScale and OnClose walk it to
    /// collapse entries.
    /// </summary>
    List<TweenScale> tweenScale = new List<TweenScale>();
    private void Awake()
    {
        if (equSkinBtn != null)
        {
            UIEventListener.Get(equSkinBtn.gameObject).onClick = OnClickEquBtn;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        isfirst = true;
        GameCenter.wingMng.C2S_GetWingAlldata();
    }
    protected override void OnClose()
    {
        base.OnClose();
        curChooseIllusion = null;
        isfirst = false;
        // A y scale of exactly 1 counts as expanded. Toggling those entries means the panel
        // reopens with all entries collapsed.
        for (int i = 0; i < tweenScale.Count; i++)
        {
            if (tweenScale[i] != null)
            {
                if (tweenScale[i].transform.localScale.y == 1)
                {
                    tweenScale[i].Toggle();
                }
            }
        }
          
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.wingMng.OnWingDataUpdate += CreateWingItemAndRefresh;
            // An equip update calls the parameterless overload, which shows the worn illusion
            // without touching any TweenScale.
            GameCenter.wingMng.OnEquipWingUpdate += RefereshModel;
        }else
        {
            GameCenter.wingMng.OnWingDataUpdate -= CreateWingItemAndRefresh;
            GameCenter.wingMng.OnEquipWingUpdate -= RefereshModel;
        }
    }
    void OnClickEquBtn(GameObject _go)
    {
        // Falls back to illusion id 1 when nothing has been chosen.
        GameCenter.wingMng.C2S_ChangeWingSkin(curChooseIllusion != null? curChooseIllusion.id : 1);
    }
    /// <summary>
    /// 创建翅膀幻化UI并刷新
    /// </summary>
    void CreateWingItemAndRefresh()
    {
        tweenScale.Clear();
        FDictionary wingIllusionDict = ConfigMng.Instance.GetWingIllusionRefTable();
        foreach (WingIllusionRef wingIllusionRef in wingIllusionDict.Values)
        {
            if (!wingIllusionDic.ContainsKey(wingIllusionRef.id))
            {
                GameObject itemObj = UnityEngine.Object.Instantiate(itemPrefab) as GameObject;
                WingIllusionItem itemData = itemObj.GetComponent<WingIllusionItem>();
                // The local position and scale are reset after parenting so the new entry starts
                // at the table origin at scale 1, before itemTable.Reposition lays out the rows.
                itemObj.transform.parent = itemTable.transform;
                itemObj.transform.localPosition = Vector3.zero;
                itemObj.transform.localScale = Vector3.one;
                wingIllusionDic[wingIllusionRef.id] = itemData;
            }
            wingIllusionDic[wingIllusionRef.id].gameObject.SetActive(true);
            wingIllusionDic[wingIllusionRef.id].SetWingIllusion(wingIllusionRef, RefereshModel);
            TweenScale temp = wingIllusionDic[wingIllusionRef.id].tweenScale;
            tweenScale.Add(temp);
        }
        if (itemTable != null)
        {
            itemTable.Reposition();
        }

        if (isfirst)
        {
            isfirst = false;
            if (GameCenter.wingMng.curWingIllusionId > 0)
            {
                // The worn id, or id 1, must exist in the config table, or the dictionary lookup
                // throws.
                wingIllusionDic[GameCenter.wingMng.curWingIllusionId].SendMessage("OnClick", SendMessageOptions.RequireReceiver);
            }
            else
            {
                wingIllusionDic[1].SendMessage("OnClick", SendMessageOptions.RequireReceiver);
            }
        }
    }
    /// <summary>
    /// 刷新模型
    /// </summary>
    void RefereshModel()
    {
        // Passing a null TweenScale makes OnClickRefrshScale return at once, so equip updates do
        // not expand or collapse entries.
        WingIllusionRef _data= ConfigMng.Instance.GetWingIllusionRef(GameCenter.wingMng.curWingIllusionId);
        RefereshModel(_data, null);
    }
    /// <summary>
    ///  刷新模型
    /// </summary>
    /// <param name="_data"></param>
    /// <param name="_TweenScale"></param>
    void RefereshModel(WingIllusionRef _data,TweenScale _TweenScale)
    {
        if (_data != null)
        {
            curChooseIllusion = _data;
            #region 右边展示区域
            if (nameLabel != null)
            {
                nameLabel.text = _data.name;
            }
            if (activeItem != null)
            {
                EquipmentInfo item = new EquipmentInfo(_data.item, EquipmentBelongTo.PREVIEW);
                if (item != null)
                {
                    activeItem.FillInfo(item);
                }
            }
            if (modelTex != null)
            {
                EquipmentInfo wingInfo = new EquipmentInfo(_data.model, EquipmentBelongTo.PREVIEW);

                // Copies the player's shown equipment so the preview can swap in this wing without
                // changing the player's own dictionary.
                Dictionary<EquipSlot, EquipmentInfo> showDict = new Dictionary<EquipSlot, EquipmentInfo>(GameCenter.mainPlayerMng.MainPlayerInfo.CurShowDictionary);
                showDict[wingInfo.Slot] = wingInfo;

                GameCenter.previewManager.TryPreviewSinglePlayer(GameCenter.mainPlayerMng.MainPlayerInfo, modelTex, showDict, ActorAnimFSM.EventType.Idle);
            }
            bool isActive = GameCenter.wingMng.haveActiveIllusionDic.ContainsKey(_data.id);
            if (haveActive != null)
            {
                // Owned but not worn shows haveActive, unowned shows notActive, and the worn
                // illusion shows neither.
                haveActive.SetActive(isActive && GameCenter.wingMng.curWingIllusionId != _data.id);
            }
            if (notActive != null)
            {
                notActive.SetActive(!isActive);
            }
            #endregion

        }
        // Runs even when _data is null, so a click still toggles scales if the config is missing.
        OnClickRefrshScale(_TweenScale);
    
    }
    /// <summary>
    /// Accordion behaviour: the clicked entry toggles open or closed, and any other entry at y
    /// scale 1 is toggled closed. Entries are matched by their GameObject.
    /// </summary>
    public void OnClickRefrshScale(TweenScale _TweenScale)
    {
        if (_TweenScale == null)
        {
            return;
        }

        for (int i = 0; i < tweenScale.Count; i++)
        {
            if (tweenScale[i] != null)
            {
                if (!_TweenScale.gameObject.Equals(tweenScale[i].gameObject))
                {

                    if (tweenScale[i].transform.localScale.y == 1)
                    {
                        tweenScale[i].Toggle();
                    }
                }
                else
                {
                    _TweenScale.Toggle();
                }
            }
        }
    }
}
