using System.Text;
using UnityEngine;

/// <summary>
/// Sub-window for item synthesis. It shows the selected bag item, a preview item built from its
/// SynthesisItemID, and owned versus needed count. OnOpen subscribes to selection, backpack and
/// success events, sets the bag to synthesis mode, and clears the selection. OnClose unsubscribes.
/// The buttons send synthesis requests by instance ID, and each success spawns effect copies.
/// </summary>
public class SynthesisSubWnd : SubWnd {
    /// <summary>
    /// 当前装备的显示
    /// </summary>
    public ItemUI curItem;
    /// <summary>
    /// 消耗道具的显示
    /// </summary>
    public ItemUI consumeItem;
    /// <summary>
    /// 物品的数量
    /// </summary>
    public UILabel itemNumCost;
    /// <summary>
    /// 提示文字的显示
    /// </summary>
    public GameObject itemTip;
    /// <summary>
    /// 单个合成
    /// </summary>
    public UIButton synthesisBtn;
    /// <summary>
    /// 一键合成
    /// </summary>
    public UIButton onceSynthesisBtn;
    /// <summary>
    /// 当选物品的合成特效
    /// </summary>
    public GameObject curEffect;
    /// <summary>
    /// 消耗物品的特效
    /// </summary>
    public GameObject consumeEffect;
    /// <summary>
    /// 当选装备
    /// </summary>
    private EquipmentInfo curEquipment;

    /// <summary>
    /// Uses += so these handlers are added to any listener already on the buttons.
    /// </summary>
    private void Awake() {
        if (synthesisBtn != null) {
            UIEventListener.Get(synthesisBtn.gameObject).onClick += SynthesisItem;
        }
        if (onceSynthesisBtn != null) {
            UIEventListener.Get(onceSynthesisBtn.gameObject).onClick += OnceSynthesisItem;
        }
    }

    /// <summary>
    /// 重写Open方法
    /// </summary>
    protected override void OnOpen() {
        base.OnOpen();
        GameCenter.inventoryMng.OnSelectItem += SelectItem;
        GameCenter.inventoryMng.OnBackpackUpdate += RefreshItem;
        GameCenter.inventoryMng.OnSynthesisSuccess += PlayEffect;
        GameCenter.inventoryMng.CurBagFunType = BagFunType.Synthesis;
        // Starting with no selection shows the tip and hides the count and both buttons until an
        // item is picked.
        curEquipment = null;
        RefreshItem();
    }

    /// <summary>
    /// 重写Close方法
    /// </summary>
    protected override void OnClose() {
        base.OnClose();
        GameCenter.inventoryMng.OnSelectItem -= SelectItem;
        GameCenter.inventoryMng.OnBackpackUpdate -= RefreshItem;
        GameCenter.inventoryMng.OnSynthesisSuccess -= PlayEffect;
    }

    /// <summary>
    /// 选择物品的回调
    /// </summary>
    /// <param name="info"></param>
    protected void SelectItem(EquipmentInfo info) {
        if (info != null) {
            curEquipment = info;
            RefreshItem();
        }
    }

    /// <summary>
    /// 刷新物品
    /// </summary>
    protected void RefreshItem() {
        if (curEquipment != null) {
            // Re-fetched by InstanceID after every backpack update. If the item is no longer
            // found, for example because all its copies were used up, the view falls back to the
            // empty state.
            curEquipment = GameCenter.inventoryMng.GetEquipInfoByID(curEquipment.InstanceID);
        }
        if (curEquipment != null) {
            //刷新当前的装备信息
            curItem.FillInfo(curEquipment);
            curItem.ShowName();
            //刷新消耗装备的信息
            EquipmentInfo info = new EquipmentInfo(curEquipment.SynthesisItemID, EquipmentBelongTo.PREVIEW);
            consumeItem.FillInfo(info);
            consumeItem.ShowName();
            //隐藏提示文字
            itemTip.gameObject.SetActive(false);
            StringBuilder sb = new StringBuilder();
            int hasNum = GameCenter.inventoryMng.GetNumberByID(curEquipment.EID);
            // The owned count is red when short and green otherwise. For example, owning 2 of 3
            // gives "[ef3313]2[-][13ef13]/3", where [-] ends the count's colour in NGUI markup.
            if (hasNum < curEquipment.SynthesisNeedNumb) {
                sb.Append("[ef3313]");
            } else {
                sb.Append("[13ef13]");
            }
            sb.Append(hasNum).Append("[-][13ef13]/").Append(curEquipment.SynthesisNeedNumb);

            itemNumCost.text = sb.ToString();
            itemNumCost.gameObject.SetActive(true);

            synthesisBtn.gameObject.SetActive(true);
            onceSynthesisBtn.gameObject.SetActive(true);

        } else {
            curItem.FillInfo(null);
            consumeItem.FillInfo(null);
            itemTip.gameObject.SetActive(true);
            itemNumCost.gameObject.SetActive(false);
            synthesisBtn.gameObject.SetActive(false);
            onceSynthesisBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 合成播放动画
    /// </summary>
    protected void PlayEffect() {
        if (curEffect != null) {
            GameObject g = GameObject.Instantiate(curEffect);
            g.transform.parent = curEffect.transform.parent;
            g.transform.localPosition = curEffect.transform.localPosition;
            g.transform.localScale = curEffect.transform.localScale;
            g.SetActive(true);
        }
        if (consumeEffect != null) {
            GameObject g = GameObject.Instantiate(consumeEffect);
            g.transform.parent = consumeEffect.transform.parent;
            g.transform.localPosition = consumeEffect.transform.localPosition;
            g.transform.localScale = consumeEffect.transform.localScale;
            g.SetActive(true);
        }
    }

    /// <summary>
    /// 合成按钮的点击
    /// </summary>
    /// <param name="obj"></param>
    protected void SynthesisItem(GameObject obj) {
        GameCenter.inventoryMng.C2S_DoSynthesis(curEquipment.InstanceID);
    }

    /// <summary>
    /// 一键合成按钮的点击
    /// </summary>
    /// <param name="obj"></param>
    protected void OnceSynthesisItem(GameObject obj) {
        GameCenter.inventoryMng.C2S_DoSynthesisOnce(curEquipment.InstanceID);
    }

}
