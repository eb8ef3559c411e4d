/*
 * Draws one mastery bar in either a locked or an unlocked state and wires its upgrade button.
 * CreateNew loads the bar prefab under a parent and then calls SetData. SetData looks up the
 * player's MasteryInfo for the config id, and a null result selects the locked branch, which is
 * driven only by the config row. In the unlocked branch the breakthrough item count is read once
 * into upItemNum. The button handler set there reads that field and curinfo again at click time,
 * so it sees the values from the latest SetData.
 */
using UnityEngine;

public class MasterySingle : MonoBehaviour {
    public UILabel      masteryName;
    public UILabel      masteryLv;
    public UILabel      playerLv;
    public UILabel      itemNum;
    public UIButton     upBtn;
    public UILabel      unlockPlyLv;
    public GameObject   masteryShadow;
    public GameObject   disGet;
    public GameObject   fullGo;          // 突破满级之后的节点
    public UISpriteEx   frame;
    public UISpriteEx   masteryIcon;
    public GameObject   effect;

    public ItemUI       consumeItem;

    /// <summary>
    /// Holds one row per attribute; SetData fills entry i for each index of the info's or the
    /// config's property list.
    /// </summary>
    public MasteryDateSingle[] masteryDateSingle = new MasteryDateSingle[3];

    public GameObject   redTip;

    /// <summary>
    /// Starts at -1 as the locked marker and is only overwritten when a MasteryInfo exists.
    /// </summary>
    protected int     curLv = -1;
    /// <summary>
    /// Count of the breakthrough item the player owns. SetData computes it, and the click handler
    /// and the quick-buy amount both reuse it.
    /// </summary>
    protected int     upItemNum;
    private MasteryInfo curinfo = null;


