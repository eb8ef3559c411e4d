/*
 * Registers this control under its instanceID in the newbie guide manager's NewGuideWidget on
 * Start and removes the entry on destroy; an instanceID of 0 is not registered.
 */
using UnityEngine;

/// <summary>
/// 新手引导用的控件标记：instanceID 为引导配置里的控件 ID，AddToMng 把自己登记到新手引导管理器，
/// 引导步骤据此找到要指向的控件。
/// </summary>
public class UIInstanceCtrl : MonoBehaviour
{
    public int instanceID;

    public void AddToMng()
    {
        if (instanceID != 0 && GameCenter.newbieGuideMng != null)
        {
            // A later control with the same ID replaces the earlier entry.
            GameCenter.newbieGuideMng.NewGuideWidget[instanceID] = this;
            // 正在等这个控件的引导步骤，登记后立刻显示
            NewGuideRef guide = GameCenter.newbieGuideMng.CurGuide;
            if (guide != null && guide.widgetID == instanceID) GameCenter.newbieGuideMng.CurGuildInstanceID = guide.id;
        }
    }

    /// <summary> 界面里带着控件 ID 的，生成时登记 </summary>
    void Start()
    {
        AddToMng();
    }

    void OnDestroy()
    {
        // Removes the entry only while it still points to this control, so a newer control with
        // the same ID stays registered.
        if (GameCenter.newbieGuideMng != null && GameCenter.newbieGuideMng.NewGuideWidget.ContainsKey(instanceID) && GameCenter.newbieGuideMng.NewGuideWidget[instanceID] == this)
        {
            GameCenter.newbieGuideMng.NewGuideWidget.Remove(instanceID);
        }
    }
}
