/*
 * Fills one entry of the trial list from the group config and the player's trial progress. SetData
 * is called per row with a 1-based group id and a click callback. It writes the name and
 * description, picks an unlocked or locked look from the player's level and, when the entry is
 * unlocked, shows free entries and the VIP extra-entry state and wires the VIP purchase button.
 * The entry's click always ends up with the supplied callback and the group config as its
 * parameter, which is null when the config is missing. The diamond price is read once in Awake.
 */
using UnityEngine;

public class TrialFarmMainUI : MonoBehaviour
{
    public UILabel trialName;
    public UILabel intoNum;//免费进入次数
    protected int freeIntoNum;
    public GameObject vipObj;
    public UILabel vipLevLab;
    public UILabel vipTimeLab;
    public GameObject noVipObj;
    public GameObject vipBuyBtn;
    public UILabel openLev;
    public UILabel des;
    public UITexture pic;
    public GameObject noOpen;
    public GameObject opening;
    public GameObject rewardDoubelObj;//奖励翻倍显示

    /// <summary>
    /// Progress record looked up by trialId; its ServerFreeNum and VipFreeNum feed the labels and
    /// the purchase check.
    /// </summary>
    private TrialFarmInfo curInfo;
    public GameObject trialFarmMainObj;
    public GameObject effect;
    protected GameObject prefab;

    private void Awake()
    {
        // diamondNum keeps its default 0 when this parameter is not configured, and that value is
        // what the purchase prompt shows.
        ParaConfigRef diamondpara = ConfigMng.Instance.GetParaRef(1069);//vip钻石购买
        if (diamondpara != null)
        {
            diamondNum = diamondpara.val;
        }
    }

