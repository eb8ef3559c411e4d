/*
 * Shows a VIP experience prompt whose two buttons do the same thing: they set the experience flag,
 * ask the server to use VIP card 2117, and hide the window.
 */
using UnityEngine;

public class VipExperienceWnd : GUIBase
{
    /// <summary>
    /// 关闭按钮
    /// </summary>
    public GameObject closeBtn;
    /// <summary>
    /// 领取按钮
    /// </summary>
    public GameObject getBtn;

    private void Awake()
    {
        mutualExclusion = true;

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = OnClickClose;
        }
        if (getBtn != null)
        {
            // The get button shares the close handler, so either button sends the use request.
            UIEventListener.Get(getBtn).onClick = OnClickClose;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
    }

    private void OnClickClose(GameObject go)
    {
        Refresh();
    }

    private void Refresh()
    {
        // Sets the flag on investmentMng before the request is sent, without waiting for the
        // server's answer.
        GameCenter.investmentMng.hasExperienceVip = true;
        GameCenter.investmentMng.C2S_RequestUseVipCard(2117);//永久会员卡
        GameCenter.uIMng.HideGUI(GUIType.VIPEXPERIENCEWND);
    }
}
