/*
 * Runs the artifact forging window as a three-level browser: top toggles pick a type, the left
 * column lists level ranges for that type, and the item grid lists artifacts in the chosen range.
 * Choosing an artifact swaps rightGoOne for rightGoTwo and shows the base equipment, up to three
 * materials with owned and needed counts, and the result item. Selection flows through callbacks
 * from ClickToggle to LRefresh, then CreateItemAndRefresh, then ClickChoseArtifact and RRefresh.
 * RRefresh also finds the bag item that ClickForge sends. When artifactMng reports a change,
 * LRefresh re-runs so the current selection is redrawn.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using st.net.NetBase;
using System.Linq;

public class ArtifactForgeWnd : GUIBase
{
	public ItemUI equipUI;
	public UILabel baseEquipName;
	public UILabel needBaseNum;
	
	public ItemUI stuff1;
	public UILabel stuff1Name;
	public UILabel needStuff1Num;
	
	public ItemUI stuff2;
	public UILabel stuff2Name;
	public UILabel needStuff2Num;
	
	public ItemUI stuff3;
	public UILabel stuff3Name;
	public UILabel needStuff3Num;
	
	public ItemUI lastEquip;
	public UILabel lastEquipName;
	public UILabel propLev;
	
	public GameObject tkBtn;
	public GameObject tkGo;
	
	public GameObject forgeBtn;
	
	public UIGrid toggleGird;
	public GameObject togglePrefab;
	public UIGrid itemGird;
	public GameObject itemPrefab;
	
	public UIButton closeBtn;
	
	public GameObject rightGoOne;
	public GameObject rightGoTwo;
	public UIButton rebackBtn;
	
	public UIFxAutoActive upLevelFx;

    #region 最阳间的按钮
    public UIGrid maxToggleGird;
    public GameObject maxTogglePrefab;
    #endregion

    /// <summary>
    /// Artifact currently drawn on the right side. It is set only by ClickChoseArtifact and read by
    /// RRefresh, ClickForge and PlayEffect.
    /// </summary>
    private ArtiFactForgRef curArtifact;
	private TaskTeamWnd task;
	/// <summary>
	/// False until LRefresh has auto-selected the first level range for the current type.
	/// ClickToggle resets it so a new type starts from its first range, while change events keep
	/// whichever range is checked.
	/// </summary>
	private bool isFrist;
    private int maxToggleNum;
	
    /// <summary>
    /// Bag item matching the selected artifact's base equipment. RRefresh finds it, ClickForge
    /// sends its instance id, and OnInitEvent clears it.
    /// </summary>
    private EquipmentInfo curEquip;

    /// <summary>
    /// Pooled level-range entries of the left column; entries past the current list are hidden
    /// rather than destroyed.
    /// </summary>
    private List<ArtifactClassify> classList = new List<ArtifactClassify>();
    /// <summary>
    /// Pooled artifact entries of the item grid, reused by index the same way.
    /// </summary>
    private List<Artifact> artifactList = new List<Artifact>();
    /// <summary>
    /// Type toggles built in Start, one per configured type.
    /// </summary>
    private List<Artifact> toggleList = new List<Artifact>();

    /// <summary>
    /// Type id read by LRefresh. Toggles are numbered from 1, matching GetArtifactRefType(i + 1) in
    /// Start.
    /// </summary>
    private int curChooseType = 1;
	
	#region base method
    private void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.TOPWINDOW;
    }
	/// <summary>
	/// Button handlers are added with += here and removed with -= in OnDisable. Keeping the two in
	/// step stops a re-enabled window from running a handler twice per click.
	/// </summary>
	void OnEnable()
    {
		if(forgeBtn!=null)
        {
            UIEventListener.Get(forgeBtn).onClick+=ClickForge;
        }
		
		if(tkBtn!=null)
        {
            UIEventListener.Get(tkBtn).onClick+=ClickEquipInfo;
        }
		
        GameCenter.artifactMng.OnChangeEvent += LRefresh;
        GameCenter.artifactMng.OnInitEvent += Inits;
        GameCenter.artifactMng.OnChangeEvent += RefreshToggleRed;
    }
	void Start()
    {
		if(closeBtn!=null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = TryClose;
        }
		
		if(rebackBtn!=null)
        {
            UIEventListener.Get(rebackBtn.gameObject).onClick = delegate(GameObject a)
            {
                if(rightGoOne!=null)
                {
                    rightGoOne.SetActive(true);
                }
                if(rightGoTwo!=null)
                {
                    rightGoTwo.SetActive(false);
                }
            };
        }

        maxToggleNum = ConfigMng.Instance.ArtifacrMaxToggleNum;

        // Types are numbered from 1, so toggle i shows type i + 1, and each toggle gets
        // ClickToggle as its callback.
        for (int i = 0; i < maxToggleNum; i++ )
        {
            ArtiFactForgRef refe = ConfigMng.Instance.GetArtifactRefType(i + 1);
            if (toggleList.Count <= i)
            {
                var art = Artifact.CreatItem(maxToggleGird.transform, maxTogglePrefab);
                art.SetToggle(refe, ClickToggle);
                toggleList.Add(art);
            }
            else
            {
                toggleList[i].SetToggle(refe, ClickToggle);
            }
        }

        if(maxToggleGird!=null)
        {
            maxToggleGird.Reposition();
        }

        if(toggleList.Count > 0)
        {
            // Sends OnClick to the first toggle as a click would, so a type is selected as soon as
            // the window starts.
            toggleList[0].SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }
	}
    private void OnDisable()
    {
        if (forgeBtn != null)
        {
            UIEventListener.Get(forgeBtn).onClick -= ClickForge;
        }

        if (tkBtn != null)
        {
            UIEventListener.Get(tkBtn).onClick -= ClickEquipInfo;
        }

        GameCenter.artifactMng.OnChangeEvent -= LRefresh;
        GameCenter.artifactMng.OnInitEvent -= Inits;
        GameCenter.artifactMng.OnChangeEvent -= RefreshToggleRed;
        Utils.TryUnloadAssets();
    }

    /// <summary>
    /// 排序回调
    /// </summary>
    /// <param name="_data1"></param>
    /// <param name="_data2"></param>
    /// <returns></returns>
    private int SortLevList(ArtiFactForgRef _data1, ArtiFactForgRef _data2)
    {
        // Orders ascending by levelrange: comparing 30 with 10 returns 1, so the 10 entry sorts
        // first.
        if (_data1.levelrange > _data2.levelrange)
        {
            return 1;
        }
        else if (_data1.levelrange < _data2.levelrange)
        {
            return -1;
        }
        return 0;
    }

    /// <summary>
    /// 刷新标签上的红点
    /// </summary>
    private void RefreshToggleRed()
    {
        // Toggle i is asked about type i + 1, the same numbering Start uses.
        for(int i=0;i<toggleList.Count;i++)
        {
            if(toggleList[i] != null)
            {
                toggleList[i].SetToggleRed(i + 1);
            }
        }
    }
    /// <summary>
    /// 更改类型回调
    /// </summary>
    /// <param name="_curChooseToggle"></param>
    private void ClickToggle(int _curChooseToggle)
    {
        // Clearing isFrist makes the next LRefresh uncheck all ranges and select the first range
        // of the new type.
        curChooseType = _curChooseToggle;
        isFrist = false;
        LRefresh();
    }
    
	/// <summary>
	/// Rebuilds the left column for curChooseType and then re-selects a range, which in turn
	/// refills the item grid.
	/// </summary>
	private void LRefresh()
	{
        List<ArtiFactForgRef> levList = ConfigMng.Instance.GetLocalLevList(curChooseType, false);
        levList.Sort(SortLevList);

        for (int i = 0; i < classList.Count; i++)
        {
            if (classList[i] != null)
            {
                classList[i].gameObject.SetActive(false);
                // Range toggles are unchecked only for a fresh type. On change events they keep
                // their state, so the checked one can be found below.
                if (!isFrist)
                {
                    UIToggle toggle = classList[i].GetComponent<UIToggle>();
                    if (toggle != null)
                    {
                        toggle.Set(false);
                    }
                }
            }
        }

        for (int i = 0; i < levList.Count; i++)
        {
            // Entries are reused by index and created only past the pool's end; each gets
            // CreateItemAndRefresh as its click callback.
            if (classList.Count <= i)
            {
                var art = ArtifactClassify.Create(toggleGird.transform, togglePrefab);
                art.Fill(levList[i], CreateItemAndRefresh);
                classList.Add(art);
            }
            else
            {
                classList[i].gameObject.SetActive(true);
                classList[i].Fill(levList[i], CreateItemAndRefresh);
            }
        }

        if (toggleGird != null)
        {
            toggleGird.Reposition();
        }


        if (!isFrist)
        {
            if (classList.Count > 0)
            {
                // Sending OnClick to the first range selects it as a click would, and setting
                // isFrist sends later change events to the other branch.
                classList[0].SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            }
            isFrist = true;
        }
        else
        {
			// Re-sends OnClick to the first checked range, refreshing the item grid without
			// changing the selection; if none is checked, nothing is refreshed.
			for(int i=0;i<classList.Count;i++)
			{
				if(classList[i].GetComponent<UIToggle>().value && classList.Count>i)
				{
					classList[i].SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
					break;
				}
			}
        }
	}
	/// <summary>
    /// 创建神器列表item
	/// </summary>
	/// <param name="_refe"></param>
    private void CreateItemAndRefresh(ArtiFactForgRef _refe)
    {
        // Fills the item grid for one level range and resets the right side to rightGoOne until an
        // artifact is chosen.
        for (int i = 0; i < artifactList.Count; i++)
        {
            if(artifactList[i] != null)
            {
                artifactList[i].gameObject.SetActive(false);
            }
        }
        if(rightGoOne!=null)
        {
            rightGoOne.SetActive(true);
        }
        if(rightGoTwo!=null)
        {
            rightGoTwo.SetActive(false);
        }
        List<ArtiFactForgRef> items = ConfigMng.Instance.GetLocalItemList(_refe.levelrange, _refe.toggleValue);
        for(int i=0;i<items.Count;i++)
        {
            ArtiFactForgRef data = items[i];

            if (data == null)
                continue;
			
            // Entries marked alwaysShow FALSE are listed only when the player owns at least one of
            // their base equipment.
            if (data.alwaysShow == "FALSE" && GameCenter.inventoryMng.GetNumberByType(data.equipment) <= 0)
                continue;
            if (artifactList.Count <= i)
            {
                var art = Artifact.CreatItem(itemGird.transform, itemPrefab);
                art.FillData(data, ClickChoseArtifact);
                artifactList.Add(art);
            }
            else
            {
                artifactList[i].gameObject.SetActive(true);
                artifactList[i].FillData(data, ClickChoseArtifact);
            }
        }
        if (itemGird != null)
        {
            itemGird.Reposition();
        }

        //选中更新
        if (curArtifact != null && GameCenter.artifactMng.isUpdate)
        {
            // When artifactMng flags an update, the artifact selected before is found by id and
            // clicked again so the right side shows fresh counts. Clearing the flag first makes
            // this happen once per update.
            GameCenter.artifactMng.isUpdate = false;
            Artifact art = artifactList.Find(temp => temp.id == curArtifact.id);
            if (art != null)
            {
                art.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            }
        }
    }
    /// <summary>
    /// 刷新右侧
    /// </summary>
    private void RRefresh()
    {
        // Draws the right side for curArtifact and, as a side effect, sets the curEquip field that
        // ClickForge depends on. An equipment of 0 means no base item is needed, so the base slot
        // is emptied.
        if (curArtifact != null)
        {
            //要装备的武器
            if (curArtifact.equipment == 0)
            {
                if (equipUI != null)
                {
                    equipUI.FillInfo(null);
                }
                if (baseEquipName != null)
                {
                    baseEquipName.text = string.Empty;
                }
                if (needBaseNum != null)
                {
                    needBaseNum.text = string.Empty;
                }

            }
            else
            {
                // This local shadows the curEquip field and is only a preview built from the
                // equipment id; the field itself is set further down from the bag.
                EquipmentInfo curEquip = new EquipmentInfo(curArtifact.equipment,
                    EquipmentBelongTo.PREVIEW);
                if (curEquip != null)
                {
                    if (equipUI != null)
                    {
                        equipUI.FillInfo(curEquip);
                    }

                    if (baseEquipName != null)
                    {
                        baseEquipName.text = curEquip.ItemName;
                    }

                }
                if (needBaseNum != null)
                {
                    // Owned count in an NGUI colour tag, green when at least one is owned and red
                    // otherwise, against a fixed need of 1; with 0 owned it reads
                    // "[b][ff0000]0[-]/ 1".
                    string color = (GameCenter.inventoryMng.GetNumberByType(curArtifact.equipment) > 0) ? "[b][00ff00]" : "[b][ff0000]";
                    needBaseNum.text = color + GameCenter.inventoryMng.GetNumberByType(curArtifact.equipment) + "[-]/ 1";
                }
            }
            EquipmentInfo lastInfo = new EquipmentInfo(curArtifact.artifacts,
                EquipmentBelongTo.PREVIEW);
            if (lastInfo != null)
            {
                if (lastEquip != null)
                {
                    lastEquip.FillInfo(lastInfo);
                }
                if (lastEquipName != null)
                {
                    lastEquipName.text = lastInfo.ItemName;
                }
                if (propLev != null)
                {
                    propLev.text = lastInfo.PropLv.ToString();
                }
            }
			if(GameCenter.inventoryMng!=null)
			{
				if(curArtifact.equipment>0)
				{
					// Scans the bag for an item whose EID is the base equipment. The loop stops on
					// the first match, and each miss before it sets the field to null, so the
					// field ends null when nothing matches.
					foreach(int key in GameCenter.inventoryMng.BackPackDictionary.Keys)
					{
						if(GameCenter.inventoryMng.BackPackDictionary[key].EID==curArtifact.equipment)
						{
							curEquip = GameCenter.inventoryMng.BackPackDictionary[key];
							break;
						}
                        curEquip = null;
					}
				}
            }
            //要消耗的道具
            if (curArtifact.materialOneList.Count > 0)
            {
                // Only the first entry of each material list is used. A needed count of 0 disables
                // that slot's icon and labels and empties the icon.
                int materialOneNum = curArtifact.materialOneList[0].materialNum;
                EquipmentInfo materialOneInfo = new EquipmentInfo(curArtifact.materialOneList[0].materialOne,
                    EquipmentBelongTo.PREVIEW);
                bool isHightMaterial1 = materialOneNum > 0;

                if (stuff1Name != null)
                {
                    stuff1Name.enabled = isHightMaterial1;
                }
                if (needStuff1Num != null)
                {
                    needStuff1Num.enabled = isHightMaterial1;
                }
                if (stuff1 != null)
                {
                    stuff1.enabled = isHightMaterial1;
                }
                
                if (materialOneInfo != null && isHightMaterial1)
                {
                    if (stuff1 != null)
                    {
                        stuff1.FillInfo(materialOneInfo);
                    }
                    if (needStuff1Num != null)
                    {
                        // Owned count against needed count, green when enough and red otherwise;
                        // needing 5 with 3 owned reads "[b][ff0000]3[-]/5".
                        if (GameCenter.inventoryMng.GetNumberByType(materialOneInfo.EID) >= materialOneNum)
                        {
                            needStuff1Num.text = "[b][00ff00]" + GameCenter.inventoryMng.GetNumberByType(materialOneInfo.EID) + "[-]/" + materialOneNum;
                        }
                        else
                        {
                            needStuff1Num.text = "[b][ff0000]" + GameCenter.inventoryMng.GetNumberByType(materialOneInfo.EID) + "[-]/" + materialOneNum;
                        }
                    }
                    if (stuff1Name != null)
                    {
                        stuff1Name.text = materialOneInfo.ItemName;
                    }
                }
                else if (stuff1 != null)
                {
                    stuff1.FillInfo(null);
                }
            }
            // Second material, handled exactly like the first.
            if (curArtifact.materialTwoList.Count > 0)
            {
                int materialTwoNum = curArtifact.materialTwoList[0].materialNum;
                EquipmentInfo materialTwoInfo = new EquipmentInfo(curArtifact.materialTwoList[0].materialOne,
                    EquipmentBelongTo.PREVIEW);
                bool isHightMaterial2 = materialTwoNum > 0;

                if (stuff2Name != null)
                {
                    stuff2Name.enabled = isHightMaterial2;
                }
                if (needStuff2Num != null)
                {
                    needStuff2Num.enabled = isHightMaterial2;
                }
                if (stuff2 != null)
                {
                    stuff2.enabled = isHightMaterial2;
                }
                if (materialTwoInfo != null && isHightMaterial2)
                {
                    if (stuff2 != null)
                    {
                        stuff2.FillInfo(materialTwoInfo);
                    }

                    if (needStuff2Num != null)
                    {
                        if (GameCenter.inventoryMng.GetNumberByType(materialTwoInfo.EID) >= materialTwoNum)
                        {
                            needStuff2Num.text = "[b][00ff00]" + GameCenter.inventoryMng.GetNumberByType(materialTwoInfo.EID) + "[-]/" + materialTwoNum;
                        }
                        else
                        {
                            needStuff2Num.text = "[b][ff0000]" + GameCenter.inventoryMng.GetNumberByType(materialTwoInfo.EID) + "[-]/" + materialTwoNum;
                        }
                    }
                    if (stuff2Name != null)
                    {
                        stuff2Name.text = materialTwoInfo.ItemName;
                    }
                }
                else if (stuff2 != null)
                {
                    stuff2.FillInfo(null);
                }
            }

            // Third material, handled exactly like the first.
            if (curArtifact.materialThreeList.Count > 0)
            {
                int materialThreeNum = curArtifact.materialThreeList[0].materialNum;
                EquipmentInfo materialThreeInfo = new EquipmentInfo(curArtifact.materialThreeList[0].materialOne,
                    EquipmentBelongTo.PREVIEW);
                bool isHightMaterial3 = materialThreeNum > 0;

                if (stuff3Name != null)
                {
                    stuff3Name.enabled = isHightMaterial3;
                }
                if (needStuff3Num != null)
                {
                    needStuff3Num.enabled = isHightMaterial3;
                }
                if (stuff3 != null)
                {
                    stuff3.enabled = isHightMaterial3;
                }
                if (materialThreeInfo != null && isHightMaterial3)
                {
                    if (stuff3 != null)
                    {
                        stuff3.FillInfo(materialThreeInfo);
                    }

                    if (needStuff3Num != null)
                    {
                        if (GameCenter.inventoryMng.GetNumberByType(materialThreeInfo.EID) >= materialThreeNum)
                        {
                            needStuff3Num.text = "[b][00ff00]" + GameCenter.inventoryMng.GetNumberByType(materialThreeInfo.EID) + "[-]/" + materialThreeNum;
                        }
                        else
                        {
                            needStuff3Num.text = "[b][ff0000]" + GameCenter.inventoryMng.GetNumberByType(materialThreeInfo.EID) + "[-]/" + materialThreeNum;
                        }
                    }
                    if (stuff3Name != null)
                    {
                        stuff3Name.text = materialThreeInfo.ItemName;
                    }
                }
                else if (stuff3 != null)
                {
                    stuff3.FillInfo(null);
                }
            }

        }
    }
    private void ClickChoseArtifact(ArtiFactForgRef refe)
    {
        // Hides rightGoOne and shows rightGoTwo, the panel RRefresh fills, before drawing it.
        if (rightGoOne != null)
        {
            rightGoOne.SetActive(false);
        }
        if (rightGoTwo != null)
        {
            rightGoTwo.SetActive(true);
        }
        curArtifact = refe;

        RRefresh();
    }
    private void ClickForge(GameObject gg)
    {
        // Nothing happens until an artifact has been chosen.
        if (curArtifact != null)
        {
            bool canForgeMaterialOne = false, canForgeMaterialTwo = false, canForgeMaterialThree = false;

            // Each material list is read at index 0 when it has an entry; an empty list or a
            // needed count of 0 always passes.
            if (curArtifact.materialOneList.Count == 0 || GameCenter.inventoryMng.GetNumberByType(curArtifact.materialOneList[0].materialOne) >= curArtifact.materialOneList[0].materialNum)
            {
                canForgeMaterialOne = true;
            }
            if (curArtifact.materialTwoList.Count == 0 || GameCenter.inventoryMng.GetNumberByType(curArtifact.materialTwoList[0].materialOne) >= curArtifact.materialTwoList[0].materialNum)
            {
                canForgeMaterialTwo = true;
            }
            if (curArtifact.materialThreeList.Count == 0 || GameCenter.inventoryMng.GetNumberByType(curArtifact.materialThreeList[0].materialOne) >= curArtifact.materialThreeList[0].materialNum)
            {
                canForgeMaterialThree = true;
            }

            // Checks run in order: all materials, then bag space (message 18 when full), then the
            // base item. A missing material or base item gives message 482.
            if (canForgeMaterialOne && canForgeMaterialTwo && canForgeMaterialThree)
            {
                if (GameCenter.inventoryMng.IsBagFull)
                {
                    GameCenter.messageMng.AddClientMsg(18);
                }
                else
                {
                    //check basearms
                    if (curArtifact.equipment == 0)
                    {
                        // Without a base equipment, the request sends 0 as the instance id.
                        GameCenter.artifactMng.C2S_EquireForge(curArtifact.id, 0);
                        PlayEffect();

                    }
                    else
                    {
                        // curEquip comes from the last RRefresh scan, so the bag item must have
                        // been present when this artifact was drawn.
                        if (curEquip != null)
                        {
                            GameCenter.artifactMng.C2S_EquireForge(curArtifact.id, curEquip.InstanceID);
                            PlayEffect();
                        }
                        else
                        {
                            GameCenter.messageMng.AddClientMsg(482);
                        }
                    }
                }
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(482);
            }
        }
    }
    private void ClickEquipInfo(GameObject gg)
    {
        if (tkGo != null)
        {
            // Flips tkGo's active state on each click.
            tkGo.SetActive(!tkGo.activeSelf);
        }
    }
    private void Inits()
    {
        // Cleared on OnInitEvent so a later forge cannot send a bag item found before the reset.
        curEquip = null;
    }
    #endregion

    #region effect
    /// <summary>
    /// Shows the forged artifact as a one-item reward through PlayGameStage.RandomBoxReward after
    /// setting the gift type. Outside a PlayGameStage the gift type is still set, but nothing is
    /// shown.
    /// </summary>
    private void PlayEffect()
    {

        List<EquipmentInfo> infos = new List<EquipmentInfo>();
        EquipmentInfo lastInfo = new EquipmentInfo(curArtifact.artifacts,
                        EquipmentBelongTo.PREVIEW);
        infos.Add(lastInfo);

        GameCenter.inventoryMng.gifttype = GiftType.EffectArtifac;
        PlayGameStage play = GameCenter.curGameStage as PlayGameStage;
        if (play != null)
        {
            play.RandomBoxReward(infos);
        }
    }

    #endregion
}


/// <summary>
/// Wraps an ItemUI on the same GameObject and remembers which bag instance it shows.
/// </summary>
public class RecommendEquipment : MonoBehaviour
{
    public int instanceID;
    public EquipmentInfo curInfo;

    /// <summary>
    /// info must not be null, since its InstanceID is read first; the ItemUI is looked up on this
    /// GameObject.
    /// </summary>
    public void Fill(EquipmentInfo info)
    {
        instanceID = info.InstanceID;
        curInfo = info;
        GetComponent<ItemUI>().FillInfo(info);
    }

    /// <summary>
    /// Instantiates the Artifact/Item_icon GUI resource under parent. Passing false to SetParent
    /// keeps the prefab's local position, rotation and scale instead of its world ones.
    /// </summary>
    public static RecommendEquipment Create(Transform parent)
    {
        GameObject go = GameObject.Instantiate(exResources.GetResource(ResourceType.GUI, "Artifact/Item_icon") as GameObject) as GameObject;
        go.transform.SetParent(parent, false);
        return go.GetComponent<RecommendEquipment>();
    }
}
