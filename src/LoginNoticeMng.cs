/*
 * Holds a plain server-entry record and a login notice manager. CreateNew builds a new manager
 * only when GameCenter holds none; otherwise it runs UnRegist and then Init on the existing one.
 * OpenLoginNotice opens the login notice window and then hands the notice text to whoever
 * subscribed to OnNoticeUpdateEvent.
 */
using UnityEngine;
using System;

/// <summary>
/// 服务器选择数据
/// </summary>
public class ServerChoiceData
{
    public int serverID;
    public SeverStatusType serverStatus;
    public string serverPort;
    public string serverName;
    public string serverIP;

    public ServerChoiceData()
    { }

    public ServerChoiceData(int _id, string _name, SeverStatusType _status, string _ip, string _port)
    {
        serverID = _id;
        serverName = _name;
        serverStatus = _status;
        serverIP = _ip;
        serverPort = _port;
    }
}


/// <summary>
/// 登录界面公告管理
/// </summary>
public class LoginNoticeMng
{
    public Action<string> OnNoticeUpdateEvent;

    public LoginNoticeMng()
    { }

    public static LoginNoticeMng CreateNew()
    {
        if (GameCenter.loginNoticeMng == null)
        {
            LoginNoticeMng loginNoticeMng = new LoginNoticeMng();
            loginNoticeMng.Init();
            return loginNoticeMng;
        }
        //已有对象则重新初始化(释放内存再进入登录界面导致重加载出现异常)
        GameCenter.loginNoticeMng.UnRegist();
        GameCenter.loginNoticeMng.Init();
        return GameCenter.loginNoticeMng;
    }

    private void Init()
    {

    }

    private void UnRegist()
    {

    }

    /// <summary>
    /// 打开公告界面
    /// </summary>
    public void OpenLoginNotice(string notice)
    {
        // The window is generated before the event fires. With no subscriber, the notice text is
        // simply dropped.
        GameCenter.uIMng.GenGUI(GUIType.LOGINNOTICE, true);

        if (OnNoticeUpdateEvent != null)
            OnNoticeUpdateEvent(notice);
    }
}
