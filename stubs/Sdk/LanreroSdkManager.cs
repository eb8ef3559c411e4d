// Stand-in for the platform sign-in and billing SDK (LanreroSdkManager). It never logs anybody in by itself: a login
// request waits until a test answers it with AnswerLogin. A payment request (U3dToSdk) is only recorded, so nothing is ever
// paid. Sent keeps each request.
using System.Collections.Generic;
using UnityEngine;

public class LanreroSdkManager
{
    static LanreroSdkManager instance;
    public static LanreroSdkManager Instance { get { return instance ?? (instance = new LanreroSdkManager()); } }

    public bool inited, loggedIn;
    public string sourceId = "0", appVersion = "";
    public readonly List<string> Sent = new List<string>();
    string loginObject, loginMethod;

    public void InitSdk() { inited = true; Sent.Add("InitSdk"); }

    // The answer goes to the method of the named object, as the platform sends it, once a test calls AnswerLogin.
    public void UsrLogin(string objectName, string method)
    {
        loginObject = objectName;
        loginMethod = method;
        Sent.Add("UsrLogin");
    }

    // A test's own sign-in: the reply the game reads ("device id,device number,user id,user name,source id,token").
    public bool AnswerLogin(string reply)
    {
        GameObject go = loginObject == null ? null : GameObject.Find(loginObject);
        if (go == null) return false;
        loggedIn = true;
        go.SendMessage(loginMethod, reply, SendMessageOptions.DontRequireReceiver);
        return true;
    }

    public void UsrLogout() { loggedIn = false; Sent.Add("UsrLogout"); }
    public void UsrLogout1() { loggedIn = false; Sent.Add("UsrLogout1"); }

    public void UsrEnterGame(string accountId, string serverName, ulong roleId, string roleName, int level, string job, string guildId,
        string vipLevel, string power, string platformId, int camp, int createTime)
    {
        Sent.Add("UsrEnterGame " + roleId + " " + roleName + " " + level);
    }

    public string GetSourceId() { return sourceId; }
    public string GetAppVersion() { return appVersion; }

    public void SetNotificationInfos(int type, string time, string title, string text) { Sent.Add("SetNotificationInfos " + type + " " + time); }

    public void U3dToSdk(int code, string param) { Sent.Add("U3dToSdk " + code + " " + param); }
}
