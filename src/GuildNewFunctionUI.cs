/*
 * Drives one guild function row. SetData fills the icon, name and description from a
 * GuildFunctionRef and calls Hide to switch off every status object. It then turns back on the
 * button or label that fits the record's type, guild membership, position, guild ranking and open
 * conditions. Last, it binds the whole row's click to the caller's callback with the record as
 * parameter. openBtn and receiveBtn, bound in Awake, act on the stored refData: open navigates
 * through sevenTargetMng using the record's sysId, and receive requests the rank reward.
 */
using UnityEngine;

public class GuildNewFunctionUI : MonoBehaviour
{
    /// <summary>
    /// 公会功能的图标
    /// </summary>
    public UISprite icon;
    /// <summary>
    /// 公会功能名称
    /// </summary>
    public UILabel functionName;
    /// <summary>
    /// 公会功能描述
    /// </summary>
    public UILabel desLab;
    /// <summary>
    /// 整个的GameObject
    /// </summary>
    public GameObject wholeObj;
    /// <summary>
    /// 前往
    /// </summary>
    public GameObject openBtn;
    /// <summary>
    /// 领取
    /// </summary>
    public GameObject receiveBtn;
    /// <summary>
    /// 功能开放表里的数据
    /// </summary>
    protected GuildFunctionRef refData;
    /// <summary>
    /// 只有军团长才能领取显示的提示文字
    /// </summary>
    public GameObject chairmanOpenObj;
    /// <summary>
    /// 系统未开启显示的文字
    /// </summary>
    public GameObject systemNoOpenObj;
    /// <summary>
    /// 不能领取的文字
    /// </summary>
    public GameObject canNotReceiveObj;
    /// <summary>
    /// 已经领取的文字
    /// </summary>
    public GameObject hasReceive;
    /// <summary>
    /// Set by SetData; GuildNewFunctionWnd.RefreshFunctionItem switches on this value when the row
    /// is clicked.
    /// </summary>
    public int index = 0;
    /// <summary>
    /// 未排名的文字
    /// </summary>
    public GameObject noRankObj;
    /// <summary>
    /// 公会副本的文字
    /// </summary>
    public UILabel dungeonOpenLev;

    void Awake()
    {
        if (openBtn != null)
        {
            UIEventListener.Get(openBtn.gameObject).onClick = OnClickOpenWnd;
        }
        if (receiveBtn != null)
        {
            UIEventListener.Get(receiveBtn.gameObject).onClick = OnClickReceive;
        }
    }

