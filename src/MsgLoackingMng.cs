using System.Collections.Generic;

/// <summary>
/// 消息锁: 每个等待回应的请求一把锁, 以序列号为键. NetMsgMng.SendMsg 加锁, 回应的 seq 相同时
/// MsgHander.ProcComand 解锁; LoginWnd 和 GameCenter 也用它等网页请求, 平台登录和连接.
/// 有锁时显示等待界面 (WAIT), 锁全部解开时关闭.
/// </summary>
public class MsgLoackingMng
{
    protected List<int> serializeList = new List<int>();

    public static MsgLoackingMng CreateNew()
    {
        return new MsgLoackingMng();
    }

    /// <param name="_isLock">true 加锁, false 解锁</param>
    /// <param name="_isConnect">是否是 waitConnect 的连接锁; 连接锁与请求锁一样显示等待界面</param>
    public void UpdateSerializeList(int _serializeID, bool _isLock, bool _isConnect)
    {
        if (_isLock)
        {
            if (!serializeList.Contains(_serializeID))
            {
                serializeList.Add(_serializeID);
                if (serializeList.Count == 1)
                {
                    GameCenter.uIMng.GenGUI(GUIType.WAIT, true);
                }
            }
        }
        else if (serializeList.Remove(_serializeID) && serializeList.Count == 0)
        {
            GameCenter.uIMng.HideGUI(GUIType.WAIT);
        }
    }

    /// <summary>清掉所有锁 (回登录时)</summary>
    public void CleanSerializeList()
    {
        if (serializeList.Count > 0)
        {
            serializeList.Clear();
            GameCenter.uIMng.HideGUI(GUIType.WAIT);
        }
    }
}
