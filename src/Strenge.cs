/*
 * Strengthen sub-window: it shows the selected equipment's level progress, its first attribute now
 * and at the next level, and the gold cost. It sends strengthen requests once per click, or
 * repeatedly from Update while auto mode runs. RefreshStreng is the shared refresh, called on
 * bind, on OnSelectEquip, and through RefreshUpdate on OnPartUpdate. It keeps info and oldLev so
 * that a level rise on the same item plays the effect. RefreshCost stores needCoinNum, and
 * JugeCostIsEnough later compares gold against it, so a request uses the cost from the last
 * refresh.
 */
using UnityEngine;

public class Strenge : SubWnd {
    public UILabel curEquName;
    public ItemUI curItemUI;
    public ItemUI nextItemUI;
    public UILabel nextLvLabel;
    public UIButton StrengBtn;
    public UIButton autoMaticStrengBtn;
    public UIButton cancelAutoStrengBtn;
    public UILabel EquipmentLv;
    public PropUpUI propUI;
    public UIProgressBar EquipmentLving;
    public UISprite EquipmentLVIcon;
    public UILabel EquipmentLVNum;
    public GameObject maxShow;
    public UILabel EquipmentLVCoin;
    public GameObject maxDisplay;
    public UIFxAutoActive strengFx;
    public GameObject haveObj;
    public GameObject noneObj;
    /// <summary>
    /// Level of info at the last refresh; a higher incoming level on the same instance triggers
    /// PlayEffect.
    /// </summary>
    private int oldLev;
    /// <summary>
    /// Set only by RefreshCost when the item is below max level; it keeps its previous value
    /// otherwise.
    /// </summary>
    protected int needCoinNum;
	private EquipmentInfo info;
    private bool isAutoStrenging;
    /// <summary>
    /// Time of the last auto request; Update waits more than 0.3 s after it before the next one.
    /// </summary>
    private float startAutoTime;
    /// <summary>
    /// Item level at the moment of the last sent request, set in JugeCostIsEnough and reset to 0
    /// when auto mode starts.
    /// </summary>
    private int autoOldLv;
    private bool canAuto = true;
    /// <summary>
    /// Count of auto requests sent in this run; every fifth one triggers the progress check in
    /// Update.
    /// </summary>
    private int autoCountNum;


    private void Start() {
        if (StrengBtn != null)
            UIEventListener.Get(StrengBtn.gameObject).onClick = OnClickStrengBtn;
        if (autoMaticStrengBtn != null)
            UIEventListener.Get(autoMaticStrengBtn.gameObject).onClick = OnClickAutoBtn;
        if (cancelAutoStrengBtn != null)
            UIEventListener.Get(cancelAutoStrengBtn.gameObject).onClick = OnClickCancelAutoBtn;
    }
    /// <summary>
    /// Binding marks STRENG as the open strengthen type for the inventory manager. Unbinding also
    /// stops auto mode and restores the auto/cancel buttons.
    /// </summary>
    protected override void HandEvent(bool _bind) {
        base.HandEvent(_bind);
        if (_bind) {
            GameCenter.inventoryMng.CurOpenStrengType = SubGUIType.STRENG;
            GameCenter.inventoryMng.OnPartUpdate += RefreshUpdate;
            GameCenter.inventoryMng.OnSelectEquip += RefreshStreng;
            RefreshStreng(GameCenter.inventoryMng.CurSelectEquip);
        } else {
            GameCenter.inventoryMng.OnPartUpdate -= RefreshUpdate;
            GameCenter.inventoryMng.OnSelectEquip -= RefreshStreng;
            GameCenter.inventoryMng.CurOpenStrengType = SubGUIType.NONE;
            isAutoStrenging = false;
            if (autoMaticStrengBtn != null) {
				autoMaticStrengBtn.gameObject.SetActive(true);
			}
            if(cancelAutoStrengBtn!=null)
			{
			    cancelAutoStrengBtn.gameObject.SetActive(false);
			}
        }
    }
    private void OnDisable() {
        GameCenter.inventoryMng.OnPartUpdate -= RefreshUpdate;
        GameCenter.inventoryMng.OnSelectEquip -= RefreshStreng;
    }

