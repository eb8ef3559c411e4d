/*
 * Runs the wing levelling page. The player pages through wing entries by id and sees the chosen
 * wing previewed on their own model, along with the owned level's properties, exp and consumables;
 * level-up and equip requests go through GameCenter.wingMng. Opening the page requests all wing
 * data, and while bound the manager's OnWingDataUpdate drives RefreshProp and OnEquipWingUpdate
 * drives RefreshWingModel. The wing on display and the owned level are kept apart, and RefreshName
 * compares them for the lock, equip and star state.
 */
using UnityEngine;
using System.Collections.Generic;

public class WingLevelSubWnd : SubWnd
{
    public UILabel nameLabel;
    public UITexture modelTex;
    public UIButton rightBtn;
    public UIButton leftBtn;
    public UIButton equBtn;
    public GameObject lockGo;
    public UILabel lockLev;
    public GameObject haveEqup;

    public UILabel levLabel;

    public PetDevourUI[] propUI;
    public ItemUI[] consumeItem;
    public UIButton[] upBtn;
    public UILabel expLabel;
    public GameObject qiu;
    public GameObject maxLevGo;


    public UISlider starSlider;
    public UILabel starLabel;
    public UISprite starSp;
    public UISprite starBgSp;


    public UILabel curLockLabel; //未解锁

    public UIFxAutoActive upLevelFx;

    public GameObject oneKeyUpLvBtn;

    public GameObject starFx;

    /// <summary>
    /// Id of the wing entry on display; the arrow buttons keep it between 1 and the wing table's
    /// count.
    /// </summary>
    private int curchooseid = 1;
    /// <summary>
    /// Level cap: 100 unless parameter config 1029 exists. At the cap the exp label and the
    /// level-up buttons are switched off and maxLevGo shows.
    /// </summary>
    private int maxWingLev = 100;

    private WinglevelRef curWingRef;

    private int myCamp;

    /// <summary>
    /// Highest owned level this page has seen; a larger wingMng.curWingLev counts as a gain. It is
    /// not reset on open, so a gain made while the page was closed is absorbed on the first refresh
    /// without effects.
    /// </summary>
    private int oldLev = 1;

