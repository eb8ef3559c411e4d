/*
 * Window announcing that a title has expired, showing the name of TitleMng's current expired title
 * each time it opens. The close button only hides it, while the get button hides it and then
 * switches to the title window. Event binding and closing add nothing to the base behaviour.
 */
using UnityEngine;

public class TitleExpireWnd : GUIBase
{
    [SerializeField]
    public GameObject closeBtn;

    [SerializeField]
    public GameObject getBtn;

    [SerializeField]
    public UILabel titleName;

    void Awake()
    {
        this.mutualExclusion = true;//独占显示
        if (closeBtn != null)
        {
            // Handlers are assigned with =, so each button's listener carries only this one
            // action.
            UIEventListener.Get(closeBtn).onClick = (x) =>
            {
                GameCenter.uIMng.HideGUI(GUIType.TITLEEXPIRE);
            };
        }

        if (getBtn != null)
        {
            UIEventListener.Get(getBtn).onClick = (x) =>
            {
                GameCenter.uIMng.HideGUI(GUIType.TITLEEXPIRE);
                GameCenter.uIMng.SwitchToUI(GUIType.TITLE);
            };
        }
    }

    /// <summary>
    /// 当界面被打开时触发
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }

    /// <summary>
    /// 当界面被关闭时触发
    /// </summary>
    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
    }

    private void Refresh()
    {
        // When no expired title is set, the label keeps its previous text.
        if (titleName != null && GameCenter.titleMng.CurExpireInfo != null)
        {
            titleName.text = GameCenter.titleMng.CurExpireInfo.Name;
        }
    }


}
