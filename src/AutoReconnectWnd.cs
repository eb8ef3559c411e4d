/*
 * Reconnect prompt window: opening it schedules a reconnect to the queue server after oneTime
 * seconds, and each report that the connection is up triggers a login request. Awake drops any
 * live connection first, so the reconnect starts from a closed connection. The state handler is
 * attached and detached through HandEvent.
 */
using UnityEngine;

/// <summary>
/// 断线重连提示框
/// </summary>
public class AutoReconnectWnd : GUIBase
{
    public float ConnectedShowTime = 60f;
    public float oneTime = 2.7f;
    public AutoReconnectWnd()

    {
    }

    void Awake()
    {
        mutualExclusion = true;
        Layer = (GUIZLayer)GUIDepth.ALERTMESSGAE;
        if (GameCenter.instance.IsConnected)
        {
            NetMsgMng.ConectClose();
        }
    }

    /// <summary>
    /// 打开 oneTime 秒后重连原来的服务器(重连中)，连上后重新登录；角色列表回来后 LoginMng 直接进入原来的角色，
    /// 回到同一场景时 GameCenter 不再加载(C2S_EnterSceneSucceed(false))并关闭本界面
    /// </summary>
    protected override void OnOpen()
    {
        base.OnOpen();
        // Invoke finds the method by its name string, so renaming Reconnect breaks the call
        // silently; with the default 2.7 the reconnect starts 2.7 seconds after opening.
        Invoke("Reconnect", oneTime);
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind) GameCenter.OnConnectStateChange += OnConnectStateChange;
        else GameCenter.OnConnectStateChange -= OnConnectStateChange;
    }

    void Reconnect()
    {
        // The reconnecting flag is set before the queue server connect is issued.
        GameCenter.instance.IsReConnecteding = true;
        GameCenter.loginMng.C2S_ConectQueueServer(GameCenter.loginMng.Quaue_IP, GameCenter.loginMng.Quaue_port);
    }

    void OnConnectStateChange(bool _isConnect)
    {
        // Only a connected state sends a login; disconnect notifications are ignored.
        if (_isConnect) GameCenter.loginMng.C2S_Login();
    }

    void OtherOperator(bool _flag)
    {
        if (true == _flag)
        {
        }
        else
        {
            if (null != GameCenter.newbieGuideMng)
            {
                // 跳过新手引导
                GameCenter.newbieGuideMng.SkipGuideOperator();
            }
        }

        if (null != GameCenter.curMainPlayer)
        {
            // 设置主控角色为普通模式
            GameCenter.curMainPlayer.GoNormal();
        }
    }
}
