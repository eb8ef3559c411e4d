/*
 * Login notice popup on the TIP layer: while bound, it listens to loginNoticeMng's notice event
 * and shows the text, and the close button hides it through uIMng.
 */
using System;
using UnityEngine;

public class LoginNoticeWnd : GUIBase
{
    public UILabel contentLabel = null;
    public UIButton closeBtn = null;

    void Awake()
    {
        this.mutualExclusion = false;
        this.Layer = GUIZLayer.TIP;

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = OnClickClose;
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
        if (_bind)
        {
            GameCenter.loginNoticeMng.OnNoticeUpdateEvent += ShowNotice;
        }
        else
        {
            GameCenter.loginNoticeMng.OnNoticeUpdateEvent -= ShowNotice;
        }
    }

    public void OnClickClose(GameObject _go)
    {
        GameCenter.uIMng.HideGUI(GUIType.LOGINNOTICE);
    }

    public void ShowNotice(string notice)
    {
        if (contentLabel != null)
        {
            contentLabel.text = string.Empty;
            // Turns literal backslash-n pairs in the notice text into real line breaks.
            contentLabel.text = notice.Replace("\\n", "\n");
        }
    }
}