    public override SubWnd CloseUI() { 
        return base.CloseUI(); 
    }
    /// <summary>
    /// 部位发生变化时刷新
    /// </summary>
    public void RefreshUpdate() {
		if(info==null)
		{
		  return;
		}
        RefreshStreng(info);
    }
    /// <summary>
    /// 刷新强化
    /// </summary>
    public void RefreshStreng(EquipmentInfo curInfo) {
		if(curInfo==null)
		{
			haveObj.SetActive(false);
			noneObj.SetActive(true);
			return;
		}
		haveObj.SetActive(true);
		noneObj.SetActive(false);
        // The effect plays only for the same instance with a higher level. For example, oldLev 5
        // and incoming LV 6 plays it, while switching to another item does not.
        if (info!=null && info.InstanceID==curInfo.InstanceID && oldLev<curInfo.LV)
        {
            PlayEffect();
        }
		info=curInfo;
        oldLev = info.LV;
        ImproveRef improveRef = ConfigMng.Instance.GetImproveRef(curInfo.LV);
        int minbreak = improveRef.breakLvl;
        improveRef = ConfigMng.Instance.GetImproveRef(curInfo.LV + 1);
        // The break cap for the next level comes from the next level's row, and falls back to 300
        // when there is no next row.
        int maxbreak = improveRef != null ? improveRef.breakLvl : 300;
        bool lvmaxed = info.LV >= info.MaxPowerLvValue;

        // Before a break the displayed cap is the current row's breakLvl; after it, the next
        // row's. Both are limited by MaxPowerLvValue. For example, LV 18, minbreak 20 and max 50
        // at BreakState 0 show "18/20" with the bar at 0.9.
        if (curInfo.BreakState == 0) {
            if (EquipmentLv != null) 
                EquipmentLv.text = curInfo.LV + "/" + Mathf.Min(minbreak, curInfo.MaxPowerLvValue);
            if (EquipmentLving != null) 
                EquipmentLving.value = (float)curInfo.LV / Mathf.Min(minbreak, curInfo.MaxPowerLvValue);
        }
        else {
            if (EquipmentLv != null) 
                EquipmentLv.text = curInfo.LV + "/" + Mathf.Min(maxbreak, curInfo.MaxPowerLvValue);
            if (EquipmentLving != null) 
                EquipmentLving.value = (float)curInfo.LV / Mathf.Min(maxbreak, curInfo.MaxPowerLvValue);
        }

        RefreshCurEquip();
        RefreshProp(lvmaxed);
        RefreshCost(lvmaxed);
        LvUpMax(curInfo.LV < curInfo.MaxPowerLvValue);
    }
    /// <summary>
    /// 等级是否满级
    /// </summary>
    private void LvUpMax(bool _bool) {
        if(maxShow!=null)
        maxShow.SetActive(!_bool);
        if (maxDisplay != null)
        maxDisplay.SetActive(_bool);
        if (!_bool) {
            isAutoStrenging = false;
            if (autoMaticStrengBtn != null) {
                autoMaticStrengBtn.gameObject.SetActive(true);
            }
            if (cancelAutoStrengBtn != null) {
                cancelAutoStrengBtn.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 刷新当前装备
    /// </summary>
    private void RefreshCurEquip() {
        if (info == null) {
            return;
        }
        if (curEquName != null) {
            curEquName.text = info.ItemName;
        }
        if (curItemUI != null) {
            curItemUI.FillInfo(info);
        }
        if (nextItemUI != null) {
            nextItemUI.ShowTooltip = false;
            nextItemUI.FillInfo(info);
        }
        if (nextLvLabel != null) {
            nextLvLabel.text = "[ff0000]" + "+" + (info.LV + 1); ;
        }
    }

    /// <summary>
    /// Uses only the first attribute pair: ceil(base + addAttr × weight + base × propRate). For
    /// example, base 100, addAttr 10, weight 2 and propRate 0.15 give 135. newProp is -1 when maxed
    /// and 0 when any config row is missing.
    /// </summary>
    private void RefreshProp(bool _hide) {
        if (info == null)
            return;
        if (info.AttributePairList.Count <= 0) {
            Debug.LogError(info.ItemName + " 物品的属性配置长度为空,刷新强化显示失败!");
            return;
        }
        if (propUI != null) {
            int baseProp = info.AttributePairList[0].value;
            ImproveRef improveRef = ConfigMng.Instance.GetImproveRef(info.LV);
            StarLevelRef starRef = ConfigMng.Instance.GetStarLevelRef(info.Star);
            AttributeTypeRef type = ConfigMng.Instance.GetAttributeTypeRef(info.AttributePairList[0].tag);
            int oldProp = 0;
            int newProp = 0;
            if (improveRef != null && starRef != null && type != null) {
                oldProp = Mathf.CeilToInt(baseProp + improveRef.addAttr * type.weight + baseProp * starRef.propRate);
            }
            if (_hide) {
                newProp = -1;
            }
            else {
                improveRef = ConfigMng.Instance.GetImproveRef(info.LV + 1); 
                if (improveRef != null && starRef != null && type != null) {
                    newProp = Mathf.CeilToInt(baseProp + improveRef.addAttr * type.weight + baseProp * starRef.propRate);
                }
            }

            ProperSinger ps = new ProperSinger(info.AttributePairList[0].tag, oldProp, newProp);
            propUI.FillInfo(ps);
        }
    }

    /// <summary>
    /// 刷新金币消耗
    /// </summary>
    private void RefreshCost(bool _hide) {
        if (EquipmentLVCoin != null) {
            if (_hide) {
                EquipmentLVCoin.text = "0";
            }
            else {
				ImproveRef improveRef = ConfigMng.Instance.GetImproveRef(info.LV+1);
				int costCoinNum  = improveRef!= null ? (int)improveRef.multy : 0;
                string coinColor = GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount < costCoinNum ? "[FF3838FF]" : "[ffffffff]";
                EquipmentLVCoin.text = coinColor + costCoinNum;
                needCoinNum = costCoinNum;
            }
        }
    }

    private void OnClickStrengBtn(GameObject _go) {
        JugeCostIsEnough();
    }

    /// <summary>
    /// Only arms auto mode; the first request is sent by Update once 0.3 s have passed.
    /// </summary>
    private void OnClickAutoBtn(GameObject _go) {
		isAutoStrenging = true;
        canAuto = true;
        autoCountNum = 0;
        autoOldLv = 0;
		startAutoTime=Time.time;
        if (autoMaticStrengBtn != null) {
            autoMaticStrengBtn.gameObject.SetActive(false);
        }
        if(cancelAutoStrengBtn!=null)
        {
            cancelAutoStrengBtn.gameObject.SetActive(true);
        }
    }
    private void OnClickCancelAutoBtn(GameObject _go) {
        isAutoStrenging = false;
        if (autoMaticStrengBtn != null) {
            autoMaticStrengBtn.gameObject.SetActive(true);
        }
        if (cancelAutoStrengBtn != null) {
            cancelAutoStrengBtn.gameObject.SetActive(false);
        }
    }

    void Update() {
        // At attempts 5, 10, 15 and so on, auto mode continues only if the current level exceeds
        // the level recorded at the last request, meaning that request raised it. A failed check
        // or a refused request ends auto mode and restores the buttons.
        if (isAutoStrenging && Time.time - startAutoTime > 0.3f) {
            if (autoCountNum > 0 && autoCountNum % 5 == 0) {
                canAuto = info == null ? false : info.LV > autoOldLv;
            }
            if (JugeCostIsEnough() && canAuto) {
                startAutoTime = Time.time;
                autoCountNum++;
            } else {
                isAutoStrenging = false;
                if (autoMaticStrengBtn != null) {
                    autoMaticStrengBtn.gameObject.SetActive(true);
                }
                if (cancelAutoStrengBtn != null) {
                    cancelAutoStrengBtn.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Checks run in order: the player level must exceed the item level (message 13), the item must
    /// be below max (message 1085), and gold must reach needCoinNum (message 12). It sends
    /// C2S_Streng with the item's slot and returns true only when a request was sent.
    /// </summary>
    protected bool JugeCostIsEnough()
    {
        if (GameCenter.mainPlayerMng.MainPlayerInfo.Level <= info.LV)
        {
            GameCenter.messageMng.AddClientMsg(13);
            return false;
        }
        if (info.LV >= info.MaxPowerLvValue)
        {
            GameCenter.messageMng.AddClientMsg(1085);
            return false;
        }
        bool b = true;
        int curValue = GameCenter.mainPlayerMng.MainPlayerInfo.GoldCount;
        if (curValue >= needCoinNum)
        {
            GameCenter.inventoryMng.C2S_Streng((int)info.Slot);
            b = true;
            autoOldLv = info.LV;
        }
        else
        {
            GameCenter.messageMng.AddClientMsg(12, 205, false);
            b = false;
        }
        return b;
    }

    private void PlayEffect()
    {
        if (strengFx != null)
        {
            strengFx.ReShowFx();
        }
    }
}
