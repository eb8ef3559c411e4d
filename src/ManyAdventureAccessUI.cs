/*
 * Drives one tile in the many-activities list: from a ManyActivitiesRef it shows an unlocked or
 * locked panel with name, description and picture, and on click it switches to the window for the
 * row's activity type. Setting ManyCurRef stores the ref and its type and runs FillInfo, which
 * computes the open flag from systemIdOne and ends with Refresh. Refresh updates the instance
 * control and counter text by type, and it runs again on FucntionProcessDicEvent while the tile is
 * enabled. OnClickAccess relies on the flag and type left by FillInfo, and it records no next
 * window before switching.
 */
using System;
using UnityEngine;

public class ManyAdventureAccessUI : MonoBehaviour
{
    #region 控件
    public GameObject close;
    public UITexture closeTexture;
    public UILabel lockLabel;
    public UILabel lockDes;
    public UILabel nameLock;
    public GameObject open;
    public UILabel countNum;
    public UILabel nameLabel;
    public UILabel openDes;
    public UITexture openTexture;
    public UIInstanceCtrl uiInstanceCtrl;
    #endregion

    #region Field
    /// <summary>
    /// Unlock state from JugeIsFunOpen; false until a ref is assigned, so clicks before then return
    /// early.
    /// </summary>
    protected bool flag;
    protected ManyActivitiesRef manycurRef;
    protected ManyAdventureType type;
    protected int instanceId;
    #endregion

    public ManyActivitiesRef ManyCurRef
    {
        set
        {
            // value must not be null: function is read here before FillInfo checks for null.
            manycurRef = value;
            type = (ManyAdventureType)manycurRef.function;
            FillInfo();
        }
    }
    void Awake()
    {
        UIEventListener.Get(gameObject).onClick = OnClickAccess;
    }

    private void OnEnable()
    {

        GameCenter.mainPlayerMng.FucntionProcessDicEvent += Refresh;
    }

    private void OnDisable()
    {

        GameCenter.mainPlayerMng.FucntionProcessDicEvent -= Refresh;

    }

    protected void FillInfo()
    {
        if (manycurRef == null)
        {
            Debug.LogError("curRef为空");
            return;
        }
        instanceId = manycurRef.instanceId;
        flag = JugeIsFunOpen();
        if (open != null)
        {
            open.SetActive(flag);
            if (nameLabel != null)
            {
                nameLabel.text = manycurRef.name;
            }
            if (openDes != null)
            {
                // Config text holds a literal backslash-n pair, and replacing it gives a real
                // CRLF, so "Line1\nLine2" typed that way shows on two lines; lockDes below gets
                // the same conversion.
                openDes.text = manycurRef.des.Replace("\\n", "\r\n");
            }
        }
        if (close != null)
        {
            close.SetActive(!flag);
            if (nameLock != null)
            {
                nameLock.text = manycurRef.name;
            }
            if (lockLabel != null)
            {
                lockLabel.text = manycurRef.opendes;
            }
            if (lockDes != null)
            {
                lockDes.text = manycurRef.des.Replace("\\n", "\r\n");
            }
        }

        // The same texture is loaded into whichever panel is active: an unlocked tile fills
        // openTexture and a locked one fills closeTexture.
        if (open.activeSelf)
        {
            Texture resource = exResources.GetResource(ResourceType.TEXTURE, manycurRef.pic) as Texture;
            if (resource != null)
            {
                if (openTexture != null)
                {
                    openTexture.mainTexture = resource;
                }
                resource = null;
            }
            else
            {
                Debug.LogError("找不到名为" + manycurRef.pic + "的图片预制");
            }
        }
        if (close.activeSelf)
        {
            Texture resource = exResources.GetResource(ResourceType.TEXTURE, manycurRef.pic) as Texture;
            if (resource != null)
            {
                if (closeTexture != null)
                {
                    closeTexture.mainTexture = resource;
                }
                resource = null;
            }
            else
            {
                Debug.LogError("找不到名为" + manycurRef.pic + "的图片预制");
            }
        }
        Refresh();
	
    }