	/**
	 * 设置数据 
	 * */
    public void SetData(MasteryConfigRef _refData)
    {
        // A null result means the player has not unlocked this mastery, which routes to the locked
        // branch below.
        curinfo = GameCenter.masteryMng.GetMasteryInfoById(_refData.id);
        masteryName.text = "[b]" + _refData.name.ToString();
        masteryIcon.spriteName = _refData.icon;

        //判断是否已解锁
        if (this.curinfo != null)
        {
            this.curLv = this.curinfo.MasteryLv;
        }

        if (this.curLv != -1 && this.curinfo != null)
        {
            //已解锁
            masteryShadow.SetActive(false);
            disGet.SetActive(true);

            if (fullGo != null)
            {
                fullGo.SetActive(false);
            }

            frame.CurMaterialType = UISpriteEx.MaterialType.normal;
            masteryLv.text = "[b]" + curinfo.MasteryLv.ToString();

            // A ResType of 0 is treated as no further breakthrough: the else branch hides the cost
            // area and the red tip, and shows fullGo.
            if (curinfo.ResType != 0)
            {
                EquipmentInfo info = new EquipmentInfo(curinfo.ResType, 1, EquipmentBelongTo.PREVIEW);
                if (consumeItem != null)
                {
                    consumeItem.FillInfo(info);
                }

                // 更新需要突破物品数量
                EquipmentRef equipmentData = ConfigMng.Instance.GetEquipmentRef(curinfo.ResType);
                if (equipmentData != null)
                {
                    // A nonzero serverResId takes the count from the player's resource value for
                    // that tag; otherwise the inventory is counted by item type.
                    if (equipmentData.serverResId != 0)
                    {
                        this.upItemNum = GameCenter.mainPlayerMng.MainPlayerInfo.GetIDToResource((ActorBaseTag)equipmentData.serverResId);
                    }
                    else
                    {
                        this.upItemNum = GameCenter.inventoryMng.GetNumberByType(curinfo.ResType);
                    }
                }
                else
                {
                    Debug.LogError("物品表中找不到id为：" + curinfo.ResType + " 的配置");
                }

                if (curinfo.MasteryLv < curinfo.MaxLv)
                {
                    // The red tip needs both conditions. For example, with required level 30 and 5
                    // items, a player at level 32 holding 3 items gets no tip. The level label
                    // below then gets the met color, and the item label reads 3[-]/5 in the unmet
                    // color.
                    if (GameCenter.mainPlayerMng.MainPlayerInfo.Level >= curinfo.PlayerLv && upItemNum >= curinfo.ResNum)
                    {
                        redTip.SetActive(true);
                    }
                    else
                    {
                        redTip.SetActive(false);
                    }

                    this.upBtn.gameObject.SetActive(true);

                    // 突破所需等级
                    if (GameCenter.mainPlayerMng.MainPlayerInfo.Level >= curinfo.PlayerLv)
                    {
                        playerLv.text = "[b][B3EE3A]" + curinfo.PlayerLv.ToString();
                    }
                    else
                    {
                        playerLv.text = "[b][EE0000]" + curinfo.PlayerLv.ToString();
                    }

                    if (upItemNum >= curinfo.ResNum)
                    {
                        itemNum.text = "[b][B3EE3A]" + upItemNum.ToString() + "[-]/" + curinfo.ResNum;
                    }
                    else
                    {
                        itemNum.text = "[b][EE0000]" + upItemNum.ToString() + "[-]/" + curinfo.ResNum;
                    }
                }
                else
                {
                    redTip.SetActive(false);
                }
            }
            else
            {
                disGet.SetActive(false);
                redTip.SetActive(false);
                if (fullGo != null)
                {
                    fullGo.SetActive(true);
                }
            }

            // Each property index needs a matching row in masteryDateSingle.
            for (int i = 0; i < curinfo.PropList.Count; i++)
            {
                this.masteryDateSingle[i].MasterySingleData(curinfo, i);
            }

            // Plain assignment replaces any handler from an earlier SetData, so repeated refreshes
            // do not stack clicks; the level and item checks are redone at click time.
            UIEventListener.Get(this.upBtn.gameObject).onClick = delegate(GameObject x)
            {
                if (GameCenter.mainPlayerMng.MainPlayerInfo.Level >= curinfo.PlayerLv)
                {
                    if (upItemNum >= curinfo.ResNum)
                    {
                        GameCenter.masteryMng.C2S_RequestUpMastery(this.curinfo.ID);

                        // The effect object is a template: a clone is placed at its position,
                        // parent and scale and then activated, while the template itself stays
                        // untouched.
                        GameObject effectNew = GameObject.Instantiate(effect) as GameObject;
                        effectNew.transform.position = effect.transform.position;
                        effectNew.transform.parent = effect.transform.parent;
                        effectNew.transform.localScale = effect.transform.localScale;
                        effectNew.SetActive(true);
                    }
                    else  //缺少对应的所需物品提示
                    {
                        // The quick-buy preview asks only for the shortfall, e.g. 5 needed with 3
                        // owned gives 2. Its callback sends the same upgrade request and plays the
                        // same effect.
                        EquipmentInfo info2 = new EquipmentInfo(this.curinfo.ResType, this.curinfo.ResNum - upItemNum, EquipmentBelongTo.PREVIEW);
                        GameCenter.messageMng.OpenQuickBuyUI(info2, delegate
                        {
                            GameCenter.masteryMng.C2S_RequestUpMastery(this.curinfo.ID);
                            GameObject effectNew = GameObject.Instantiate(effect) as GameObject;
                            effectNew.transform.position = effect.transform.position;
                            effectNew.transform.parent = effect.transform.parent;
                            effectNew.transform.localScale = effect.transform.localScale;
                            effectNew.SetActive(true);
                        });
                    }
                }
                else
                {
                    // The player level is below the requirement, so only a client message is shown
                    // and no request is sent.
                    GameCenter.messageMng.AddClientMsg(13);
                }
            };
        } else {
            //未解锁
            if (masteryShadow != null)
            {
                masteryShadow.SetActive(true);
            }

            if (disGet != null)
            {
                disGet.SetActive(false);
            }

            if (fullGo != null)
            {
                fullGo.SetActive(false);
            }

            // Locked bars use the gray material and a fixed LV0 label.
            frame.CurMaterialType = UISpriteEx.MaterialType.Gray;

            this.masteryLv.text = "[b]LV0";

            for(int i = 0; i < _refData.propList.Count; i++)
            {
                this.masteryDateSingle[i].MasterySingleDisData(_refData, i);
            }         

            TextReplaceConfigRef txtScript = ConfigMng.Instance.GetTextReplaceConfigRef(23);
            if (txtScript != null)
            {
                // The unlock text comes from text-replace entry 23, with the #0# placeholder
                // replaced by the config's opening player level.
                unlockPlyLv.text = "[b]" + txtScript.textReplace.Replace("#0#", _refData.openPlyLvl.ToString());
            }
        }
    }

    public static MasterySingle CreateNew(MasteryConfigRef _refData, Transform _parent)
    {
        GameObject singleGo = null;
        // exResources returns the bar prefab, and Instantiate makes the copy that becomes this
        // bar.
        Object prefabObj = exResources.GetResource(ResourceType.GUI, "Skill_Wnd/Single_talentBar");

        singleGo = Instantiate(prefabObj) as GameObject;
        prefabObj = null;

        singleGo.transform.parent = _parent;
        singleGo.SetActive(true);
        // Position and scale are reset after parenting so the bar sits at the parent's origin at
        // unit scale, ready for the grid to lay it out.
        singleGo.transform.localPosition = Vector3.zero;
        singleGo.transform.localScale = Vector3.one;

        MasterySingle item = singleGo.GetComponent<MasterySingle>();
        // The component is added when the prefab lacks it, so SetData always has an instance to
        // run on.
        if (item == null)
        {
            item = singleGo.AddComponent<MasterySingle>();
        }

        item.SetData(_refData);

        return item;
    }
}
