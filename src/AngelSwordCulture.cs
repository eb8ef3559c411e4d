/*
 * Drives the sub-window where the player raises the culture level of one angel sword and sees its
 * material cost, stage grid and progress. On enable it reads the selected weapon id from the angel
 * sword manager and a level cap from config, then draws the weapon preview and calls Refresh.
 * Refresh is the single redraw path: it is called again on every sword level update and every
 * player property update, and it leaves itemEnough and itemMaterialId for the upgrade button to
 * read. The two close buttons both raise OnCloseCultureEvent, but only one closes the whole UI.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AngelSwordCulture : SubWnd
{
    public UILabel weaponName;
    public UITexture model;
    public UILabel cultureLev;
    public UIGrid grid;
    public CultureUI cultureUI;
    public ItemUI resouceItem;
    public UILabel resouceNum;
    public GameObject upGeadeBtn;
    public UILabel propName;
    public UILabel propValue;
    public UIProgressBar cultureLving;
    public UILabel progressLabel;
    public GameObject closeCulture;
    public GameObject close;

    /// <summary>
    /// curWeaponId is re-read from the manager on every enable; curCultureLev is copied from the
    /// sword data in Refresh and compared with maxLev in OnClickUpgrade.
    /// </summary>
    protected int curWeaponId;
    protected int curCultureLev;
    protected bool goldEnough;
    /// <summary>
    /// Set by Refresh from the current level's culture row; OnClickUpgrade uses it to name the
    /// missing material.
    /// </summary>
    protected int itemMaterialId;//需要的材料id
    /// <summary>
    /// True only when the bag count reached the required quantity in the last Refresh; it is reset
    /// to false on each enable.
    /// </summary>
    protected bool itemEnough;

    /// <summary>
    /// Keyed by stage index in the sword's culture list, so grid cells are created once and reused
    /// on every later Refresh.
    /// </summary>
    private Dictionary<int, CultureUI> cultureUIDic = new Dictionary<int, CultureUI>();
    /// <summary>
    /// Stays 0 when the config parameter is missing.
    /// </summary>
    private int maxLev = 0;

    public Action OnCloseCultureEvent;

    /// <summary>
    /// Each button is wired only if it is assigned in the inspector.
    /// </summary>
    private void Awake()
    {
        if (closeCulture != null)
        {
            UIEventListener.Get(closeCulture.gameObject).onClick = CloseCulture;
        }
        if (close != null)
        {
            UIEventListener.Get(close.gameObject).onClick = Close;
        }
        if (upGeadeBtn != null)
        {
            UIEventListener.Get(upGeadeBtn.gameObject).onClick = OnClickUpgrade;
        }
    }

    private void OnEnable()
    {
        // The id must be read before RefModel and Refresh, because both use it.
        curWeaponId = GameCenter.angelSwordMng.CurReadyUpWeaponId;
        goldEnough = false;
        itemEnough = false;
        ParaConfigRef para = ConfigMng.Instance.GetParaRef(1028);
        if (para != null)
        {
            maxLev = (int)(para.val);
        }
        RefModel();
        Refresh();
        // Removing before adding keeps one subscription per handler even after repeated enables;
        // OnDisable removes both again.
        GameCenter.angelSwordMng.OnAngelSwordLevUpdate -= this.Refresh;
        GameCenter.angelSwordMng.OnAngelSwordLevUpdate += this.Refresh;
        GameCenter.curMainPlayer.actorInfo.OnPropertyUpdate -= this.RefreshPropertyDate;
        GameCenter.curMainPlayer.actorInfo.OnPropertyUpdate += this.RefreshPropertyDate;
    }

    private void OnDisable()
    {
        GameCenter.angelSwordMng.OnAngelSwordLevUpdate -= this.Refresh;
        GameCenter.curMainPlayer.actorInfo.OnPropertyUpdate -= this.RefreshPropertyDate;
    }

    private void CloseCulture(GameObject obj)
    {
        // Closes only this sub-window, while Close below switches the whole UI to none; both raise
        // the same event.
        this.CloseUI();
        if (OnCloseCultureEvent != null)
        {
            OnCloseCultureEvent();
        }

    }

    private void Close(GameObject obj)
    {
        GameCenter.uIMng.SwitchToUI(GUIType.NONE, GUIType.NONE);
        if (OnCloseCultureEvent != null)
        {
            OnCloseCultureEvent();
        }
    }

    private void OnClickUpgrade(GameObject obj)
    {
        if (maxLev >= curCultureLev)
        {
            cultureLving.gameObject.SetActive(true);
            resouceNum.gameObject.SetActive(true);
            // Sends the culture request only when the last Refresh found enough material;
            // otherwise a client message names the material, if its equipment config exists.
            if (itemEnough)
            {
                GameCenter.angelSwordMng.C2S_ReqCultureAngelSword(curWeaponId);
            }
            else
            {
                EquipmentRef tmpRef = ConfigMng.Instance.GetEquipmentRef(itemMaterialId);

                if (tmpRef != null)
                {
                    GameCenter.messageMng.AddClientMsg(1011, new string[] { tmpRef.name }); //材料不足
                }
            }
        }
        else
        {
            cultureLving.gameObject.SetActive(false);
            resouceNum.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The tag and value are ignored; any property change redraws everything, so bag counts and
    /// bonuses stay current.
    /// </summary>
    private void RefreshPropertyDate(ActorPropertyTag tag, int value, bool _fromAbility)
    {
        Refresh();
    }

    private void Refresh()
    {
        // Both widgets start hidden and are shown again only when a culture row and its material
        // are found, so a missing config row leaves them hidden.
        cultureLving.gameObject.SetActive(false);
        resouceNum.gameObject.SetActive(false);
        AngelSwordData angelSword = GameCenter.angelSwordMng.AngelSwordDataByWeaponId(curWeaponId);
        if (angelSword != null)
        {
            curCultureLev = angelSword.weaponClutureLv;
            if (cultureLev != null)
            {

                cultureLev.text = curCultureLev.ToString();
            }

            if (maxLev >= curCultureLev)
            {
                AngelSwordcultureRef curCultureRef = ConfigMng.Instance.GetAngelSwordcultureRef(curWeaponId, curCultureLev);
                if (curCultureRef != null)
                {
                    itemMaterialId = curCultureRef.materialName;

                    EquipmentInfo itemMaterial = new EquipmentInfo(itemMaterialId, EquipmentBelongTo.PREVIEW);
                    if (itemMaterial != null)
                    {
                        int materialBagNum = GameCenter.inventoryMng.GetNumberByType(itemMaterialId);

                        // The count is drawn as "have/need", with the have part wrapped in one
                        // color tag when enough and another when short.
                        if (materialBagNum >= curCultureRef.materialQuantity)
                        {
                            itemEnough = true;
                            if (resouceNum != null)
                            {
                                resouceNum.text = "[B3EE3A]" + materialBagNum + "[-]/" + curCultureRef.materialQuantity;
                                resouceNum.gameObject.SetActive(true);
                                cultureLving.gameObject.SetActive(true);
                            }
                        }
                        else
                        {
                            itemEnough = false;
                            if (resouceNum != null)
                            {
                                resouceNum.text = "[DC5839FF]" + materialBagNum + "[-]/" + curCultureRef.materialQuantity;
                                resouceNum.gameObject.SetActive(true);
                                cultureLving.gameObject.SetActive(true);
                            }
                        }
                        if (resouceItem != null)
                        {
                            resouceItem.FillInfo(itemMaterial);
                            resouceItem.ShowName();
                        }

                    }


                }
            }
            else
            {
                if (resouceNum != null)
                {
                    resouceNum.gameObject.SetActive(false);
                }
            }


      
            // index stays 0 unless a stage contains the current level, so the progress bar then
            // falls back to the first stage.
            int getNum = 0;
            int curLev = 1;
            int index = 0;
            SwordcultureRef swordCulture = ConfigMng.Instance.GetSwordcultureRef(curWeaponId);
            if (swordCulture != null)
            {
                for (int i = 0; i < swordCulture.itemIdList.Count; i++)
                {
                    if (!cultureUIDic.ContainsKey(i))
                    {
                        CultureUI cultureUn = CreateNew(grid.transform);
                        cultureUn.SetCulturePic(swordCulture.itemIdList[i].openIcon);
                        cultureUIDic.Add(i, cultureUn);
                    }
                    else
                    {
                        cultureUIDic[i].SetCulturePic(swordCulture.itemIdList[i].openIcon);
                    }
                    cultureUIDic[i].Setchoose(false);
                    cultureUIDic[i].SetNameVisible(false);
                    cultureUIDic[i].Setactived(false);

                    // A stage is reached once the level passes its startLevel; it is the current
                    // stage while the level is at most openLevel, and finished beyond that. With
                    // start 1, open 10 and level 4, the stage is current and curLev is 4 - 1 + 1 =
                    // 4; at level 12 it is finished and curLev is 10 - 1 + 1 = 10.
                    if (curCultureLev >= swordCulture.itemIdList[i].startLevel)
                    {

                        if (curCultureLev <= swordCulture.itemIdList[i].openLevel)
                        {
                            cultureUIDic[i].Setchoose(true);
                            index = i;
                            curLev = curCultureLev - swordCulture.itemIdList[i].startLevel + 1;
                        }
                        else
                        {
                            cultureUIDic[i].Setchoose(false);
                            cultureUIDic[i].Setactived(true);
                            curLev = swordCulture.itemIdList[i].openLevel - swordCulture.itemIdList[i].startLevel + 1;
                        }
                        cultureUIDic[i].SetPicState(true);
                        // The shown bonus is the per-level value times the levels gained in this
                        // stage, e.g. val 5 with curLev 4 gives "+20". Unreached stages keep their
                        // name hidden and their icon gray.
                        getNum = swordCulture.itemIdList[i].val * curLev;
                        cultureUIDic[i].SetNameVisible(true);
                        cultureUIDic[i].SetCultureName(ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)swordCulture.itemIdList[i].property) + "\n+" + getNum.ToString());
                    }
                    else
                    {
                        cultureUIDic[i].SetPicState(false);
                    }
                }
            }


            if (cultureLving != null && swordCulture != null)
            {

                // Progress within the chosen stage: with start 1, open 10 and level 4,
                // currentValue is 3 and sum is 10, so the bar shows 0.3 and the label "3/10".
                float currentValue = curCultureLev - (float)swordCulture.itemIdList[index].startLevel;
                float sum = swordCulture.itemIdList[index].openLevel - swordCulture.itemIdList[index].startLevel + 1;
                cultureLving.value = currentValue / sum;
                progressLabel.text = currentValue + "/" + sum;

            }

        }
        else
        {
            if (resouceNum != null)
            {
                resouceNum.gameObject.SetActive(false);
            }

        }

    }

    /// <summary>
    /// The model object is hidden while the preview is set up and shown again afterwards.
    /// </summary>
    private void RefModel()
    {
        EquipmentInfo equip = new EquipmentInfo(curWeaponId, EquipmentBelongTo.PREVIEW);
        if (equip != null)
        {
            if (weaponName != null)
            {
                weaponName.text = equip.ItemName;
            }
            if (model != null)
            {
                model.gameObject.SetActive(false);
                GameCenter.previewManager.TryPreviewSingleEquipment(equip, model);
                model.gameObject.SetActive(true);
            }
        }
    }

    private CultureUI CreateNew(Transform parent)
    {
        // Returns null when no template is assigned; otherwise the clone is parented to the grid
        // with zero position and unit scale.
        if (cultureUI == null) { return null; }
        CultureUI equipment = GameObject.Instantiate<CultureUI>(cultureUI);
        equipment.transform.parent = parent;
        equipment.transform.localPosition = Vector3.zero;
        equipment.transform.localScale = Vector3.one;
        equipment.gameObject.SetActive(true);
        return equipment;
    }
}