    public void SetData(int _id, UIEventListener.VoidDelegate _callback)
    {
        TrialsRef refData = ConfigMng.Instance.GetTrialsGroupRef(_id);  
        // curInfo stays null when the group is not configured.
        curInfo = refData != null ? GameCenter.trialFarmMng.GetTrialFarmInfoById(refData.trialId) : null;
        if (refData != null)
        {
            if (trialName != null)
            {
                // [b] is NGUI bold markup, so the name and description render bold.
                trialName.text = "[b]" + refData.trialName;
            }

			if (des != null)
			{
				des.text =  "[b]" +  refData.trialDes;
			}

            if (noOpen != null)
            {
                noOpen.SetActive(false);
            }
            if (opening != null)
            {
                opening.SetActive(true);
            }

            // The collider starts disabled and is enabled again only in the unlocked branch, so a
            // locked entry cannot be clicked.
            BoxCollider col = trialFarmMainObj.GetComponent<BoxCollider>();
            if (col != null)
            {
                col.enabled = false;
            }
            // A progress entry of 0 is added for this group while the dictionary holds fewer
            // entries than the id: with 2 entries and _id 3, key 3 is added; with 3 entries,
            // nothing is added.
            if (GameCenter.trialFarmMng.ClientGuideDic.Count == 0 || GameCenter.trialFarmMng.ClientGuideDic.Count < _id)//保存模式选择引导步数
            {
                GameCenter.trialFarmMng.ClientGuideDic.Add(_id, 0);

            }

            //奖励翻倍图片预设
            if (rewardDoubelObj != null)
            {
                rewardDoubelObj.SetActive(false);
            }

            if (GameCenter.mainPlayerMng.MainPlayerInfo.Level >= refData.openLevel)//p判断当前等级
            {
                if (rewardDoubelObj != null)
                {
                    // The double-reward marker needs an active double-reward activity and a
                    // trialId other than 1. It was set hidden above, so a locked entry never shows
                    // it.
                    rewardDoubelObj.SetActive(refData.trialId != 1 && GameCenter.gmActivityMng.CurHasRewardDoubleAct());
                }
                

                if (openLev != null)
                {
                    openLev.gameObject.SetActive(false);
                }
                
                // Unlocked entries use the coloured shader; locked ones switch to the grey variant
                // below.
                pic.shader = Shader.Find("Unlit/Transparent Colored");
                if (intoNum != null)
                {
                    intoNum.gameObject.SetActive(true);
                    // Renders "(free/total)" with NGUI colour tags: 2 free entries of 5 shows as
                    // (2/5), with the first number in its own colour.
                    intoNum.text =
                        "([DC5839FF]" +
                        curInfo.ServerFreeNum +
                        "[F0E0C8FF]/" +
                        refData.intoNum +
                        ")";
                }
                if(col != null)
                    col.enabled = true;
                if (vipObj != null)
                {
                    vipObj.SetActive(true);
                }

                // vipAddNum keeps its previous value when there is no VIP config for the current
                // VIP level.
                VIPexpRef viprefData = ConfigMng.Instance.GetVipRef(GameCenter.mainPlayerMng.MainPlayerInfo.VipLev);
                if (viprefData != null)
                {
                    vipAddNum = viprefData.exDungeonTimes;
                }

                if (GameCenter.mainPlayerMng.MainPlayerInfo.VipIsActive && GameCenter.mainPlayerMng.MainPlayerInfo.VipLev >= GameCenter.trialFarmMng.trialsViplev)
                {
                    if (vipLevLab != null)
                    {
                        vipLevLab.text = GameCenter.mainPlayerMng.MainPlayerInfo.VipLev.ToString();
                    }
                    if (vipTimeLab != null)
                    {
                        vipTimeLab.gameObject.SetActive(true);
                        // Remaining VIP entries are the level's extra times minus those already
                        // used: 3 extra with 1 used shows "2".
                        vipTimeLab.text = (vipAddNum - curInfo.VipFreeNum).ToString();
                    }

                    if (noVipObj != null)
                    {
                        noVipObj.SetActive(false);
                    }
                }
                else
                {
                    if (vipLevLab != null)
                    {
                        vipLevLab.text = GameCenter.trialFarmMng.trialsViplev.ToString();
                    }

                    if (vipTimeLab != null)
                    {
                        vipTimeLab.gameObject.SetActive(false);
                    }

                    if (noVipObj != null)
                    {
                        noVipObj.SetActive(true);
                    }
                }

                if (vipBuyBtn != null)
                {
                    // The handler reads vipAddNum and curInfo when it is clicked, not when it is
                    // assigned, so it uses whatever the latest SetData stored. Assigning with =
                    // also replaces the handler from an earlier call.
                    UIEventListener.Get(vipBuyBtn).onClick = x => 
                    {
                        if (GameCenter.mainPlayerMng.MainPlayerInfo.VipIsActive)
                        {
                            if (GameCenter.mainPlayerMng.MainPlayerInfo.VipLev >= GameCenter.trialFarmMng.trialsViplev)
                            {
                                // Only a positive remaining count opens the confirm prompt with
                                // the price and trial name. Confirming requests one extra entry
                                // for this trial; cancelling does nothing.
                                if (vipAddNum - curInfo.VipFreeNum > 0)
                                {
                                    GameCenter.messageMng.AddClientMsg(1062, new string[]{ diamondNum.ToString(), refData.trialName }, (obj) =>
                                    {
                                        GameCenter.trialFarmMng.C2S_ResquestVipBuyTimes(VipBuyType.Trials, refData.trialId, 1);
                                    }, (obj) =>
                                    {
                                    }
                                    );
                                }
                                else
                                {
                                    GameCenter.messageMng.AddClientMsg(1064);
                                }
                            }
                            else
                            {
                                // An inactive VIP or a VIP level below trialsViplev both lead to
                                // the VIP page of the recharge window instead.
                                GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.VIPMENBER, GUIType.NONE);
                            }
                        }
                        else
                        {
                            GameCenter.uIMng.SwitchToUI(GUIType.NEWRECHARGEWND, SubGUIType.VIPMENBER, GUIType.NONE);
                        }
                    };
                }
            }
            else //判断当前等级不够。
            {
                if (openLev != null)
                {
                    openLev.gameObject.SetActive(true);
                    openLev.text =  "[b]" + refData.openLevel.ToString();
                }
                if (intoNum != null)
                {
                    intoNum.gameObject.SetActive(false);
                }

                pic.shader = Shader.Find("Unlit/Transparent Colored Gray");
                if(col != null)
                    col.enabled = false;

                if (vipObj != null)
                {
                    vipObj.SetActive(false);
                }
            }
        }
        else
        {
            Debug.LogError("试炼场组表中找不到id为：" + _id + " 的配置");
        }

        // Removing the callback before adding it keeps a single registration when SetData runs
        // again for the same row. The parameter carries the config that the callback reads back.
        UIEventListener.Get(trialFarmMainObj).onClick -= _callback;
        UIEventListener.Get(trialFarmMainObj).onClick += _callback;
        UIEventListener.Get(trialFarmMainObj).parameter = refData;
    }


    /// <summary>
    /// Diamond price shown in the purchase prompt, set in Awake.
    /// </summary>
    protected float diamondNum;
    /// <summary>
    /// Extra VIP entries for the player's VIP level, stored by SetData and read by the purchase
    /// handler.
    /// </summary>
    protected int vipAddNum;
}
