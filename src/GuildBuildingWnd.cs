/*
 * Guild technology panel. GuildBuildingWnd builds one GuildBuildingItem per technology table entry
 * when the guild manager raises its building event. Each item shows its level, attribute, progress
 * toward the next level and whether its upgrade button works. An item's button calls
 * UpdateShowCondition, which remembers the selected building and sends an upgrade request when
 * donation covers the current step's cost. The window also shows the donation value on the public
 * event and opens the donation window for the remembered building.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// One row of the technology list; SetData redraws it from config and guild data and rebinds its
/// button.
/// </summary>
public class GuildBuildingItem : MonoBehaviour
{
    public UILabel nameLab;
    public UITexture icon;
    public UILabel lvLab;
    public UISlider process;
    public UILabel processLab;
    public GameObject conditionObj;
    public UILabel conditionLv;
    public GameObject maxLvObj;
    public UILabel propNameLab;
    public UILabel curpropLab;
    public GameObject arrow;
    public UILabel nextProp;
    public GameObject getDonnat;
    public UISpriteEx ex;

    /// <summary>
    /// If the building has no data entry, only the icon and the click handler are set. Otherwise
    /// the row takes one of three layouts: locked when the guild level is below openLevel, maxed
    /// when buildingLv reaches parameter 1017, or in progress.
    /// </summary>
    public void SetData(TechnologyRef _refData, GuildInfo _myInfo, System.Action<TechnologyRef, GuildInfo> _callback)
    {
        GuildBuildingData data = GameCenter.guildMng.BuilderDic[_refData.id] as GuildBuildingData;
        Texture texturePic = exResources.GetResource(ResourceType.TEXTURE, _refData.pic) as Texture;
        if (texturePic != null)
        {
            icon.mainTexture = texturePic;
        }
        int star = 1;
        if (data != null)
        {
            // 公会科技的建筑等级
            star = data.buildingLv;
            TechnologyStepRef refData = ConfigMng.Instance.GetTechnologyExpRef(_refData.id, star);
            if (data == null)
            {
                Debug.LogError("builder==null");
            }


            if (nameLab != null)
            {
                nameLab.text = "[b]" + _refData.technologyName;
            }

            // 公会是否达到科技建筑的开放等级
            if (_refData.openLevel > _myInfo.GuildLv)
            {
                conditionObj.SetActive(true);
                conditionLv.text = "[b]" + _refData.openLevel;

                 
                propNameLab.gameObject.SetActive(false);
                curpropLab.gameObject.SetActive(false);
                maxLvObj.SetActive(false);
                if (lvLab != null)
                {
                    lvLab.gameObject.SetActive(false);
                }
            }
            else
            {
                if (conditionObj != null)
                {
                    conditionObj.SetActive(false);
                }
                lvLab.gameObject.SetActive(true);
                lvLab.text = "[b]" + data.buildingLv;
                // 配置表ID为1017的科技最大等级
                ParaConfigRef paraConfigRef = ConfigMng.Instance.GetParaRef(1017);
                // Without this parameter the method returns before binding the click handler.
                if (paraConfigRef == null)
                {
                    Debug.LogError("Method----->SetData: paraConfigRef is null");
                    return;
                }
                // 获取科技建筑建筑等级是否与科建最大等级相同
                if (data.buildingLv >= paraConfigRef.val)
                {
                    maxLvObj.SetActive(true);
                    nextProp.gameObject.SetActive(false);
                    arrow.gameObject.SetActive(false);
                    propNameLab.gameObject.SetActive(true);
                    curpropLab.gameObject.SetActive(true);
                    propNameLab.text = "[b]" + ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)refData.propid);
                    curpropLab.text = "[b]" + refData.propVal;
                    // A full bar, a disabled collider and a gray material mark the row as
                    // finished.
                    process.value = 1;
                    processLab.text = "已达到最大值";
                    SetButtonEnable(getDonnat, false);
                    ex.CurMaterialType = UISpriteEx.MaterialType.Gray;
                }
                else
                {
                    maxLvObj.SetActive(false);
                    nextProp.gameObject.SetActive(true);
                    arrow.gameObject.SetActive(true);
                    propNameLab.gameObject.SetActive(true);
                    curpropLab.gameObject.SetActive(true);
                    propNameLab.text = "[b]" + ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)refData.propid);
                    curpropLab.text = "[b]" + refData.propVal;
                    // Progress is donation divided by the step cost, capped at 1. For example,
                    // donation 150 against needexp 300 gives 0.5, and donation 450 gives 1.
                    float value = (float)GameCenter.guildMng.DonateValue / (float)refData.needexp;
                    process.value = value >= 1 ? 1 : value;
                    // 如果捐献值大于 当前科建建筑下一等级升级所需的捐献值 就开启操作按钮
                    if (GameCenter.guildMng.DonateValue >= refData.needexp)
                    {
                        processLab.text = "[8EDC55FF]" + GameCenter.guildMng.DonateValue + "[-]" + "/" + refData.needexp;
                        SetButtonEnable(getDonnat, true);
                        ex.CurMaterialType = UISpriteEx.MaterialType.normal;
                        // Deactivating and reactivating the button makes Unity run OnDisable and
                        // OnEnable on its components again after the state change.
                        getDonnat.SetActive(false);
                        getDonnat.SetActive(true);
                    }
                    else
                    {
                        processLab.text = "[DC5839FF]" + GameCenter.guildMng.DonateValue + "[-]" + "/" + refData.needexp;
                        SetButtonEnable(getDonnat, false);
                        ex.CurMaterialType = UISpriteEx.MaterialType.Gray;
                        getDonnat.SetActive(false);
                        getDonnat.SetActive(true);
                    }
                    data = _myInfo.GetGuildBuildingDic(_refData.id);
                    // The next-level value comes from the step at buildingLv + 1, looked up
                    // through the guild info passed in.
                    TechnologyStepRef cRefData = ConfigMng.Instance.GetTechnologyExpRef(_refData.id, data.buildingLv + 1);
                    nextProp.text = "[b]" + cRefData.propVal;
                }
            }
        }

        // Assigning with = replaces any handler from an earlier SetData call. The callback runs
        // only while the material is normal, and this method sets normal only when donation covers
        // needexp.
        UIEventListener.Get(getDonnat).onClick = (x) =>
            {
                if (ex.CurMaterialType == UISpriteEx.MaterialType.normal)
                {
                    _callback(_refData, _myInfo);
                }
            };
    }

    /// <summary>
    /// NGUI delivers clicks through the collider, so disabling it stops the button from receiving
    /// them.
    /// </summary>
    private void SetButtonEnable(GameObject _buttonObject, bool _enable)
    {
        BoxCollider _boxCollider = _buttonObject.GetComponent<BoxCollider>();
        if (_boxCollider != null)
        {
            _boxCollider.enabled = _enable;
        }
    }



    protected void ResetExSpriteColor(float _R, float _G, float _B)
    {
        if (ex != null)
        {
            ex.color = Color.white;
        }
    }


}
/// <summary>
/// The window owns the rows and remembers the building selected last.
/// </summary>
public class GuildBuildingWnd : SubWnd
{
    protected const int UPGRADE = 100;
    protected const int DONATETIMES = 3;
    public UIGrid uifather;
    public GuildBuildingItem temp;
    public UITexture texture;
    public UILabel conditionName;
    public UILabel conditionLV;
    public UILabel sliderNum;
    public UISlider siliderPro;
    public UILabel propName;
    public UILabel propNum;
    public UILabel nextProNum;
    public GameObject arrow;
    public GameObject maxLv;
    public GameObject upLvBtn;
    public UILabel conValue;
    public AddDonataWnd donataWnd;
    public UIScrollView buildScrollView;

    /// <summary>
    /// Cached from the guild manager by Refresh on each public event.
    /// </summary>
    private GuildInfo myInfo;                // 工会的信息(本地保存一份,避免重复查询工会的信息)
    /// <summary>
    /// Building picked by the last UpdateShowCondition call. The upgrade button passes it to the
    /// donation window, so it stays null until a row has been clicked.
    /// </summary>
    private GuildBuildingData data;          // 建筑的信息包含的信息(建筑ID 和 建筑等级)


    private Dictionary<int, GuildBuildingItem> allitems = new Dictionary<int, GuildBuildingItem>();

    void Awake()
    {
        // MARK: 升级按钮的回调
        if (upLvBtn != null)
        {
            // Reads data when clicked, not when bound, so it always passes the latest selected
            // building.
            UIEventListener.Get(upLvBtn).onClick = (x) =>
                {
                    donataWnd.SetInfo(data);
                };
        }
    }

    void OnEnable()
    {
        // Subscribing here and unsubscribing in OnDisable keeps both handlers attached only while
        // the panel is active.
        GameCenter.guildMng.OnGetBuildingEvent += RefreshBuilding;
        GameCenter.guildMng.OnGetPublicEvent += Refresh;
    }



    void OnDisable()
    {
        GameCenter.guildMng.OnGetBuildingEvent -= RefreshBuilding;
        GameCenter.guildMng.OnGetPublicEvent -= Refresh;
    }

    void Refresh()
    {
        myInfo = GameCenter.guildMng.MyGuildInfo;

        if (conValue != null)
        {
            conValue.text = "[b]" + GameCenter.guildMng.DonateValue;
        }
    }
    /// <summary>
    /// 刷新科建建筑
    /// </summary>
    private void RefreshBuilding()
    {

        FDictionary techTable = ConfigMng.Instance.GetTechnologyRefTable();     // 公会所有的科技表
        // Rows are created once per table key and kept. Every refresh rebinds all of them with the
        // current guild info and UpdateShowCondition.
        foreach (int key in techTable.Keys)
        {
            TechnologyRef refData = techTable[key] as TechnologyRef;
            if (!allitems.ContainsKey(key))//如果工会建筑字典中没有这个id
            {
                GuildBuildingItem item = GameObject.Instantiate<GuildBuildingItem>(temp);
                item.transform.SetParent(uifather.transform, false);//设定父物体
                item.gameObject.SetActive(true);//激活

                allitems.Add(key, item);//添加到字典中  
            }
            allitems[key].SetData(refData, GameCenter.guildMng.MyGuildInfo, UpdateShowCondition);
        }
        if (uifather != null)
        {
            uifather.Reposition();
        }

        if (allitems.ContainsKey(1))
        {
            // Sends OnClick to row 1's GameObject, so any handler there acts as if the first row
            // was clicked. DontRequireReceiver keeps it silent when none exists.
            allitems[1].gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            Debug.LogError("找不到该物体");
        }
        if (buildScrollView != null) buildScrollView.ResetPosition();
    }
    /// <summary>
    /// 更新建筑信息
    /// </summary>
    /// <param name="refData"></param>
    /// <param name="info"></param>
    private void UpdateShowCondition(TechnologyRef refData, GuildInfo info)
    {
        // The clicked building is stored in data before the cost check, so the upgrade button uses
        // it even when the request is refused.
        data = info.GetGuildBuildingDic(refData.id);
        // MARK: 更新建筑信息
        TechnologyStepRef expRefData = ConfigMng.Instance.GetTechnologyExpRef(refData.id, data.buildingLv);
        if(expRefData == null)
        {
            Debug.LogError("Method----->UpdateShowCondition: expRefData is null");
            return;
        }
        // 当前捐献值是否足够升级科建建筑等级

        if (GameCenter.guildMng.DonateValue < expRefData.needexp)
        {
            // Message 12 receives a fixed contribution text as its parameter.
            GameCenter.messageMng.AddClientMsg(12, new string[]{"贡献"});
            return;
        }
        // Sends the upgrade action with the building id and the cost of the building's current
        // step.
        GameCenter.guildMng.C2S_TwoDataAsk(GuildAction.BUILDINGUP, (ulong)data.buildingID, (ulong)expRefData.needexp);
    }
}
