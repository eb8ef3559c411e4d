/*
 * Once it starts, switches to the login UI and requests page 1 of the server list. Each page
 * request runs as a coroutine: it builds a parameter string, signs it, sends an HTTP GET, then
 * passes the response text, or an empty string on error, to the login manager's event. A later
 * page is requested by calling GetServerInfo again.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// 登录阶段（login 状态里挂上）：打开登录界面，向登录网关要第一页服务器列表。
/// GetServerInfo 按页请求服务器列表，返回的 JSON 原样交给 loginMng.OnServerListEvent（登录界面据此刷新），
/// 请求失败时交空字符串。签名与白名单请求同样：按字母序的参数串加 ":SIGN_KEY_PLACEHOLDER" 取 MD5。
/// </summary>
public class LoginStage : GameStage
{
    protected void Start()
    {
        GameCenter.uIMng.SwitchToUI(GUIType.LOGIN);
        GetServerInfo(1);
    }

    public void GetServerInfo(int _page)
    {
        StartCoroutine(AskServerList(_page));
    }

    protected IEnumerator AskServerList(int _page)
    {
        bool isPlatform = GameCenter.instance.isPlatform;
        // Off-platform builds send source id "0".
        string sourceId = isPlatform ? LanreroSdkManager.Instance.GetSourceId() : "0";
        // The current time in milliseconds, included in both the query and the signed string.
        long time = DateTime.Now.Ticks / 10000;
        int gameID = GameCenter.instance.isInsideTest ? 17 : 22;
        // Production builds always use one gateway; internal test builds choose between two test
        // hosts depending on the platform flag.
        string host = !GameCenter.instance.isInsideTest ? "https://gate.gamesvc.example" : (isPlatform ? "http://test.gamesvc.example:9902" : "http://203.0.113.10:9090");
        // Parameters are written in alphabetical key order, and the same string is both signed and
        // sent, so adding a parameter means keeping that order.
        string param = "GameID=" + gameID + "&Page=" + _page + "&SourceID=" + sourceId + "&Time=" + time + "&UserID=" + GameCenter.instance.UserId;
        byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(param + ":SIGN_KEY_PLACEHOLDER"));
        // The signature is the lowercase hex of the MD5 digest, appended as the last query
        // parameter.
        WWW www = new WWW(host + "/rpc/handle?Act=GetServerList&" + param + "&Sign=" + Convert.ToHexString(hash).ToLower());
        yield return www;
        string text = string.IsNullOrEmpty(www.error) ? www.text : string.Empty;
        if (GameCenter.loginMng.OnServerListEvent != null)
        {
            GameCenter.loginMng.OnServerListEvent(text);
        }
    }
}
