/*
 * Alert-layer prompt whose re-login button, when assigned, clears GameCenter's reconnecting flag
 * and then sends the player back to the password login screen.
 */
using UnityEngine;

/// <summary>
/// 断线重连提示界面(GUIType.RECONNECT)：连接服务器 10 秒没有结果时 GameCenter 打开它(waitConnect 状态)；
/// 按钮回到登录界面重新登录。
/// </summary>
public class ReconnectWnd : GUIBase
{
    public GameObject reLoginBtn;

    void Awake()
    {
        mutualExclusion = true;
        Layer = (GUIZLayer)GUIDepth.ALERTMESSGAE;
        if (reLoginBtn != null) UIEventListener.Get(reLoginBtn).onClick = OnClickReLogin;
    }

    void OnClickReLogin(GameObject _obj)
    {
        GameCenter.instance.IsReConnecteding = false;
        GameCenter.instance.GoPassWord();
    }
}