    /// <summary>
    /// 初始化公会功能的信息
    /// </summary>
    public void SetData(GuildFunctionRef _refData, UIEventListener.VoidDelegate _callback, int index)
    {
        // index and refData are assigned before the null check. A null record therefore clears
        // refData, and both buttons then return without doing anything.
        this.index = index;
        refData = _refData;
        if (refData != null)
        {
            if (icon != null)
            {
                icon.spriteName = refData.pic;
            }
            if (functionName != null)
            {
                functionName.text = refData.functionName;
            }
            // Hide must come first because most branches below only switch objects on, so a
            // previous SetData's state would otherwise remain. The collider is re-enabled here
            // because the OpenDungeon branch may have disabled it.
            Hide();
            BoxCollider rowCollider = GetComponent<BoxCollider>();
            if (rowCollider != null)
            {
                rowCollider.enabled = true;
            }
            //这里有一个排名的文字
            if (refData.type == GuildFunctionType.Receive)
            {
                if (desLab != null)
                { 
                    if(GameCenter.guildMng.GuildRanking == 0)
                    {
                        desLab.gameObject.SetActive(false);
                        if(noRankObj !=null)
                        {
                            noRankObj.SetActive(true);
                        }
                    }
                    else
                    {

                        desLab.gameObject.SetActive(true);
                        desLab.text = refData.text.Replace("#0#", GameCenter.guildMng.GuildRanking.ToString());
                        if (noRankObj != null)
                        {
                            noRankObj.SetActive(false);
                        }
                    }
                }
            }
            else
            {
                if (desLab != null)
                {
                    desLab.text = refData.text;
                }
            }
            //未加入公会则显示系统未开放
            if (GameCenter.mainPlayerMng.MainPlayerInfo.IsJoinedGuild)
            {
                //军团长额外处理一个领取工资的按钮出来
                if (refData.type == GuildFunctionType.Chairman)
                {
                    if (GameCenter.guildMng.MyGuildInfo.MyPosition == GuildMemPosition.CHAIRMAN)
                    {
                        if (GameCenter.guildMng.HasSendWages)
                        {
                            if (hasReceive != null)
                            {
                                hasReceive.SetActive(true);
                            }
                        }
                        else
                        {
                            if (openBtn != null)
                            {
                                openBtn.SetActive(true);
                            }
                        }
                    }
                    else
                    {
                        if (chairmanOpenObj != null)
                        {
                            chairmanOpenObj.SetActive(true);
                        }
                    }
                }

                if (refData.type == GuildFunctionType.OpenWnd)
                {
                    if (openBtn != null)
                    {
                        openBtn.SetActive(true);
                    }
                }

                // For a Receive row, ranking 0 shows canNotReceiveObj. A ranked guild shows
                // hasReceive if the reward was already taken, and receiveBtn otherwise.
                if (refData.type == GuildFunctionType.Receive)
                {

                    if (GameCenter.guildMng.GuildRanking == 0)
                    {
                        if (canNotReceiveObj != null)
                        {
                            canNotReceiveObj.SetActive(true);
                        }
                    }
                    else
                    {
                        if (GameCenter.guildMng.HasGuildRankReward)
                        {
                            if (hasReceive != null)
                            {
                                hasReceive.SetActive(true);
                            }
                        }
                        else
                        {
                            if (receiveBtn != null)
                            {
                                receiveBtn.SetActive(true);
                            }
                        }
                    }
                }

                //判断公会的等级，公会副本是否是关闭的
                if (refData.type == GuildFunctionType.OpenDungeon)
                {
                    // The parameter's val is compared with the guild level. With val 3 and guild
                    // level 2, dungeonOpenLev shows 3 and the row's collider is disabled so clicks
                    // are ignored; with guild level 3 or more, openBtn shows. A missing parameter
                    // leaves everything hidden.
                    ParaConfigRef refPara = ConfigMng.Instance.GetParaRef(920);
                    if (refPara != null)
                    {
                        if (refPara.val <= GameCenter.guildMng.MyGuildInfo.GuildLv)
                        {
                            if (openBtn != null)
                            {
                                openBtn.SetActive(true);
                            }
                        }
                        else
                        {
                            if (dungeonOpenLev != null)
                            {
                                dungeonOpenLev.gameObject.SetActive(true);
                                dungeonOpenLev.text = refPara.val.ToString();
                            }
                            GetComponent<BoxCollider>().enabled = false;
                        }
                    }

                }
                if (refData.type == GuildFunctionType.OpenHero)
                {
                    // Both openBtn and systemNoOpenObj are set in each branch, so the result
                    // depends only on IsOpenFun for Entourage.
                    if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Entourage, 1))
                    {
                        if (openBtn != null)
                        {
                            openBtn.SetActive(true);
                        }
                        if (systemNoOpenObj != null)
                        {
                            systemNoOpenObj.SetActive(false);
                        }
                    }
                    else
                    {
                        if (openBtn != null)
                        {
                            openBtn.SetActive(false);
                        }
                        if (systemNoOpenObj != null)
                        {
                            systemNoOpenObj.SetActive(true);
                        }
                    }

                }

                if (refData.type == GuildFunctionType.OpenTask)
                {
                    //首先确定玩家的等级
                    if (GameCenter.mainPlayerMng.MainPlayerInfo.Level >= 31)
                    {
                        if (openBtn != null)
                        {
                            openBtn.SetActive(true);
                        }
                        if (systemNoOpenObj != null)
                        {
                            systemNoOpenObj.SetActive(false);
                        }
                    }
                    else
                    {
                        if (openBtn != null)
                        {
                            openBtn.SetActive(false);
                        }
                        if (systemNoOpenObj != null)
                        {
                            systemNoOpenObj.SetActive(true);
                        }
                    }
                }
            }
            else
            {
                if (systemNoOpenObj != null)
                {
                    systemNoOpenObj.SetActive(true);
                }
            }
            // Removing the callback before adding it stops repeated SetData calls from stacking
            // handlers on wholeObj. The parameter carries the record to the callback.
            UIEventListener.Get(wholeObj).onClick -= _callback;
            UIEventListener.Get(wholeObj).onClick += _callback;
            UIEventListener.Get(wholeObj).parameter = _refData;
        }
    }
    /// <summary>
    /// Replaces any earlier click handler on this row's own GameObject with a wrapper; a null
    /// callback makes the click a no-op.
    /// </summary>
    public void Set(System.Action callback)
    {
        UIEventListener.Get(gameObject).onClick = (x) => 
        {
            if(callback != null)
            {
                callback();
            }
        };
    }

    /// <summary>
    /// 打开某个界面
    /// </summary>
    public void OnClickOpenWnd(GameObject _obj)
    {
        if (refData == null)
        {
            return;
        }
        // sysId is cast to FunctionType and passed together with sysIdTwo.
        GameCenter.sevenTargetMng.ActionToUI((FunctionType)refData.sysId, refData.sysIdTwo);
    }

    public void OnClickReceive(GameObject _obj)
    {
        if(refData == null)
        {
            return;
        }
        //领取排行榜奖励
        GameCenter.guildMng.C2S_RequestGotRankReward();
    }

    /// <summary>
    /// 隐藏掉所有其他相应的Object
    /// </summary>
    private void Hide()
    {
        // Resets every status object to hidden so that SetData can switch on only the relevant
        // ones.
        if (openBtn != null)
        {
            openBtn.SetActive(false);
        }
        if (receiveBtn != null)
        {
            receiveBtn.SetActive(false);
        }
        if (chairmanOpenObj != null)
        {
            chairmanOpenObj.SetActive(false);
        }
        if (systemNoOpenObj != null)
        {
            systemNoOpenObj.SetActive(false);
        }
        if (canNotReceiveObj != null)
        {
            canNotReceiveObj.SetActive(false);
        }
        if (hasReceive != null)
        {
            hasReceive.SetActive(false);
        }
        if (noRankObj != null)
        {
            noRankObj.SetActive(false);
        }
        if (dungeonOpenLev != null)
        {
            dungeonOpenLev.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 生成一个公会功能的物品
    /// </summary>
    public static GuildNewFunctionUI CreateNew(GuildNewFunctionUI _functionUIPrefab, GuildFunctionRef _info, Transform _parent)
    {

        // Clones the given prefab under _parent with zero local position and unit scale. The
        // caller fills it with SetData.
        GuildNewFunctionUI script = UnityEngine.Object.Instantiate(_functionUIPrefab) as GuildNewFunctionUI;
        script.transform.parent = _parent;
        script.transform.localPosition = Vector3.zero;
        script.transform.localScale = Vector3.one;
        script.gameObject.SetActive(true);
        return script;
    }
}
