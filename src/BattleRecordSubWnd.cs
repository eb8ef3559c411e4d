/*
 * Sub-window whose close button, wired in Awake, closes it; it binds no events of its own.
 */
using UnityEngine;

public class BattleRecordSubWnd : SubWnd {
    //{
    //"closeBtn": 关闭
    //}

    public UIButton closeBtn;
    public UILabel recordLabel;

    void Awake()
    {
        // Assigning onClick replaces any earlier handler rather than adding to it.
        UIEventListener.Get(closeBtn.gameObject).onClick = OnClickClose;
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
        }
        else
        { 
        }
    }

    /// <summary>
    /// 点击关闭按钮
    /// </summary>
    /// <param name="_obj"></param>
    void OnClickClose(GameObject _obj)
    {
        CloseUI();
    }

    void Refresh()
    {
        recordLabel.text = "[F26354]";
        recordLabel.text = "[A4E66F]";
    }
}
