/*
 * Shows the star-upgrade panel for the equipment selected in the inventory manager and sends the
 * upgrade request. HandEvent subscribes to selection and part-update events, so RefreshStar runs
 * on every change. It draws the star bar and plays an effect when the same item's star rose. It
 * fills the material and gold cost and calls RefreshProperty for the current and next attribute
 * values. The info and oldStar fields keep the last shown item between refreshes, and the upgrade
 * click reads info.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class StarUp : SubWnd
{
    public  ItemUI curItemUI;
    public  UILabel nameLabel;
    public  UIButton StarUpBut;
    public  UIProgressBar EquipmentStarPro;
    public  PropUpUIContainer ProContainer;
    public GameObject StarNeedDes;
    public GameObject fullGo;
   

    public  ItemUI consumeItem;
    public  UILabel EquipmentStar;
    public  UILabel EquipmentStarNum;
    public  UILabel needsGold;
    public  GameObject CanStar;
    public  GameObject StarEffect;
    /// <summary>
    /// Clone of StarEffect now playing, destroyed and replaced on each star rise so only one copy
    /// exists.
    /// </summary>
    private GameObject effect;
    private EquipmentInfo info;
    /// <summary>
    /// Star of info as last shown, compared on the next refresh to detect a rise.
    /// </summary>
    private int oldStar;
    void Start()
    {
        if (StarUpBut != null)
        {
            UIEventListener.Get(StarUpBut.gameObject).onClick = OnClickStarUp;
        }
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            // Tells the inventory manager this sub window is open; unbinding resets it to NONE.
            GameCenter.inventoryMng.CurOpenStrengType = SubGUIType.STARUP;
            GameCenter.inventoryMng.OnPartUpdate += RefreshUpdate;
            GameCenter.inventoryMng.OnSelectEquip += RefreshStar;

            RefreshStar(GameCenter.inventoryMng.CurSelectEquip);
        }
        else
        {
            GameCenter.inventoryMng.OnPartUpdate -= RefreshUpdate;
            GameCenter.inventoryMng.OnSelectEquip -= RefreshStar;

            GameCenter.inventoryMng.CurOpenStrengType = SubGUIType.NONE;
        }
    }

    public void RefreshUpdate()
    {
        if (info == null)
        {
            Debug.LogError("info=null");
            return;
        }
        // Re-fetches the shown item by instance ID so the refresh uses its updated data, such as a
        // new star.
        RefreshStar(GameCenter.inventoryMng.GetEquipInfoByID(info.InstanceID));
    }

    public void RefreshStar(EquipmentInfo curInfo)
    {
        if (curInfo == null)
        {
            Debug.LogError("curinfo=null");
            return;
        }
        int btnStar = curInfo.Star;
        Color color = EquipmentInfo.GetStarColor(btnStar);
        if (EquipmentStarPro != null)
        {
            // Each run of ten stars fills the bar once: star 13 gives 0.3, star 20 gives a full 1
            // rather than 0, and star 0 stays empty.
            float pro = ((btnStar % 10) == 0 && btnStar != 0) ? 1 : (float)(btnStar%10) / 10;
            if (EquipmentStarPro != null)
            {
                EquipmentStarPro.value = pro;
                EquipmentStarPro.foregroundWidget.color = color;
                // From star 10 up the background shows the previous tier's color, e.g. star 13
                // over star 3's color.
                if (btnStar >= 10)
                {
                    EquipmentStarPro.backgroundWidget.gameObject.SetActive(true);
                    EquipmentStarPro.backgroundWidget.color = EquipmentInfo.GetStarColor(btnStar - 10);
                }
                else
                {
                    EquipmentStarPro.backgroundWidget.gameObject.SetActive(false);
                }
            }
        }
        // The effect plays only when the item is the same instance as last time and its star went
        // up, so switching to another item never triggers it.
        if (info != null && info.InstanceID ==curInfo.InstanceID && StarEffect != null && oldStar < curInfo.Star)
        {
            if (effect != null)
            {
                UnityEngine.GameObject.Destroy(effect);
            }
            effect = GameObject.Instantiate(StarEffect) as GameObject;
            if (effect != null)
            {
                effect.transform.parent = StarEffect.transform.parent;
                effect.transform.position = StarEffect.transform.position;
                effect.transform.localScale = StarEffect.transform.localScale;
                effect.SetActive(true);
                StarColor starColor = effect.GetComponent<StarColor>();
                if (starColor != null)
                {
                    starColor.FillColor(color);
                }
                else
                {
                    Debug.LogError("effect不包含starColor的组件");
                }
            }
        }

        // info and oldStar are updated only after the comparison above, which needs the previous
        // values.
        info = curInfo;

        oldStar = info.Star;

        RefershCurEquip(curInfo);

        if (CanStar != null)
        {
            CanStar.SetActive(true);
        }
        // Below the cap read from para 128 the cost section is shown; at or above it the full-star
        // marker replaces it.
        if (curInfo.Star < ConfigMng.Instance.GetParaRef(128).val)
        {
            if (StarNeedDes != null)
            {
                StarNeedDes.SetActive(true);
            }
            if (fullGo != null)
            {
                fullGo.SetActive(false);
            }

            if (consumeItem != null)
            {
                EquipmentInfo e = new EquipmentInfo(curInfo.StarUpNeedItem, EquipmentBelongTo.PREVIEW);
                if (e != null)
                {
                    consumeItem.FillInfo(e);
                }
            }
            if (EquipmentStar != null)
            {
                int itemType = curInfo.StarUpNeedItem;
                int needs = curInfo.StarUpNeedNumb;
                // Both strings depend on one check of held count against needs; with 3 held and 5
                // needed the second branch of each is taken, giving typeColor, 3, "[-]/", 5.
                string typeColor = GameCenter.inventoryMng.GetNumberByType(itemType) >= needs ? "[00FF00]" : "[FF0000]";
                string des = GameCenter.inventoryMng.GetNumberByType(itemType) >= needs ? "/" : "[-]/";
                EquipmentRef eRef = ConfigMng.Instance.GetEquipmentRef(curInfo.StarUpNeedItem);
                if (eRef != null)
                {
                    StringBuilder sb = new StringBuilder(eRef.name);
                    if (EquipmentStar != null)
                    {
                        EquipmentStar.text = sb.ToString();
                    }
                }
                else
                {
                    if (EquipmentStar != null)
                    {
                        EquipmentStar.text = string.Empty;
                    }
                }

                if (EquipmentStarNum != null)
                {
                    EquipmentStarNum.text = typeColor + GameCenter.inventoryMng.GetNumberByType(itemType) + des + needs;
                }

            }
            if (needsGold != null)
            {
                needsGold.text = curInfo.StarUpCost.ToString();
            }
        }
        else
        {
            if (StarNeedDes != null)
            {
                StarNeedDes.SetActive(false);
            }
            if (fullGo != null)
            {
                fullGo.SetActive(true);
            }
        }
        RefreshProperty(curInfo);
    }

    private void RefershCurEquip(EquipmentInfo _curInfo)
    {
        if (_curInfo != null)
        {
            if (curItemUI != null)
            {
                curItemUI.FillInfo(_curInfo);
            }

            if (nameLabel != null)
            {
                nameLabel.text = _curInfo.ItemName;
            }
        }
    }

    /// <summary>
    /// Builds attribute rows, each with a current and a next value, and passes them to ProContainer
    /// with the item slot. The main attribute comes first, then up to four rows from EquOne to
    /// EquFour; at or above the star cap the next value is -1.
    /// </summary>
    public void RefreshProperty(EquipmentInfo curInfo)
    {
        List<ProperSinger> ps = new List<ProperSinger>();
        float tmpCurRate = 0;
        float tmpNextRate = 0;
        float tmpAddAttr = 0;
        if (curInfo == null)
        {
            Debug.LogError("curInfo=null");
            return;
        }

        // If para 128 is missing, maxStarLevel stays 0, so every item counts as capped and no next
        // values are shown.
        ParaConfigRef ref1 = ConfigMng.Instance.GetParaRef(128);
        float maxStarLevel = 0;
        if (ref1 != null)
        {
            maxStarLevel = ref1.val;
        }

        if (curInfo.Star < maxStarLevel)
        {
             // Rates come from the star level table; a missing entry gives rate 0, which leaves
             // the base value unscaled.
             tmpCurRate = ConfigMng.Instance.GetStarLevelRef(curInfo.Star) != null ? ConfigMng.Instance.GetStarLevelRef(curInfo.Star).propRate : 0;
            tmpNextRate = ConfigMng.Instance.GetStarLevelRef(curInfo.Star + 1) != null ? ConfigMng.Instance.GetStarLevelRef(curInfo.Star + 1).propRate : 0;
        }
        else
        {
            tmpCurRate = ConfigMng.Instance.GetStarLevelRef(curInfo.Star) != null ? ConfigMng.Instance.GetStarLevelRef(curInfo.Star).propRate : 0;
            tmpNextRate = 0;
        }
        // Uses the first attribute pair, so AttributePairList needs at least one entry; its
        // weight, 1 when not configured, scales the per-level bonus from the improve table.
        AttributeTypeRef ref2 = ConfigMng.Instance.GetAttributeTypeRef(curInfo.AttributePairList[0].tag);
        int weight = ref2 != null ? ref2.weight : 1;
        tmpAddAttr = ConfigMng.Instance.GetImproveRef(curInfo.LV) != null ? ConfigMng.Instance.GetImproveRef(curInfo.LV).addAttr * weight : 0;
        if (curInfo.Star < maxStarLevel)
        {
            // Example: base 100, current rate 0.2, next rate 0.3 and bonus 5 give ceil(100 × 1.2 +
            // 5) = 125 now and ceil(100 × 1.3 + 5) = 135 next.
            ProperSinger mainPro = new ProperSinger(curInfo.AttributePairList[0].tag, Mathf.CeilToInt(curInfo.AttributePairList[0].value * (1 + tmpCurRate) + tmpAddAttr), Mathf.CeilToInt(curInfo.AttributePairList[0].value * (1 + tmpNextRate) + tmpAddAttr));
            ps.Add(mainPro);
        }
        else
        {
            ProperSinger mainPro = new ProperSinger(curInfo.AttributePairList[0].tag, Mathf.CeilToInt(curInfo.AttributePairList[0].value * (1 + tmpCurRate) + tmpAddAttr), -1);
            ps.Add(mainPro);
        }
        
        EqupmentAttriFigure(curInfo, curInfo.EquOne, ps, tmpCurRate, tmpNextRate);
        EqupmentAttriFigure(curInfo, curInfo.EquTwo, ps, tmpCurRate, tmpNextRate);
        EqupmentAttriFigure(curInfo, curInfo.EquThree, ps, tmpCurRate, tmpNextRate);
        EqupmentAttriFigure(curInfo, curInfo.EquFour, ps, tmpCurRate, tmpNextRate);
        if (ProContainer != null)
        {
            ProContainer.AddProperty(ps, (int)curInfo.Slot);
        }
    }

    /// <summary>
    /// Adds one row with _star as the RandPropRef key; zero or a missing entry adds nothing. The
    /// star rate scales the value but the level bonus does not, e.g. propVal 10 with rate 0.25
    /// gives ceil(12.5) = 13.
    /// </summary>
    protected void EqupmentAttriFigure(EquipmentInfo _curInfo, int _star, List<ProperSinger> _proList, float _curRate, float _nextRate)
    {
        if (_curInfo == null)
        {
            Debug.LogError("_curInfo = null");
            return;
        }
        RandPropRef randProRef = null;
        if (_star > 0)
        {
            randProRef = ConfigMng.Instance.GetRandPropRef(_star);
        }
        if (randProRef == null)
        {
            return;
        }

        ParaConfigRef ref1 = ConfigMng.Instance.GetParaRef(128);
        float maxStarLevel = 0;
        if (ref1 != null)
        {
            maxStarLevel = ref1.val;
        }

        if (_star != 0)
        {
            int propType = randProRef.propType;
            int propVal = randProRef.propVal;
            if (_curInfo.Star < maxStarLevel)
            {
                ProperSinger p = new ProperSinger((ActorPropertyTag)propType, Mathf.CeilToInt(propVal * _curRate + propVal), Mathf.CeilToInt(propVal * _nextRate + propVal));
                _proList.Add(p);
            }
            else
            {
                ProperSinger p = new ProperSinger((ActorPropertyTag)propType, Mathf.CeilToInt(propVal * _curRate + propVal), -1);
                _proList.Add(p);
            }
        }
    }

    private void OnClickStarUp(GameObject obj)
    {
        JugeCostIsEnough();
    }

//处理该装备是否能够进行升星操作
    protected bool JugeCostIsEnough()
    {
        // Gold is checked first; with enough gold a material shortfall opens quick buy for needs −
        // haveNumb (5 needed, 3 held buys 2), and the purchase callback sends the upgrade. The
        // flag turns false only on that path.
        bool flag =true;
        int itemType = info.StarUpNeedItem;
        int needs = info.StarUpNeedNumb;
        int haveNumb = GameCenter.inventoryMng.GetNumberByType(itemType);
        int haveGold = GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount;
        if (haveGold >= info.StarUpCost)
        {
            if (needs > haveNumb)
            {
                // The callback reads info.Slot when it runs, so it targets whatever item info
                // holds at purchase time.
                GameCenter.messageMng.OpenQuickBuyUI(new EquipmentInfo(itemType, (needs - haveNumb), EquipmentBelongTo.PREVIEW), delegate() { GameCenter.inventoryMng.C2S_UpStar((int)info.Slot); });
                flag = false;
            }
            else
            {
                GameCenter.inventoryMng.C2S_UpStar((int)info.Slot);
            }
        }
        else
        {
            // Without enough gold, client message 1011 is shown with replacement text 111 as its
            // argument, or empty text if that entry is missing, and nothing is sent.
            TextReplaceConfigRef tRef = ConfigMng.Instance.GetTextReplaceConfigRef(111);
            GameCenter.messageMng.AddClientMsg(1011, new string[] { tRef != null ? tRef.textReplace : string.Empty });
        }
        return flag;
    }
}
