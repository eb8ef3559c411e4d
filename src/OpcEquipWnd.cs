/*
 * Shows another player's equipment window. When the preview manager raises OnGotCurAskPlayerInfo,
 * RefreshAll copies CurAskPlayerInfo into curTargetInfo, updates its star effect and looks up the
 * military rank config from camp and military level. It then fills the equipment slots, the name
 * and fight labels and the model preview. HandEvent binds and unbinds the event, and closing the
 * window clears the preview model. The button handlers and the public Show/Close methods open the
 * suit, achievement, military rank and star tips from the same curTargetInfo, so they show data
 * only after a refresh has run.
 */
using System.Text;
using UnityEngine;

public class OpcEquipWnd : GUIBase
{

    public GameObject closeBtn;
    public UILabel nameLable;
    public UILabel fightLable;
    public UITexture dressingRoomTexture;
    public ItemUI[] equipItems;
    public GameObject suitShowBtn;
    public SuitTipOpc suitTip;
    public GameObject achieveShowBtn;
    public AchieveShowTipOpc achieveShowTip;
    public GameObject militaryObj;                          //军衔TIP
    public StarTipOpc startTip;

    public UISprite militaryIcon;
    public UILabel militaryNameLab;
    public UILabel militaryPropLab;

    private PlayerBaseInfo curTargetInfo;           // 当前展示的整体目标
    private EquipmentInfo curEquipmentInfo;          // 当前检查的装备信息
    protected MilitaryconfigRef curMilitaryRef;

