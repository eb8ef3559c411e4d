/*
 * Exit confirmation window. Awake makes it non-exclusive on the tip layer and wires the buttons:
 * yes exits the game through GameCenter, no closes the window via TryClose.
 */
using UnityEngine;

/// <summary>
/// 退出界面(GUIType.QUITWND)：非平台版按返回键(Escape)时 GameCenter.SdkExit 打开它；确定退出游戏，取消关闭界面。
/// </summary>
public class QuitWnd : GUIBase
{
    public GameObject yesBtn;
    public GameObject noBtn;

    void Awake()
    {
        mutualExclusion = false;
        Layer = GUIZLayer.TIP;
        if (yesBtn != null) UIEventListener.Get(yesBtn).onClick = OnClickYes;
        if (noBtn != null) UIEventListener.Get(noBtn).onClick = TryClose;
    }

    void OnClickYes(GameObject _obj)
    {
        GameCenter.instance.GameExit();
    }
}
