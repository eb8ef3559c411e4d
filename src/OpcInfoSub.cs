/*
 * Fills the info page of another player's preview. When the preview manager raises
 * OnGotCurAskOpcInfo, RefreshAll looks up the rank config and stores CurAskPlayerInfo in
 * actorInfo. It then pushes that data into a PropertyWnd found in the scene, writes the bars and
 * text labels, and rebuilds the attribute list. Four attributes go to fixed PropUpUI fields, and
 * the rest, when their attribute config allows it, go to rows cloned from a template into a grid.
 * propertyDictionary remembers which tags already have a row, so later refreshes update rows
 * instead of adding duplicates. The PropertyWnd stays hidden until the preview manager reports
 * that the model has loaded.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
public class OpcInfoSub : SubWnd
{

    public UIProgressBar CurPlayerHp;
    public UIProgressBar CurPlayerExp;
    public UILabel occupationLable;
    public UILabel militaryLable;
    public UILabel ExpLable;
    public UILabel campLable;
    public UILabel praiseLable;
    public UILabel vipLevelLab;
    public UILabel lvLable;
    public UILabel guildLable;
    public UISprite militaryIcon;
    public UILabel militaryNameLab;
    public UILabel militaryPropLab;
    public GameObject militaryObj;
    public AchieveShowTipOpc successObj;
    public StarTipOpc starObj;
    public SuitTipOpc suitObj;
    public PropUpUI attackValue;
    public PropUpUI defValue;
    public PropUpUI hpNumValue;
    public PropUpUI hujiaValue;
    public GameObject suitEffect;
    public GameObject militaryEffect;
    public GameObject successEffect;
    public GameObject starEffect;
    public PropUpUI propSingle;
    public UIGrid propGrid;
    public UIScrollView propScrollView;

    /// <summary>
    /// Located by a scene search in Awake and may be null, so each use checks it first.
    /// </summary>
    private PropertyWnd otherPlayerPropertyWnd;

    protected PlayerBaseInfo actorInfo;
    protected MilitaryconfigRef curMilitaryRef;

    #region 动态属性列表
    protected List<PropUpUI> propList = new List<PropUpUI>();
    /// <summary>
    /// Maps each attribute tag to the row showing it. The four fixed tags map to null because their
    /// rows are dedicated fields, so the presence of the key alone marks them as created.
    /// </summary>
    Dictionary<ActorPropertyTag, PropUpUI> propertyDictionary = new Dictionary<ActorPropertyTag, PropUpUI>();
    #endregion

    private void Awake()
    {
        //监听套装查看
        if (suitEffect != null)
        {
            UIEventListener.Get(suitEffect).onClick = OnClickSuit;
        }
        if (militaryEffect != null)
        {
            UIEventListener.Get(militaryEffect).onClick = OnClickMilitary;
        }
        if (successEffect != null)
        {
            UIEventListener.Get(successEffect).onClick = OnClickSucess;
        }
        if (starEffect != null)
        {
            UIEventListener.Get(starEffect).onClick = OnClickStar;
        }

        // FindObjectOfType returns an active PropertyWnd from the loaded scenes. It is hidden
        // right away until OnModelLoadFinished reactivates it.
        otherPlayerPropertyWnd = FindObjectOfType<PropertyWnd>();
        if (otherPlayerPropertyWnd != null)
        {
            otherPlayerPropertyWnd.gameObject.SetActive(false);
        }
        // This is plain assignment, so it replaces any handler set earlier on OnLoadModelFinished
        // instead of adding to it.
        GameCenter.previewManager.OnLoadModelFinished = OnModelLoadFinished;
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.previewManager.OnGotCurAskOpcInfo += RefreshAll;
        }
        else
        {
            GameCenter.previewManager.OnGotCurAskOpcInfo -= RefreshAll;
        }
    }

    private void RefreshAll()
    {
        // The rank config is looked up from the player's camp and military level. A miss is only
        // logged and leaves curMilitaryRef null, which OnClickMilitary checks before opening its
        // tip.
        curMilitaryRef = ConfigMng.Instance.GetAngelRankRefFormCamp(GameCenter.previewManager.CurAskPlayerInfo.Camp, GameCenter.previewManager.CurAskPlayerInfo.MilitaryLv);
        if (curMilitaryRef == null)
        {
            Debug.LogError("找不到阵营为：" + GameCenter.previewManager.CurAskPlayerInfo.Camp + ",军衔等级为：" + GameCenter.previewManager.CurAskPlayerInfo.MilitaryLv + "的静态配置");
        }

        // actorInfo must be set before the three refresh calls below, because all of them read it.
        actorInfo = GameCenter.previewManager.CurAskPlayerInfo;

        // 刷新装备和满血
        refreshOtherAvatarData();
        refreOtherPlayerInof();
        // The attribute list is rebuilt from the whole of actorInfo.PropertyValueDic.
        RefreshPropertyDate(ActorPropertyTag.TOTAL, 0, false);
    }

    protected void refreOtherPlayerInof()
    {
        //刷新血条和经验
        if (CurPlayerHp != null)
        {
            // Cast to float before dividing so the ratio is not truncated by integer division: 300
            // / 1200 gives 0.25 rather than 0.
            CurPlayerHp.value = (float)actorInfo.CurHP / actorInfo.MaxHP;
        }

        if (CurPlayerExp != null)
        {
            CurPlayerExp.value = (float)actorInfo.CurExp / actorInfo.MaxExp;
        }

        if (ExpLable != null)
        {
            // Shows current and max experience as text, for example 300/1200.
            ExpLable.text = actorInfo.CurExp + "/" + actorInfo.MaxExp;
        }

        // 职业
        if (occupationLable != null)
        {
            // The occupation name comes from the player config for the profession. If no config is
            // found, the label keeps its previous text.
            PlayerConfig tmpPlayerConfig = ConfigMng.Instance.GetPlayerConfig(actorInfo.Prof);
            if (tmpPlayerConfig != null)
            {
                occupationLable.text = tmpPlayerConfig.name;
            }
        }

        // 若巅峰等级!=0  显示巅峰等级
        if (lvLable != null)
        {
            // A nonzero peak level replaces the ordinary level in the label, with a fixed prefix
            // in front of the number.
            if (actorInfo.PeakLv != 0)
            {
                lvLable.text = "/dianfeng" + actorInfo.PeakLv;
            }
            else
            {
                lvLable.text = actorInfo.Level.ToString();
            }
        }

        // 阵营
        if (campLable != null)
        {
            campLable.text = actorInfo.CampName.ToString();
        }

        // 军衔
        if (militaryLable != null)
        {
            militaryLable.text = actorInfo.MilitaryRankName;
        }

        // 公会名字
        if (guildLable != null)
        {
            guildLable.text = actorInfo.GuildName;
        }

        // 点赞
        if (praiseLable != null)
        {
            praiseLable.text = actorInfo.PraiseNumb.ToString();
        }
        // VIP等级
        if (vipLevelLab != null)
        {
            // An inactive VIP shows 0, whatever VipLev holds.
            if (actorInfo.VipIsActive)
            {
                vipLevelLab.text = actorInfo.VipLev.ToString();
            }
            else
            {
                vipLevelLab.text = "0";
            }
        }
    }
    /// <summary>
    /// 刷新玩家数据信息到角色界面
    /// </summary>
    protected void refreshOtherAvatarData()
    {
        // Hands the data over in order: player info first, then the model preview, then equipment
        // from the preview manager's curAskEquipDictionary.
        if (otherPlayerPropertyWnd != null)
        {
            otherPlayerPropertyWnd.ReSetPlayerInfo(actorInfo);
            otherPlayerPropertyWnd.RefreshPreview();
            otherPlayerPropertyWnd.RefreshEquipment(GameCenter.previewManager.curAskEquipDictionary);
        }
    }

    void OnModelLoadFinished()
    {
        if (otherPlayerPropertyWnd != null)
        {
            // Runs when the preview manager reports that the model finished loading, and shows the
            // PropertyWnd that Awake hid.
            otherPlayerPropertyWnd.gameObject.SetActive(true);
        }
    }

    private void RefreshPropertyDate(ActorPropertyTag tag, int value, bool _fromAbility)
    {
        if (actorInfo != null)
        {
            //只提供其他玩家可以查看的信息
            Dictionary<ActorPropertyTag, AttributeTypeRef> allowedPropertyDictionary = new Dictionary<ActorPropertyTag, AttributeTypeRef>();
            // Collects the tags whose attribute config has a nonzero index; only these may get a
            // row in the grid. The four fixed attributes below are shown regardless of this
            // filter.
            foreach (var item in actorInfo.PropertyValueDic)
            {
                var tempAttribute = ConfigMng.Instance.GetAttributeTypeRef(item.Key);
                if (tempAttribute.index != 0)
                    allowedPropertyDictionary.Add(item.Key, tempAttribute);
            }

            //获取角色所有属性数据
            foreach (var item in actorInfo.PropertyValueDic.Keys)
            {
                //如果没有此属性条目，创建之
                if (!propertyDictionary.ContainsKey(item))
                {
                    // ATK, DEF, HPLIMIT and BLOCKDMGDOWNRATE go to their own fields as the config
                    // name plus a colon, and the raw value. Their null entry keeps them out of
                    // this creation branch on later refreshes.
                    if (item == ActorPropertyTag.ATK)
                    {
                        attackValue.proDesName.text = ConfigMng.Instance.GetAttributeTypeName(item) + (":");
                        attackValue.proDesBefore.text = actorInfo.PropertyValueDic[item].ToString();
                        propertyDictionary.Add(item, null);
                    }
                    else if (item == ActorPropertyTag.DEF)
                    {
                        defValue.proDesName.text = ConfigMng.Instance.GetAttributeTypeName(item) + (":");
                        defValue.proDesBefore.text = actorInfo.PropertyValueDic[item].ToString();
                        propertyDictionary.Add(item, null);

                    }
                    else if (item == ActorPropertyTag.HPLIMIT)
                    {
                        hpNumValue.proDesName.text = ConfigMng.Instance.GetAttributeTypeName(item) + (":");
                        hpNumValue.proDesBefore.text = actorInfo.PropertyValueDic[item].ToString();
                        propertyDictionary.Add(item, null);

                    }
                    else if (item == ActorPropertyTag.BLOCKDMGDOWNRATE)
                    {
                        hujiaValue.proDesName.text = ConfigMng.Instance.GetAttributeTypeName(item) + (":");
                        hujiaValue.proDesBefore.text = actorInfo.PropertyValueDic[item].ToString();
                        propertyDictionary.Add(item, null);
                    }
                    else if (propGrid != null && propSingle != null)
                    {
                        // Other tags get a row only when allowed. A disallowed tag is never added,
                        // so each refresh reaches this branch for it again and skips it again.
                        if (allowedPropertyDictionary.ContainsKey(item))
                        {
                            // Clones the template under the grid. SetParent with false keeps the
                            // clone's local position, rotation and scale rather than its world
                            // transform, and the clone is activated only after being filled.
                            GameObject singlePropUp = Object.Instantiate(propSingle.gameObject);
                            singlePropUp.transform.SetParent(propGrid.transform, false);
                            PropUpUI prop = singlePropUp.GetComponent<PropUpUI>();
                            prop.FillInfo(item, actorInfo.PropertyValueDic[item]);
                            propertyDictionary.Add(item, prop);
                            singlePropUp.SetActive(true);
                        }
                    }
                }
                // 显示数据
                else
                {
                    // Known tags are refreshed in place, and grid rows are refilled through the
                    // entry stored when they were created.
                    if (item == ActorPropertyTag.ATK)
                    {
                        attackValue.proDesName.text = ConfigMng.Instance.GetAttributeTypeName(item) + (":");
                        attackValue.proDesBefore.text = actorInfo.PropertyValueDic[item].ToString();
                    }
                    else if (item == ActorPropertyTag.DEF)
                    {
                        defValue.proDesName.text = ConfigMng.Instance.GetAttributeTypeName(item) + (":");
                        defValue.proDesBefore.text = actorInfo.PropertyValueDic[item].ToString();
                    }
                    else if (item == ActorPropertyTag.HPLIMIT)
                    {
                        hpNumValue.proDesName.text = ConfigMng.Instance.GetAttributeTypeName(item) + (":");
                        hpNumValue.proDesBefore.text = actorInfo.PropertyValueDic[item].ToString();
                    }
                    else if (item == ActorPropertyTag.BLOCKDMGDOWNRATE)
                    {
                        hujiaValue.proDesName.text = ConfigMng.Instance.GetAttributeTypeName(item) + (":");
                        hujiaValue.proDesBefore.text = actorInfo.PropertyValueDic[item].ToString();
                    }
                    else
                    {
                        propertyDictionary[item].FillInfo(item, actorInfo.PropertyValueDic[item]);
                    }
                }
            }
        }
        // Reposition lays the grid rows out again after rows were added, and it runs even when
        // actorInfo is null.
        propGrid.Reposition();
    }

    #region 点击功能
    /// <summary>
    /// 点击查看套装
    /// </summary>
    /// <param name="gg"></param>
    public void OnClickSuit(GameObject gg)
    {
        // Opens only when the tip is not already showing, so repeated clicks do not refill an open
        // tip.
        if (suitObj != null && !suitObj.gameObject.activeSelf)
        {
            suitObj.gameObject.SetActive(true);
            suitObj.ShowSuitNow(actorInfo);
        }
    }
    /// <summary>
    /// 点击查看军衔
    /// </summary>
    /// <param name="gg"></param>
    public void OnClickMilitary(GameObject gg)
    {
        StringBuilder curStringBuilder = new StringBuilder(512);

        // Without a rank config the tip is not opened.
        if (curMilitaryRef == null)
        {
            Debug.LogError("curMilitaryRef = null");
            return;
        }
        if (militaryPropLab != null)
        {
            militaryPropLab.text = "[b]" + curStringBuilder.ToString();
        }
        if (militaryNameLab != null)
        {
            // The name label shows the config's pic and name fields after the bold tag.
            militaryNameLab.text = "[b]" + curMilitaryRef.pic + curMilitaryRef.name;
        }
        if (militaryObj != null)
        {
            militaryObj.SetActive(true);
        }
    }
    /// <summary>
    /// 查看成就
    /// </summary>
    /// <param name="gg"></param>
    public void OnClickSucess(GameObject gg)
    {
        // Like the suit tip, the achievement tip is filled only when it is not already active.
        if (successObj != null && !successObj.gameObject.activeSelf)
        {
            successObj.gameObject.SetActive(true);
            successObj.ShowAchieveShow(actorInfo);
        }
    }
    /// <summary>
    /// 查看星级加成属性
    /// </summary>
    /// <param name="gg"></param>
    public void OnClickStar(GameObject gg)
    {
        // The star tip follows the same rule, filling from actorInfo only if it is currently
        // inactive.
        if (starObj != null && !starObj.gameObject.activeSelf)
        {
            starObj.gameObject.SetActive(true);
            starObj.ShowStarTipNow(actorInfo);
        }
    }
    #endregion
}
