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
        // Closes the link when the window wakes, but only if it still reports connected.
        if (GameCenter.instance.IsConnected)
        {
            NetMsgMng.ConectClose();
        }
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

        // Runs for either flag value; only a false flag also skips the newbie guide.
        if (null != GameCenter.curMainPlayer)
        {
            // 设置主控角色为普通模式
            GameCenter.curMainPlayer.GoNormal();
        }
    }
}
