/*
 * Runs the phone-binding window: it asks the server whether the account's phone is already bound
 * and which reward items come with binding, shows the bound or unbound panel, and fills a grid
 * with those rewards. The get-code button asks the server to send a code to the typed number, and
 * the confirm button submits that code. The confirm button only acts after a code request has
 * succeeded. A 60-second cooldown is kept in GameCenter.commonRewardMng.SynchroTime, so closing
 * and reopening the window continues the countdown. Each request is a coroutine that builds a
 * signed query, waits for the WWW reply, and reads its JSON ErrorCode, Data and ErrorMsg fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using LitJson;
using UnityEngine;


public class BindMobileWnd : GUIBase
{
    /// <summary>
    /// IsBind keeps these two panels opposite: when one is active the other is hidden, and either
    /// may be left unassigned.
    /// </summary>
    public GameObject noBindObj;
    public GameObject yesBindObj;

    public UIInput phoneNum;
    public UIInput verification;
    public UIButton getVerificationBtn;
    public GameObject getVerificationObj;
    public UILabel countDowmLab;
    public GameObject sureBtn;

    public UIGrid grid;

    protected string phone;
    protected string verificationNum;

    /// <summary>
    /// Set true only when the send-code reply has ErrorCode 0 and a non-null Data, and confirming a
    /// code is refused until then.
    /// </summary>
    protected bool getSucc;
    protected bool checkSucc;

    /// <summary>
    /// Taken from the Data.State flag of the bind-state reply, and forced to false when the reply
    /// has an error or no Data.
    /// </summary>
    protected bool isBind;

    /// <summary>
    /// Rebuilt from each bind-state reply, then turned into rewardList as preview EquipmentInfo
    /// entries for display.
    /// </summary>
    protected List<ItemValue> itemsList = new List<ItemValue>();
    private List<EquipmentInfo> rewardList = new List<EquipmentInfo>();

    /// <summary>
    /// Keyed by reward index 0..n-1 in the order the slots were spawned, which is what lets
    /// OnDestroy walk it with a plain counter.
    /// </summary>
    protected Dictionary<int, ItemUI> itemItems = new Dictionary<int, ItemUI>();

    void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;
        if (getVerificationBtn != null)
        {
            UIEventListener.Get(getVerificationBtn.gameObject).onClick = OnClickVerification;
        }
        if (sureBtn != null)
        {
            UIEventListener.Get(sureBtn.gameObject).onClick = OnClickCheckVerification;
        }

    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // The bind-state request starts first, and StartColdTime then restores any countdown still
        // running from an earlier code request.
        GetReward();      
        StartColdTime();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
    }

    void OnDestroy()
    {
        // Returns each spawned reward slot to the spawner so pooled ItemUI objects outlive this
        // window.
        for (int i = 0; i < itemItems.Count; i++)
        {
            if (itemItems[i] != null)
            {
                GameCenter.spawner.DespawnItemUI(itemItems[i]);
            }
        }
    }
   

    void OnClickVerification(GameObject go)
    {
        // Example: with CurTime 130 and SynchroTime 100, only 30 seconds have passed, so the click
        // is ignored.
        if (GameCenter.mainPlayerMng.CurTime - GameCenter.commonRewardMng.SynchroTime < 60)
        {
            return;
        }
        // The timestamp is stored before the request is sent, so even a failed request starts the
        // full 60-second cooldown.
        GameCenter.commonRewardMng.SynchroTime = GameCenter.mainPlayerMng.CurTime;
        StartColdTime();
        phone = phoneNum.value;
        if (phone != null)
        {
            Verification(phone);
        }
    }

    void OnClickCheckVerification(GameObject go)
    {

        verificationNum = verification.value;
        // Only submits when the earlier code request succeeded. A reply error on submit clears
        // getSucc, so a new code must be requested after that.
        if (getSucc && verificationNum != null)
        {
            CheckVerification(verificationNum);
        }
    }

    void Verification(string phone)
    {
        StartCoroutine(GetVerification(phone));
    }
    IEnumerator GetVerification(string phone)
    {
        // The signed text lists its parameters in alphabetical order, followed by a colon and a
        // fixed key. The Sign value is StrToMD5 of this text.
        string signMD = "Mobile=" + phone + "&UserId=" + GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID + ":SIGN_KEY_PLACEHOLDER";
        string wwwText = string.Empty;
        wwwText = string.Format("http://uc-msg.example/aut/codeMsg/sentCode?UserId={0}&Mobile={1}&Sign={2}", GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID, phone, StrToMD5(signMD));
        WWW www = new WWW(wwwText);

        yield return www;
        // The JSON is read only after the request finishes. The status is read as an int and the
        // message as a string.
        if (www.isDone)
        {
            JsonData jsonData = JsonMapper.ToObject(www.text);
            if ((int)jsonData["ErrorCode"] == 0)
            {
                if (jsonData["Data"] != null)
                {
                    getSucc = true;
                }
                else
                {
                    getSucc = false;
                }
            }
            else
            {
                string errorCode = (string)jsonData["ErrorMsg"];
                // Shows client message 491, filled with the server's error text.
                GameCenter.messageMng.AddClientMsg(491, new string[] { errorCode });
                getSucc = false;
            }
        }
    }

    void CheckVerification(string code)
    {
        StartCoroutine(GetCheckVerification(code));
    }
    IEnumerator GetCheckVerification(string code)
    {

        // When GameCenter.instance.isPlatform is false, the default "999" is kept, so the final id
        // looks like "999_12345" for UserId 12345.
        string sourceId = "999";
        if (GameCenter.instance.isPlatform)
        {
            sourceId = LanreroSdkManager.Instance.GetSourceId();
        }
        sourceId = sourceId + "_" + GameCenter.instance.UserId;

        // Fields are signed in alphabetical order, Code, GameUserId, Mobile, SvrNo, UserId, with
        // the same colon and key suffix as the send-code request.
        string signMD5 = "Code=" + code + "&GameUserId=" + sourceId + "&Mobile=" + phone + "&SvrNo=" + GameCenter.loginMng.Login_ID + "&UserId=" + GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID + ":SIGN_KEY_PLACEHOLDER";
        string wwwText = string.Empty;
        wwwText = string.Format("http://uc-msg.example/aut/codeMsg/vailcode?UserId={0}&Mobile={1}&Code={2}&Sign={3}&SvrNo={4}&GameUserId={5}", GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID, phone, code, StrToMD5(signMD5), GameCenter.loginMng.Login_ID, sourceId);
        WWW www = new WWW(wwwText);
        yield return www;
        if (www.isDone)
        {
            JsonData jsonData = JsonMapper.ToObject(www.text);
            if ((int)jsonData["ErrorCode"] == 0)
            {
                if (jsonData["Data"] != null)
                {
                    checkSucc = true;
                    GameCenter.messageMng.AddClientMsg(492);
                }
                else
                {
                    checkSucc = false;
                }
            }
            else
            {
                Debug.LogError("错误描述: " + (string)jsonData["ErrorMsg"]);
                getSucc = false;
                GameCenter.messageMng.AddClientMsg(491, new string[] { (string)jsonData["ErrorMsg"] });
            }
            // The panel choice follows getSucc. ErrorCode 0 leaves it as the code request set it,
            // so the bound panel shows, while an error clears it and shows the unbound panel.
            IsBind(getSucc);
        }
    }

    void IsBind(bool bind)
    {
        if (bind)
        {
            if (yesBindObj != null)
            {
                yesBindObj.SetActive(true);
            }
            if (noBindObj != null)
            {
                noBindObj.SetActive(false);
            }
        }
        else
        {
            if (yesBindObj != null)
            {
                yesBindObj.SetActive(false);
            }
            if (noBindObj != null)
            {
                noBindObj.SetActive(true);
            }
        }
    }

    void GetReward()
    {
        StartCoroutine(GetGetReward());
    }
    IEnumerator GetGetReward()
    {
        string sourceId = "999";
        if (GameCenter.instance.isPlatform)
        {
            sourceId = LanreroSdkManager.Instance.GetSourceId();
        }
        sourceId = sourceId + "_" + GameCenter.instance.UserId;
        // The bind-state request signs only the combined source and user id.
        string signMDReward = "UserId=" + sourceId + ":SIGN_KEY_PLACEHOLDER";
        string wwwText = string.Empty;
        wwwText = string.Format("http://uc-msg.example/aut/codeMsg/checkMobile?UserId={0}&Sign={1}"
            , sourceId, StrToMD5(signMDReward));

        WWW www = new WWW(wwwText);

        yield return www;
        // Cleared before the reply is checked, so a failed reply leaves no stale rewards to
        // display.
        itemsList.Clear();
        if (www.isDone)
        {
            JsonData jsonData = JsonMapper.ToObject(www.text);
            if ((int)jsonData["ErrorCode"] == 0)
            {
                if (jsonData["Data"] != null)
                {
                    // Each element of Data.items supplies id and num, which become eid and count.
                    // A missing items array leaves the list empty.
                    isBind = (bool)jsonData["Data"]["State"];

                    if (jsonData["Data"]["items"] != null)
                    {
                        for (int i = 0; i < jsonData["Data"]["items"].Count; i ++)
                        {
                            ItemValue items = new ItemValue();
                            items.eid = (int)jsonData["Data"]["items"][i]["id"];
                            items.count = (int)jsonData["Data"]["items"][i]["num"];
                            itemsList.Add(items);
                        }
                    }
                }
                else
                {
                    isBind = false;
                }
            }
            else
            {
                isBind = false;
            }
            // The panel and grid update only once the request is done.
            IsBind(isBind);
            Refresh();
        }
    }
    void Refresh()
    {
        // With no reward items, nothing is spawned and the grid is only repositioned.
        if (itemsList.Count > 0)
        {
            rewardList.Clear();
            for (int i = 0; i < itemsList.Count; i ++)
            {
                rewardList.Add(new EquipmentInfo(itemsList[i].eid, itemsList[i].count, EquipmentBelongTo.PREVIEW));
            }

            for (int i = 0; i < rewardList.Count; i++)
            {
                EquipmentInfo _info = rewardList[i];

                // An index that already has a slot keeps its old ItemUI and is not refilled with
                // the new info.
                if (!itemItems.ContainsKey(i))
                {
                    ItemUI _itemUI = GameCenter.spawner.SpawnItemUI(grid.transform, Vector3.zero, Vector3.one, true);
                    _itemUI.FillInfo(_info);
                    itemItems.Add(i, _itemUI);
                }
            }
        }
        //容器常规刷新接口

        if (grid != null)
        {
            grid.Reposition();
        }
    }

    protected void StartColdTime()
    {
        // The remaining time is 60 minus the seconds since the last code request. For example,
        // CurTime 130 and SynchroTime 100 give 30, which disables the button and shows "30".
        int coldTime = 60 - (GameCenter.mainPlayerMng.CurTime - GameCenter.commonRewardMng.SynchroTime);

        if (coldTime > 0)
        {
            getVerificationBtn.isEnabled = false;
            countDowmLab.text = coldTime.ToString();
            countDowmLab.gameObject.SetActive(true);
            getVerificationObj.SetActive(false);
            StartCoroutine(BtnColdTime(coldTime));
        }
        else
        {
            getVerificationBtn.isEnabled = true;
            countDowmLab.gameObject.SetActive(false);
            getVerificationObj.SetActive(true);
        }
    }

    /// <summary>
    /// Waits one second and lowers the count. While time remains it calls StartColdTime, which
    /// works the value out again from the clock and starts a new coroutine, so the countdown is a
    /// chain of one-second coroutines.
    /// </summary>
    IEnumerator BtnColdTime(int _time)
    {
        yield return new WaitForSeconds(1f);
        _time -= 1;

        if (_time > 0)
        {
            countDowmLab.text = _time.ToString();
            countDowmLab.gameObject.SetActive(true);
            getVerificationObj.SetActive(false);
            StartColdTime();
        }
        else
        {         
            getVerificationBtn.isEnabled = true;
            countDowmLab.gameObject.SetActive(false);
            getVerificationObj.SetActive(true);
            StopCoroutine("BtnColdTime");
        }
    }

    /// <summary>
    /// Trims the text and encodes it with Encoding.Default before hashing. Each of the 16 MD5 bytes
    /// becomes two lowercase hex digits, giving a 32-character signature.
    /// </summary>
    protected string StrToMD5(string _str)
    {
        byte[] buffBase64 = System.Text.Encoding.Default.GetBytes(_str.Trim());

        MD5 md5Hash = new MD5CryptoServiceProvider();
        byte[] data = md5Hash.ComputeHash(buffBase64);
        string stringByte = string.Empty;
        for (int i = 0; i < data.Length; i++)
        {
            stringByte += data[i].ToString("x2");
        }

        return stringByte.ToLower();
    }
}