    protected void OnClickAccess(GameObject _obj)
    {
        // Locked tiles log and return without switching.
        if (!flag)
        {
            Debug.LogError("当前的功能为开启");
            return;
        }
        // Every case that opens a window passes MANYACTIVITIES as its final SwitchToUI argument;
        // None and unlisted types open nothing.
        switch (type)
        {
            case ManyAdventureType.None:
                break;

            case ManyAdventureType.OpenWildbossWnd:
                GameCenter.uIMng.SwitchToUI(GUIType.WILDBOSS, SubGUIType.WOLRDWILDBOSS, GUIType.MANYACTIVITIES);// 【附加参数，界面类型】
                break;
            case ManyAdventureType.BATTLEFIELD:
                GameCenter.uIMng.SwitchToUI(GUIType.BATTLEFIELD, GUIType.MANYACTIVITIES);
                break;
            case ManyAdventureType.DEVILPLAYERWND:
                // An empty devilPlayerList opens the team window; with any entries, the player
                // window opens instead.
                if (GameCenter.devilTeamMng.devilPlayerList.Count == 0)
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.DEVILTEAMWND, GUIType.MANYACTIVITIES);

                }
                else
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.DEVILPLAYERWND, GUIType.MANYACTIVITIES);
                }
                break;
            case ManyAdventureType.ANGELTRIAL:
                GameCenter.uIMng.SwitchToUI(GUIType.ANGELTRIAL, GUIType.MANYACTIVITIES);
                break;

            case ManyAdventureType.TOPPK:
                GameCenter.uIMng.SwitchToUI(GUIType.TOPPK,GUIType.MANYACTIVITIES);
                break;
            case ManyAdventureType.HONOURBATTLE:
                GameCenter.uIMng.SwitchToUI(GUIType.HONORBATTLE, GUIType.MANYACTIVITIES);
                break;
            case ManyAdventureType.ARENA:
                GameCenter.uIMng.SwitchToUI(GUIType.ARENE, GUIType.MANYACTIVITIES);
                break;
            case ManyAdventureType.CROSSSERVER:
                GameCenter.uIMng.SwitchToUI(GUIType.CROSSSERVERMAINWND, GUIType.MANYACTIVITIES);
                break;	
        }
    }

    protected void Refresh()
    {
        if (manycurRef != null)
        {
            instanceId = manycurRef.instanceId;
        }
        // countNum is hidden first and the cases only set its text; HONOURBATTLE and CROSSSERVER
        // have no case here, so they set neither text nor instance control.
        countNum.gameObject.SetActive(false);
        switch (type)
        {
            case ManyAdventureType.None:
                break;
            case ManyAdventureType.OpenWildbossWnd:
                SetUIInstanceCtrl(instanceId);
                countNum.text = GameCenter.mainPlayerMng.FuntoinProcess(FunctionTipTag.Boss);

                break;
            case ManyAdventureType.BATTLEFIELD:
                SetUIInstanceCtrl(instanceId);
                countNum.text = GameCenter.mainPlayerMng.FuntoinProcess(FunctionTipTag.FightPVP);
                break;
            case ManyAdventureType.DEVILPLAYERWND:
                SetUIInstanceCtrl(instanceId);
                countNum.text = GameCenter.mainPlayerMng.FuntoinProcess(FunctionTipTag.DEVILPLAYER);
                break;
            case ManyAdventureType.ANGELTRIAL:
                SetUIInstanceCtrl(instanceId);
                // ANGELTRIAL reads its progress from the CAMPACTIVE tag.
                countNum.text = GameCenter.mainPlayerMng.FuntoinProcess(FunctionTipTag.CAMPACTIVE);
                break;
            case ManyAdventureType.TOPPK:
                SetUIInstanceCtrl(instanceId);
                countNum.text = GameCenter.mainPlayerMng.FuntoinProcess(FunctionTipTag.TOPPK);
                break;
            case ManyAdventureType.ARENA:
                SetUIInstanceCtrl(instanceId);
                countNum.text = GameCenter.mainPlayerMng.FuntoinProcess(FunctionTipTag.Arena);
                break;

        }

    }
    /// <summary>
    /// The id is written whenever the control exists; AddToMng runs only for a non-zero id.
    /// </summary>
    protected void SetUIInstanceCtrl(int _id)
    {
        if (uiInstanceCtrl != null)
        {
            uiInstanceCtrl.instanceID = _id;
        }
        if (uiInstanceCtrl != null && uiInstanceCtrl.instanceID != 0)
        {
            uiInstanceCtrl.AddToMng();
        }
    }

    /// <summary>
    /// Only systemIdOne is checked; a null ref logs and returns true.
    /// </summary>
    protected bool JugeIsFunOpen()
    {
        if (manycurRef != null)
        {
            return GameCenter.mainPlayerMng.IsOpenFun((FunctionType)manycurRef.systemIdOne);
        }
        Debug.LogError("curRef为空:此时默认返回TRUE,如果出错不至于产生阻碍性BUG");
        return true;
    }

}