    /// <summary>
    /// True from OnOpen until the first RefreshProp ends, so the data that arrives on opening plays
    /// no effects.
    /// </summary>
    private bool firstInto = true;
    void Awake()
    {
        if (rightBtn != null)
        {
            UIEventListener.Get(rightBtn.gameObject).onClick = OnClickRightBtn;
        }
        if (leftBtn != null)
        {
            UIEventListener.Get(leftBtn.gameObject).onClick = OnClickLeftBtn;
        }
        // All level-up buttons share one handler; the index stored as the listener parameter picks
        // which config item to spend.
        for (int i = 0; i < upBtn.Length; i++)
        {
            if (upBtn[i] != null)
            {
                UIEventListener.Get(upBtn[i].gameObject).onClick = OnClickUpLevBtn;
                UIEventListener.Get(upBtn[i].gameObject).parameter = i;
            }
        }
        if (equBtn != null)
        {
            UIEventListener.Get(equBtn.gameObject).onClick = OnClickEquBtn;
        }

        if(oneKeyUpLvBtn != null)
        {
            // One-key levelling needs a double click.
            UIEventListener.Get(oneKeyUpLvBtn.gameObject).onDoubleClick = OnClickOneKeyBtn;
        }

        myCamp = GameCenter.mainPlayerMng.MainPlayerInfo.Camp;

        ParaConfigRef paraCfg = ConfigMng.Instance.GetParaRef(1029);
        if (paraCfg != null)
        {
            maxWingLev = (int)paraCfg.val;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // Set before the request so that the reply's refresh counts as the first one.
        firstInto = true;
        GameCenter.wingMng.C2S_GetWingAlldata();
        RefreshWingModel();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if(_bind)
        {
            GameCenter.wingMng.OnWingDataUpdate += RefreshProp;
            GameCenter.wingMng.OnEquipWingUpdate += RefreshWingModel;
        }
        else
        {
            GameCenter.wingMng.OnWingDataUpdate -= RefreshProp;
            GameCenter.wingMng.OnEquipWingUpdate -= RefreshWingModel;

        }
    }
    private void OnClickEquBtn(GameObject _go)
    {
        // Sends the wing on display, not the equipped one; RefreshName shows this button only once
        // that wing is unlocked.
        GameCenter.wingMng.C2S_ChangeWing(curchooseid);
    }

    private void OnClickOneKeyBtn(GameObject _go)
    {
        // Nothing happens if the owned level has no config. If any one of its items is held, the
        // one-key request is sent; otherwise message 1011 shows text config 48's replacement, or a
        // literal fallback.
        WingconfigRef wingCfgRef = ConfigMng.Instance.GetWingLevelRef(GameCenter.wingMng.curWingLev);

        if (wingCfgRef != null)
        {
            bool haveItem = false;
            for(int i = 0; i < wingCfgRef.item.Count; ++i)
            {
                if (GameCenter.inventoryMng.GetNumberByType(wingCfgRef.item[i]) >= 1)
                {
                    haveItem = true;
                    break;
                }
            }

            if(haveItem)
            {
                GameCenter.wingMng.C2S_UpWingLev(0);//0表示一键升级
            }
            else
            {
                TextReplaceConfigRef txtRef = ConfigMng.Instance.GetTextReplaceConfigRef(48);
                GameCenter.messageMng.AddClientMsg(1011, txtRef != null ? txtRef.textReplace : "材料");
            }
        }
    }

    private void OnClickUpLevBtn(GameObject _go)
    {
        // Button i spends item[i] of the owned level's config, so button 1 sends item[1]'s id. A
        // config with fewer items ignores the click, and an item that is not held gives message
        // 1011 with its name.
        int index = (int)UIEventListener.Get(_go).parameter;
        WingconfigRef wingCfgRef = ConfigMng.Instance.GetWingLevelRef(GameCenter.wingMng.curWingLev);
        if(wingCfgRef != null && wingCfgRef.item.Count > index)
        {
            if(GameCenter.inventoryMng.GetNumberByType(wingCfgRef.item[index])>=1)
            {
                GameCenter.wingMng.C2S_UpWingLev(wingCfgRef.item[index]);
            }
            else
            {
                EquipmentRef itemCfgRef = ConfigMng.Instance.GetEquipmentRef(wingCfgRef.item[index]);
                GameCenter.messageMng.AddClientMsg(1011, itemCfgRef != null ? itemCfgRef.name : string.Empty);
            }
          
        }
    }
    private void OnClickRightBtn(GameObject _go)
    {
        // Paging assumes ids run from 1 to the table count: with five entries the right arrow
        // stops at 5 and the left arrow at 1.
        if (curchooseid < ConfigMng.Instance.GetWingRefTable().Count)
        {
            ++curchooseid;
            WinglevelRef _data = ConfigMng.Instance.GetWingRef(curchooseid);
            if (_data != null)
            {
                RefreshWingModel(_data);
            }
        }


    }

    private void OnClickLeftBtn(GameObject _go)
    {
        if(curchooseid > 1)
        {
            --curchooseid;
            WinglevelRef _data = ConfigMng.Instance.GetWingRef(curchooseid);
            if (_data != null)
            {
                RefreshWingModel(_data);
            }
        }
    }

    private void RefreshWingModel()
    {
        // Shows the equipped wing, or entry 1 when none is equipped. Opening the page or an equip
        // change therefore brings the display back from any paged entry.
        if(GameCenter.wingMng.curWingLevelRef != null)
        {
            RefreshWingModel(GameCenter.wingMng.curWingLevelRef);
        }
        else
        {
            RefreshWingModel(ConfigMng.Instance.GetWingRef(1));
        }
            
    }

    private void RefreshWingModel(WinglevelRef _wingLevelRef)
    {
        if (_wingLevelRef != null)
        {
            curchooseid = _wingLevelRef.id;
            curWingRef = _wingLevelRef;
            if (modelTex != null)
            {
                // The preview copies the player's shown equipment and replaces only the wing slot,
                // so the player's own dictionary is untouched. Camp FSK uses modelTwo; other camps
                // use modelThree.
                EquipmentInfo fskInfo = new EquipmentInfo(myCamp == (int)Camp.FSK ? _wingLevelRef.modelTwo : _wingLevelRef.modelThree, EquipmentBelongTo.PREVIEW);

                Dictionary<EquipSlot, EquipmentInfo> infos = new Dictionary<EquipSlot, EquipmentInfo>(GameCenter.mainPlayerMng.MainPlayerInfo.CurShowDictionary);
                infos[fskInfo.Slot] = fskInfo;
                GameCenter.previewManager.TryPreviewSinglePlayer(GameCenter.mainPlayerMng.MainPlayerInfo, modelTex, infos, ActorAnimFSM.EventType.Idle);

            }

            RefreshName();
        }
 
      
    }

    private void RefreshProp()
    {
        RefreshProp(ConfigMng.Instance.GetWingLevelRef(GameCenter.wingMng.curWingLev));
    }

    private void RefreshProp(WingconfigRef _wingCongfigRef)
    {
        if(_wingCongfigRef != null)
        {
            // Supplies the preview column; past the last configured level it is null and the
            // preview text is empty.
            WingconfigRef nextCfgRef = ConfigMng.Instance.GetWingLevelRef(_wingCongfigRef.level + 1);

            if (levLabel != null)
            {
                levLabel.text = _wingCongfigRef.level.ToString();
            }

            for(int i = 0; i < propUI.Length; i++)
            {
                if(_wingCongfigRef.propertyList.Count > i)
                {
                    propUI[i].gameObject.SetActive(true);
                    propUI[i].SetData((int)_wingCongfigRef.propertyList[i].propOne, _wingCongfigRef.propertyList[i].propTwo, nextCfgRef != null ? nextCfgRef.propertyList[i].propTwo.ToString() : string.Empty); 
                }
                else
                {
                    propUI[i].gameObject.SetActive(false);
                }
            }

            int curMaxExp = _wingCongfigRef.exp;
            float curExp = GameCenter.wingMng.curExp;

            if(expLabel != null)
            {
                expLabel.text = (curExp + "/" + curMaxExp);
                expLabel.gameObject.SetActive(GameCenter.wingMng.curWingLev < maxWingLev);
            }

            if(qiu != null)
            {
                // The ball rises with the exp fraction. For example, 30 of 60 gives y = -78 + 78 ×
                // 0.5 = -39; empty exp gives -78 and full exp gives 0.
                qiu.transform.localPosition = new Vector3(0, -78 + 78 * (curExp / curMaxExp), 0);
            }

            if(maxLevGo!= null)
            {
                maxLevGo.SetActive(GameCenter.wingMng.curWingLev >= maxWingLev);
            }


            for (int i = 0; i < consumeItem.Length; i++)
            {
                if (_wingCongfigRef.item.Count > i)
                {
                    consumeItem[i].gameObject.SetActive(true);
                    int itemNum = GameCenter.inventoryMng.GetNumberByType(_wingCongfigRef.item[i]);
                    // The held count goes with the item id into a preview EquipmentInfo for the
                    // slot.
                    EquipmentInfo itemInfo = new EquipmentInfo(_wingCongfigRef.item[i], itemNum, EquipmentBelongTo.PREVIEW);
                    if (itemInfo != null)
                    {
                        consumeItem[i].FillInfo(itemInfo);
                    }
                }
                else
                {
                    consumeItem[i].gameObject.SetActive(false);
                }

                if(upBtn.Length >i && upBtn[i]!= null)
                {
                    upBtn[i].isEnabled = GameCenter.wingMng.curWingLev < maxWingLev;
                }
            }

            RefreshName();
        } 
        // StarEffect must run before oldLev is raised below, because it also compares oldLev with
        // the new level.
        StarEffect();

        // A gain plays upLevelFx except on the first refresh after opening; oldLev is raised
        // either way.
        if(oldLev < GameCenter.wingMng.curWingLev)
        {
            if (!firstInto && upLevelFx != null)
            {
                upLevelFx.ReShowFx(null);
            }

            oldLev = GameCenter.wingMng.curWingLev;
        }
        firstInto = false;
    }

    /// <summary>
    /// Returns early until some wing has been shown; after that it compares the displayed wing with
    /// the owned level.
    /// </summary>
    private void RefreshName()
    {
        if (curWingRef == null)
        {
            return;
        }
        int mylev = GameCenter.wingMng.curWingLev;
        if (nameLabel != null && curWingRef.name.Count > 1)
        {
            nameLabel.text = myCamp == (int)Camp.FSK ? curWingRef.name[0] : curWingRef.name[1];
        }

        if(lockGo != null)
        {
            lockGo.SetActive(curWingRef.unLockLv > mylev);
        }

        if(equBtn!= null)
        {
            // With a wing equipped, the button is offered for any other wing; with none equipped,
            // it is offered only while a skin is worn.
            bool _enabled = GameCenter.wingMng.curWingLevelRef != null ? curWingRef.id != GameCenter.wingMng.curWingLevelRef.id : GameCenter.wingMng.curWingIllusionId > 0;
            equBtn.gameObject.SetActive(curWingRef.unLockLv <= mylev && _enabled);
        }

        if(haveEqup!= null)
        {
            haveEqup.SetActive(GameCenter.wingMng.curWingLevelRef != null ? curWingRef.id == GameCenter.wingMng.curWingLevelRef.id : false);
        }

        if(lockLev != null)
        {
            lockLev.text = (curWingRef.unLockLv - mylev).ToString();
        }

        if(starSlider != null)
        {
            // Ten levels fill one bar: level 23 gives 0.3, while levels 20 and 30 give a full bar
            // instead of an empty one.
            starSlider.value = (mylev % 10) == 0 ?  1: (mylev % 10) / 10f;
        }

        if(curLockLabel != null)
        {
            curLockLabel.text = nameLabel.text;
        }


        // Star sprites come from the owned level's config: starPic[0] is the background and
        // starPic[1] is the star, each left blank when missing.
        WingconfigRef cfgRef = ConfigMng.Instance.GetWingLevelRef(mylev);
        if (cfgRef != null)
        {
            if (starLabel != null)
            {
                starLabel.text = cfgRef.starName;
            }

            if (starSp != null)
            {
                starSp.spriteName = cfgRef.starPic.Count > 1 ? cfgRef.starPic[1] : string.Empty;
            }

            if(starBgSp!=null)
            {
                starBgSp.spriteName = cfgRef.starPic.Count > 0 ? cfgRef.starPic[0] : string.Empty;
            }

        }
    }


    private void StarEffect()
    {
        // Only one star plays per refresh, even after several levels are gained, and level 1 never
        // plays. The slot is the last digit of the level with 0 mapped to 10: level 23 plays slot
        // 3 and level 30 plays slot 10.
        if(!firstInto && GameCenter.wingMng.curWingLev != 1 && oldLev < GameCenter.wingMng.curWingLev)
        {
            int nextStar = GameCenter.wingMng.curWingLev % 10 ;
            if (nextStar == 0)
            {
                nextStar = 10;
            }

            PlayEffect(nextStar);
        }
    }

    private void PlayEffect(int _nextStar)
    {
        // The template moves to the slot before it is cloned; slot 3 gives x = -92 + 39 × 3 = 25.
        // Each clone keeps the template's parent and scale and is not stored.
        starFx.transform.localPosition = new Vector3(-92 + 39 * _nextStar, starFx.transform.localPosition.y, starFx.transform.localPosition.z);

        GameObject go = GameObject.Instantiate(starFx) as GameObject;
        go.transform.parent = starFx.transform.parent;
        go.transform.localPosition = starFx.transform.localPosition;
        go.transform.localScale = starFx.transform.localScale;
        go.SetActive(true);
    }
}
