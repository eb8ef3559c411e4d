// Stand-in for the platform sign-in and billing SDK (LanreroSdkManager). It never logs anybody in: a login request is
// only recorded. A payment request (U3dToSdk) is only recorded, so nothing is ever paid. Sent keeps each request.
using System.Collections.Generic;

public class LanreroSdkManager
{
    static LanreroSdkManager instance;
    public static LanreroSdkManager Instance { get { return instance ?? (instance = new LanreroSdkManager()); } }

    public string sourceId = "0", appVersion = "";
    public readonly List<string> Sent = new List<string>();

    public void InitSdk() { Sent.Add("InitSdk"); }

    public void UsrLogin(string objectName, string method) { Sent.Add("UsrLogin"); }

    public void UsrLogout() { Sent.Add("UsrLogout"); }
    public void UsrLogout1() { Sent.Add("UsrLogout1"); }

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