    private void Awake()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = OnClickCloseBtn;
        }

        if (suitShowBtn != null)
        {
            UIEventListener.Get(suitShowBtn).onClick = OnClickSuitShow;
        }

        if (achieveShowBtn != null)
        {
            UIEventListener.Get(achieveShowBtn).onClick = OnClickAchieveShow;
        }

        // Places the window on the top Z layer and flags it as mutually exclusive for the GUI base
        // class.
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // The military rank tip starts hidden on each open, and ShowMilitary makes it visible
        // again.
        if (militaryObj != null)
        {
            militaryObj.SetActive(false);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
        // Removes the model created by RefreshPreview or PreviewCosmetic so it does not remain
        // after the window closes.
        GameCenter.previewManager.ClearModel();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        // Subscribes while bound and removes the same handler when unbound, so RefreshAll stops
        // being called once the window releases its events.
        if (_bind)
        {
            GameCenter.previewManager.OnGotCurAskPlayerInfo += RefreshAll;
        }
        else
        {
            GameCenter.previewManager.OnGotCurAskPlayerInfo -= RefreshAll;
        }
    }

    public void SetTip(bool _bool)
    {
        // Turns item tooltips on or off for every non-null slot, skipping empty array entries.
        for (int i = 0; i < equipItems.Length; i++)
        {
            if (equipItems[i] != null)
            {
                equipItems[i].ShowTooltip = _bool;
            }
        }
    }

    private void PreviewCosmetic(int _configID)
    {
        // Previews curTargetInfo on the dressing room texture with the given config id.
        // RefreshPreview differs by passing null and the Idle animation.
        GameCenter.previewManager.TryPreviewSinglePlayer(curTargetInfo, dressingRoomTexture, _configID);
    }

    // 屏幕添加模型
    private void RefreshPreview()
    {
        // Needs both a target and a texture; otherwise no preview is requested.
        if (curTargetInfo != null && dressingRoomTexture != null)
        {
            GameCenter.previewManager.TryPreviewSinglePlayer(curTargetInfo, dressingRoomTexture, null, ActorAnimFSM.EventType.Idle);
        }
    }

    private void RefreshAll()
    {
        curTargetInfo = GameCenter.previewManager.CurAskPlayerInfo;

        // 属性更新战力星级加成
        if (curTargetInfo != null)
        {
            // The star effect is updated before the equipment and labels read the target's values.
            curTargetInfo.UpdateStarEffect();
        }

        // The rank config is chosen by camp and military level and kept for ShowMilitary, which
        // logs an error if none was found.
        curMilitaryRef = ConfigMng.Instance.GetAngelRankRefFormCamp(curTargetInfo.Camp, curTargetInfo.MilitaryLv);
        // Equipment and labels are refreshed before the preview model is requested.
        RefreshEquipment();
        RefreshPreview();
    }

    private void RefreshEquipment()
    {
        // 刷新装备
        if (curTargetInfo == null)
        {
            return;
        }

        // 保证了一个装备位置只能穿戴一个装备
        foreach (EquipmentInfo tmpEquip in curTargetInfo.EquipmentDictionary.Values)
        {
            // Slots are 1-based while equipItems is 0-based: slot 1 fills equipItems[0] and slot 3
            // fills equipItems[2].
            if (equipItems[(int)tmpEquip.Slot - 1] != null)
            {
                equipItems[(int)tmpEquip.Slot - 1].FillInfo(tmpEquip);
            }
        }

        // 没装备的位置清空条目,保证清除之前显示
        for (int i = 0; i < equipItems.Length; i++)
        {
            // Index i maps back to slot i + 1. Any slot without an entry gets FillInfo(null), so
            // an item from an earlier target does not stay visible.
            if (!curTargetInfo.EquipmentDictionary.ContainsKey((EquipSlot)(i + 1)))
            {
                if (equipItems[i] != null)
                {
                    equipItems[i].FillInfo((EquipmentInfo)null);
                }
            }
        }

        // 名字 战力
        if (nameLable != null)
        {
            // [b] is the NGUI bold tag in front of the player's name.
            nameLable.text = "[b]" + curTargetInfo.Name;
        }
        if (fightLable != null)
        {
            fightLable.text = curTargetInfo.FightValue.ToString();
        }
    }

    #region UI事件
    private void OnClickCloseBtn(GameObject obj)
    {
        // Closing goes through the UI manager with the PREVIEWOTHERS type rather than deactivating
        // this object directly.
        GameCenter.uIMng.HideGUI(GUIType.PREVIEWOTHERS);
    }

    /// <summary>
    /// 打开该玩家的套装鉴赏界面
    /// </summary>
    private void OnClickSuitShow(GameObject obj)
    {
        if (suitTip != null)
        {
            // The tip object is activated before ShowSuitNow fills it with the current target.
            suitTip.gameObject.SetActive(true);
            suitTip.ShowSuitNow(curTargetInfo);
        }
        else
        {
            Debug.LogError("查看套装的预制引用丢失");
        }
    }

    /// <summary>
    /// 打开玩家成就展示界面
    /// </summary>
    /// <param name="_obj"></param>
    private void OnClickAchieveShow(GameObject _obj)
    {
        if (achieveShowTip != null)
        {
            achieveShowTip.gameObject.SetActive(true);
            achieveShowTip.ShowAchieveShow(curTargetInfo);
        }
        else
        {
            Debug.LogError("展示成就的预制引用丢失");
        }
    }

    /// <summary>
    /// 显示查看角色的军衔信息
    /// </summary>
    public void ShowMilitary()
    {
        StringBuilder stringBuilder = new StringBuilder(512);

        // Only a found rank config fills the labels, icon and tip. Otherwise an error naming the
        // camp and level is logged, and the tip stays hidden from OnOpen.
        if (curMilitaryRef != null)
        {
            if (militaryPropLab != null)
            {
                militaryPropLab.text = "[b]" + stringBuilder.ToString();
            }
            if (militaryNameLab != null)
            {
                // The name label joins the config's pic and name fields after the bold tag.
                militaryNameLab.text = "[b]" + curMilitaryRef.pic + curMilitaryRef.name;
            }
            if (militaryIcon != null)
            {
                militaryIcon.spriteName = curMilitaryRef.bigPic;
            }
            if (militaryObj != null)
            {
                militaryObj.SetActive(true);
            }
        }
        else
        {
            Debug.LogError("军衔表中找不到阵营为：" + curTargetInfo.Camp + "军衔等级为：" + curTargetInfo.MilitaryLv + " 的配置");
        }
    }

    /// <summary>
    /// 关闭查看军衔信息
    /// </summary>
    public void CloseMilitary()
    {
        // Hides the tip and clears the property and name labels; the icon keeps its last sprite.
        if (militaryObj != null)
        {
            militaryObj.SetActive(false);
        }
        if (militaryPropLab != null)
        {
            militaryPropLab.text = string.Empty;
        }

        if (militaryNameLab != null)
        {
            militaryNameLab.text = string.Empty;
        }
    }

    /// <summary>
    /// 查看星级属性展示
    /// </summary>
    public void ShowStarTip()
    {
        if (startTip != null)
        {
            // Activates the star tip and fills it from curTargetInfo, or logs an error when the
            // reference is missing.
            startTip.gameObject.SetActive(true);
            startTip.ShowStarTipNow(curTargetInfo);
        }
        else
        {
            Debug.LogError("星级加成属性的预制引用丢失");
        }
    }
    #endregion
}
