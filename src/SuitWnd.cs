/*
 * Lists the dress suits from the fitting config whose profession matches the main player's,
 * creating or reusing one SuitItem per suit. Each item gets ShowFashion as its selection callback.
 * ShowFashion fills the fashion, mount and pet panels with names, icons and owned or not-owned
 * states, shows the wear-all button when all three are owned, and then fills the attribute labels
 * and raises the fashion preview event. The list rebuilds when the window opens and whenever
 * suitMng reports suit data, and the window asks the server for that data each time it is enabled.
 * OnWearAll sends mount, pet and fashion requests for the selected suit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SuitWnd : SubWnd
{
    /// <summary>
    /// Ownership flags that ShowFashion sets for the selected suit; together they decide whether
    /// wearSuit is shown.
    /// </summary>
    private bool isPet;
    private bool isFashion;
    private bool isMount;
    /// <summary>
    /// Set in Start and cleared by the first RefreshItem after it, so the first list entry is
    /// auto-clicked only once.
    /// </summary>
    private bool first;
    private bool isWearSuit;
    /// <summary>
    /// The selected suit. ShowFashion compares against it to ignore repeat selections, and
    /// OnWearAll and the description popups read their ids and texts from it.
    /// </summary>
    private DressSuitRef curSuit;
    private DressConfigRef dress;
    private FashionInfo dressinfo;
    private MountIllusionRef mount;
    private EquipmentRef eqmount;
    private PetInfo petinfo;
    private PetRef pet;
    private EquipmentRef eqpet;
    /// <summary>
    /// Rewritten on every loop pass in RefreshItem, so after a refresh it holds the last config
    /// entry visited; RefreshData passes this field to ShowProperty.
    /// </summary>
    private DressSuitRef suitRef;
    private SuitItem suitItem;
    private List<TitlesProp> prop;
    public GameObject wearSuit;
    public UIGrid parent;
    public UILabel fashionName;
    public UISpriteEx fashionSprite;
    public GameObject hasFashion;
    public GameObject noFashion;
    public GameObject getFashionBtn;
    public UILabel mountName;
    public UISpriteEx mountSprite;
    public GameObject hasMount;
    public GameObject noMount;
    public GameObject getMountBtn;
    public UILabel petName;
    public UISpriteEx petSprite;
    public GameObject hasPet;
    public GameObject noPet;
    public GameObject getPetBtn;
    public UILabel gs;
    /// <summary>
    /// ShowProperty hides all of these labels, then fills them in order, one per entry in prop.
    /// </summary>
    public UILabel[] value = new UILabel[4];
    public GameObject desObj;
    public UILabel nameLab;
    public UILabel desLab;
    public GameObject closeDes;

    /// <summary>
    /// Keyed by display position among the suits for the player's profession (0, 1, 2, …), not by
    /// config id. Entries are reused across refreshes and are never removed.
    /// </summary>
    private Dictionary<int, SuitItem> allItem = new Dictionary<int, SuitItem>();
    private static MessageST.MessDel ant;

    /// <summary>
    /// Wires the three "get" buttons to open the shared description popup (desObj with nameLab and
    /// desLab), and wires closeDes to hide it.
    /// </summary>
    private void Awake()
    {
        if (getFashionBtn != null)
        {
            UIEventListener.Get(getFashionBtn).onClick = ClickDesDress;
        }
        if (getMountBtn != null)
        {
            UIEventListener.Get(getMountBtn).onClick = ClickDesMount;
        }
        if (getPetBtn != null)
        {
            UIEventListener.Get(getPetBtn).onClick = ClickDesPet;
        }
        if (closeDes != null)
        {
            UIEventListener.Get(closeDes).onClick = CloseDes;
        }
    }

    /// <summary>
    /// Only logs each reference that is not assigned; execution continues with null fields, which
    /// later code checks one by one.
    /// </summary>
    private void Start()
    {
        if(wearSuit == null)
        {
            Debug.LogError("wearSuit未指定");
        }
        if(parent == null)
        {
            Debug.LogError("parent未指定");
        }
        if (fashionName == null)
        {
            Debug.LogError("fashionName未指定");
        }
        if (fashionSprite == null)
        {
            Debug.LogError("fashionSprite未指定");
        }
        if (hasFashion == null)
        {
            Debug.LogError("hasFashion未指定");
        }
        if (noFashion == null)
        {
            Debug.LogError("noFashion未指定");
        }
        if (mountName == null)
        {
            Debug.LogError("mountName未指定");
        }
        if (mountSprite == null)
        {
            Debug.LogError("mountSprite未指定");
        }
        if (hasMount == null)
        {
            Debug.LogError("hasMount未指定");
        }
        if (noMount == null)
        {
            Debug.LogError("noMount未指定");
        }
        if (petName == null)
        {
            Debug.LogError("petName未指定");
        }
        if (petSprite == null)
        {
            Debug.LogError("petSprite未指定");
        }
        if (noPet == null)
        {
            Debug.LogError("noPet未指定");
        }
        if (hasPet == null)
        {
            Debug.LogError("hasPet未指定");
        }
        if (gs == null)
        {
            Debug.LogError("gs未指定");
        }
        first = true;
    }

    private void OnEnable()
    {
        // The RefreshItem handler runs when the requested suit data arrives through
        // OnGetSuitEvent.
        GameCenter.suitMng.OnGetSuitEvent += RefreshItem;
        GameCenter.suitMng.C2S_AskSuitData();
    }

    private void OnDisable()
    {
        GameCenter.suitMng.OnGetSuitEvent -= RefreshItem;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // The list is built first so that index 0 exists before it is clicked. SendMessage with
        // DontRequireReceiver raises no error if the item has no OnClick.
        RefreshItem();
        if (allItem.ContainsKey(0))
        {
            allItem[0].SendMessage("OnClick", allItem[0], SendMessageOptions.DontRequireReceiver);
            if(GameCenter.fashionMng.OnPreviewFashionEvent != null)
            {
                GameCenter.fashionMng.OnPreviewFashionEvent(allItem[0].configID);
            }
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Binding subscribes RefreshItem to suit data and RefreshData to suit changes, and unbinding
    /// removes both. Nothing happens while suitMng is null.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (GameCenter.suitMng != null)
        {
            if (_bind)
            {
                GameCenter.suitMng.OnGetSuitEvent += RefreshItem;
                GameCenter.suitMng.OnChangeSuit += RefreshData;
            }
            else
            {
                GameCenter.suitMng.OnGetSuitEvent -= RefreshItem;
                GameCenter.suitMng.OnChangeSuit -= RefreshData;
            }
        }
    }

    #region 按钮事件

    /// <summary>
    /// Does nothing but log when wearSuit is not assigned. Otherwise it shows client message 468
    /// with an empty callback, then sends the mount change, pet activation and fashion wear
    /// requests for curSuit's ids in that order.
    /// </summary>
    public void OnWearAll()
    {
        if(wearSuit != null)
        {
            GameCenter.messageMng.AddClientMsg(468, (a) => { });
            if(curSuit != null)
            {
                GameCenter.mountMng.C2S_ChangeMount(curSuit.mountid);
                GameCenter.petMng.C2S_ActivePetList(12, curSuit.petId);
                GameCenter.fashionMng.C2S_AskWear(curSuit.dressId);
            }
            else
            {
                Debug.LogError("当前数据处理错误");
            }
        }
        else
        {
            Debug.LogError("穿戴错误");
        }
    }

    /// <summary>
    /// Each text is guarded separately, so when dress is null, nameLab keeps whatever name the last
    /// popup showed.
    /// </summary>
    private void ClickDesDress(GameObject go)
    {
        if(dress != null && nameLab != null)
        {
            nameLab.text = dress.dressName;
        }
        if(curSuit != null && desLab != null)
        {
            desLab.text = curSuit.desDress;
        }
        if(desObj != null)
        {
            desObj.SetActive(true);
        }
    }

    /// <summary>
    /// Same pattern as ClickDesDress, using the mount illusion name and the suit's mount
    /// description.
    /// </summary>
    private void ClickDesMount(GameObject go)
    {
        if (mount != null && nameLab != null)
        {
            nameLab.text = mount.illusionName;
        }
        if (curSuit != null && desLab != null)
        {
            desLab.text = curSuit.desMount;
        }
        if (desObj != null)
        {
            desObj.SetActive(true);
        }
    }

    /// <summary>
    /// Same pattern again, using the pet config name and the suit's pet description.
    /// </summary>
    private void ClickDesPet(GameObject go)
    {
        if (pet != null && nameLab != null)
        {
            nameLab.text = pet.petName;
        }
        if (curSuit != null && desLab != null)
        {
            desLab.text = curSuit.desPet;
        }
        if (desObj != null)
        {
            desObj.SetActive(true);
        }
    }

    private void CloseDes(GameObject go)
    {
        if(desObj != null)
        {
            desObj.SetActive(false);
        }
    }

    #endregion

    /// <summary>
    /// Walks every fitting entry and skips those whose prof differs from the main player's. The
    /// counter i advances only for kept entries: with entry profs [1, 2, 1] and player prof 1, keys
    /// 0 and 1 receive the first and third suits. If fewer suits match than before, the extra items
    /// keep their old data.
    /// </summary>
    private void RefreshItem()
    {
        int depth = 1;
        FDictionary dic = ConfigMng.Instance.GetAllFittingData();
        if (dic == null)
        {
            Debug.LogError("获取套装数据失败");
        }
        else
        {
            int i = 0;
            foreach (int id in dic.Keys)
            {
                suitRef = dic[id] as DressSuitRef;
                if (suitRef.prof != GameCenter.mainPlayerMng.MainPlayerInfo.Prof)
                {
                    continue;
                }
                if (parent != null)
                {
                    if (!allItem.ContainsKey(i))
                    {
                        suitItem = SuitItem.CreateNew(parent.transform, depth);
                        suitItem.SetData(suitRef, ShowFashion);
                        allItem.Add(i, suitItem);
                    }
                    else
                    {
                        allItem[i].SetData(suitRef, ShowFashion);
                    }
                    // i advances only when parent exists, because items are created under parent's
                    // transform.
                    i++;
                }
            }
            if (parent != null)
            {
                parent.Reposition();
            }
        }
        // Auto-selects the first entry only on the first refresh after Start; later refreshes keep
        // the user's selection.
        if (first)
        {
            if (allItem.Count > 0)
            {
                allItem[0].SendMessage("OnClick", allItem[0], SendMessageOptions.DontRequireReceiver);
            }
            first = false;
        }
    }

    /// <summary>
    /// Returns early when the same config object is selected again, so repeated clicks don't
    /// re-query ownership or raise the preview event again.
    /// </summary>
    private void ShowFashion(DressSuitRef suitRef)
    {
        if(curSuit == suitRef)
        {
            return;
        }
        curSuit = suitRef;
        prop = suitRef.prop;

        dress = ConfigMng.Instance.GetCosmeticRef(suitRef.dressId);
        if (dress != null)
        {
            // A null FashionInfo in FashionDic for this dress id is treated below as not owned.
            dressinfo = GameCenter.fashionMng.FashionDic[suitRef.dressId] as FashionInfo;
        }

        mount = ConfigMng.Instance.GetMountIllusionRef(suitRef.mountid);
        if (mount != null)
        {
            eqmount = ConfigMng.Instance.GetEquipmentRef(mount.illusionltem);
        }

        petinfo = GameCenter.petMng.PetDic[suitRef.petId] as PetInfo;
        pet = ConfigMng.Instance.GetPetRef(suitRef.petId);
        eqpet = pet != null ? ConfigMng.Instance.GetEquipmentRef(pet.petItemId) : null;

        #region 时装数据刷新

        if (dress != null)
        {
            if (fashionName != null)
            {
                fashionName.text = "[b]" + dress.dressName;
            }
            if (fashionSprite != null)
            {
                fashionSprite.spriteName = dress.dressIcon;
            }
            if (hasFashion != null && noFashion != null)
            {
                hasFashion.SetActive(dressinfo == null ? false : true);
                noFashion.SetActive(dressinfo == null ? true : false);
                // isFashion is only updated when dress and both state objects exist; otherwise it
                // keeps the value from the previous selection.
                isFashion = dressinfo == null ? false : true;
            }
        }

        #endregion

        #region 坐骑数据刷新

        if (mount != null)
        {
            if (mountName != null)
            {
                mountName.text = "[b]" + mount.illusionName;
            }
            if (eqmount != null && mountSprite != null)
            {
                mountSprite.spriteName = eqmount.item_res;
            }
            if (hasMount != null && noMount != null)
            {
                if(GameCenter.mountMng.CurMountInfo != null)
                {
                    MountInfo mountInfo = GameCenter.mountMng.CurMountInfo;
                    bool b = false;
                    // The mount counts as owned when any SkinChangeList entry's type equals the
                    // suit's mountid; the loop scans the whole list even after a match.
                    for (int j = 0; j < mountInfo.SkinChangeList.Count; j++)
                    {
                        if (mountInfo.SkinChangeList[j].type == suitRef.mountid)
                        {
                            b = true;
                        }
                    }
                    hasMount.SetActive(b);
                    noMount.SetActive(!b);
                    isMount = b;
                }
                else
                {
                    hasMount.SetActive(false);
                    noMount.SetActive(true);
                    isMount = false;
                }
            }
        }

        #endregion

        #region 宠物数据刷新

        if (pet != null)
        {
            if (petName != null)
            {
                petName.text = "[b]" + pet.petName;
            }
            if (eqpet != null && petSprite != null)
            {
                petSprite.spriteName = eqpet.item_res;
            }
            if (hasPet != null && noPet != null)
            {
                // The pet counts as owned when its PetInfo exists and it is either active or in
                // use.
                bool ownPet = petinfo != null && (petinfo.IsActive || petinfo.IsUsing);
                hasPet.SetActive(ownPet);
                noPet.SetActive(!ownPet);
                isPet = ownPet;
            }
            // This check runs only inside the pet branch, so with no pet config the wear-all
            // button keeps its previous state.
            if (isPet && isFashion && isMount)
            {
                wearSuit.SetActive(true);
                isWearSuit = true;
            }
            else
            {
                wearSuit.SetActive(false);
                isWearSuit = false;
            }
        }

        #endregion

        // Attributes are refreshed before the preview event so the labels match the suit being
        // previewed.
        RefreshData();
        if (GameCenter.fashionMng.OnPreviewFashionEvent != null)
        {
            GameCenter.fashionMng.OnPreviewFashionEvent(suitRef.dressId);
        }
    }

    private void RefreshData()
    {
        ShowProperty(suitRef);
    }

    /// <summary>
    /// The gs text comes from curSuit and the entries from prop, both set by ShowFashion. For an
    /// attribute whose stats text is "Attack" and a value of 50, the label reads "Attack+50".
    /// </summary>
    private void ShowProperty(DressSuitRef suit)
    {
        if (gs != null)
        {
            gs.text = curSuit.gs.ToString();
        }
        for (int i = 0; i < value.Length; i++)
        {
            value[i].gameObject.SetActive(false);
        }
        for (int j = 0; j < prop.Count; j++)
        {
            // Enum.Parse on the tag's string form accepts either an enum member name or a numeric
            // string; a name not in ActorPropertyTag throws ArgumentException.
            ActorPropertyTag tag = (ActorPropertyTag)Enum.Parse(typeof(ActorPropertyTag),prop[j].tag.ToString());
            AttributeTypeRef attribute = ConfigMng.Instance.GetAttributeTypeRef(tag);
            value[j].gameObject.SetActive(true);
            if (!isWearSuit)
            {
                value[j].text = attribute.stats + "+" + prop[j].value;
            }
            else
            {
                value[j].text = attribute.stats + "+" + prop[j].value;
            }
        }
    }
}
