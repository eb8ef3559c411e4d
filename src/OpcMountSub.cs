/*
 * Shows another player's mount in the preview. On OnGotCurAskOpcInfo, Refresh reads
 * CurOpcMountInfo from the preview manager. When OpcMountID is 0 it shows a no-mount object;
 * otherwise it fills a grid with one blank entry plus one entry per mount illusion config, and
 * RefProp writes the attribute rows. Grid entries live in allItems keyed by config id, so they are
 * created once and refilled on later refreshes. RefProp lists up to four base attributes from the
 * mount config, and sums the first attribute of each equipped mount piece per tag to show as
 * percentage bonuses.
 */
using System.Collections.Generic;
using UnityEngine;

public class OpcMountSub : SubWnd
{
    public UIGrid grid;
    public MountItemSingle mount;
    public GameObject noMount;
    public GameObject wholePropObj;
    public UILabel mountLev;

    /// <summary>
    /// Four rows of labels for attribute name, base value and equipment bonus; index i in each
    /// array belongs to the same row.
    /// </summary>
    public UILabel[] propName = new UILabel[4];
    public UILabel[] upAddProp = new UILabel[4];
    public UILabel[] equipProp = new UILabel[4];

    protected MountInfo CurOpcMountInfo;

    /// <summary>
    /// Per-tag sums of equipment bonuses, cleared and rebuilt on every RefProp.
    /// </summary>
    private Dictionary<ActorPropertyTag, int> equipPropDic = new Dictionary<ActorPropertyTag, int>();

    /// <summary>
    /// Grid entries keyed by illusion config id, with key 0 for the entry filled with null.
    /// </summary>
    private Dictionary<int, MountItemSingle> allItems = new Dictionary<int, MountItemSingle>();

    private void Awake()
    {
        // Takes the current mount info on wake; Refresh reads it again before using it.
        CurOpcMountInfo = GameCenter.previewManager.CurOpcMountInfo;
        type = SubGUIType.PREVIEWMOUNT;
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.previewManager.OnGotCurAskOpcInfo += Refresh;
        }
        else
        {
            GameCenter.previewManager.OnGotCurAskOpcInfo -= Refresh;
        }
    }

    private void Refresh()
    {
        CurOpcMountInfo = GameCenter.previewManager.CurOpcMountInfo;
        // An OpcMountID of 0 means the player has no mount: the grid and attribute block are
        // hidden and noMount is shown.
        if (CurOpcMountInfo.OpcMountID != 0)
        {
            if (grid != null)
            {
                grid.gameObject.SetActive(true);
            }
            if (wholePropObj != null)
            {
                wholePropObj.SetActive(true);
            }
            if (noMount != null)
            {
                noMount.SetActive(false);
            }
            // Entry 0 is created on the first refresh and refilled with null afterwards.
            if (!allItems.ContainsKey(0))
            {
                MountItemSingle single = MountItemSingle.CreateNew(grid.transform, mount);
                single.FillInfo(null);
                allItems[0] = single;
            }
            else
            {
                allItems[0].FillInfo(null);
            }
            // Every illusion config gets an entry, created when its id is first seen and refilled
            // otherwise. A null table is logged, and then only entry 0 is shown.
            FDictionary m_MountIllusionRefTabel = ConfigMng.Instance.GetMountIllusionRefTabel();
            if (m_MountIllusionRefTabel == null)
            {
                Debug.LogError("获取坐骑幻化数据异常，林晓");
            }
            else
            {
                foreach (MountIllusionRef config in m_MountIllusionRefTabel.Values)
                {
                    if (!allItems.ContainsKey(config.id))
                    {
                        MountItemSingle single2 = MountItemSingle.CreateNew(grid.transform, mount);
                        single2.FillInfo(config);
                        allItems[config.id] = single2;
                    }
                    else
                    {
                        allItems[config.id].FillInfo(config);
                    }
                }
            }
            if (grid != null)
            {
                grid.Reposition();
            }
            // Attributes are written only in the has-mount branch.
            RefProp();
        }
        else
        {
            if (grid != null)
            {
                grid.gameObject.SetActive(false);
            }
            if (wholePropObj != null)
            {
                wholePropObj.SetActive(false);
            }
            if (noMount != null)
            {
                noMount.SetActive(true);
            }
        }
    }

    private void RefProp()
    {
        if (mountLev != null)
        {
            // The label shows the mount id, turned into text by concatenating it with an empty
            // string.
            mountLev.text = CurOpcMountInfo.OpcMountID + string.Empty;
        }
        // All four tags default to ATK. Without a mount config they stay ATK, so an ATK bonus
        // lands in the first row.
        ActorPropertyTag firstTag = ActorPropertyTag.ATK;
        ActorPropertyTag secondTag = ActorPropertyTag.ATK;
        ActorPropertyTag thirdTag = ActorPropertyTag.ATK;
        ActorPropertyTag fourthTag = ActorPropertyTag.ATK;
        MountRef mountRef = ConfigMng.Instance.GetMountRef(CurOpcMountInfo.OpcMountID);
        if (mountRef != null)
        {
            // Removes the TOTAL entry found in the config's property list, so the remaining
            // entries start at index 0 with real attributes.
            mountRef.propList.Remove(mountRef.propList.Find(delegate (MountProp temp)
            {
                return temp.tag == ActorPropertyTag.TOTAL;
            }));
            // Entries beyond the label arrays are skipped by the length checks.
            for (int i = 0; i < mountRef.propList.Count; i++)
            {
                if ((i < this.propName.Length) && (this.propName[i] != null))
                {
                    this.propName[i].text = ConfigMng.Instance.GetAttributeTypeName(mountRef.propList[i].tag);
                }
                if ((i < this.upAddProp.Length) && (this.upAddProp[i] != null))
                {
                    this.upAddProp[i].text = mountRef.propList[i].value + string.Empty;
                }
            }
            // Reads the tags of the first four entries so equipment bonuses can be matched to
            // rows.
            firstTag = mountRef.propList[0].tag;
            secondTag = mountRef.propList[1].tag;
            thirdTag = mountRef.propList[2].tag;
            fourthTag = mountRef.propList[3].tag;
        }
        int equipValue = 0;
        this.equipPropDic.Clear();
        // Only the first property of each equipment config counts, and pieces with the same tag
        // add up: two pieces giving 5 and 3 to one tag yield 8, shown as 8%.
        for (int j = 0; j < CurOpcMountInfo.OpcMountEquioList.Count; j++)
        {
            MountequipRef mountEqRef = ConfigMng.Instance.GetMountEqRef((int)CurOpcMountInfo.OpcMountEquioList[j].equip_id);
            if (mountEqRef != null)
            {
                if (!this.equipPropDic.ContainsKey(mountEqRef.mountequipPropList[0].tag))
                {
                    equipValue = mountEqRef.mountequipPropList[0].value;
                    this.equipPropDic.Add(mountEqRef.mountequipPropList[0].tag, equipValue);
                }
                else
                {
                    equipValue = mountEqRef.mountequipPropList[0].value;
                    this.equipPropDic[mountEqRef.mountequipPropList[0].tag] += equipValue;
                }
            }
        }
        // A bonus is shown against the base attribute row with the same tag. Tags matching none of
        // the four rows are dropped, and rows with no matching equipment are left empty.
        for (int k = 0; k < this.equipProp.Length; k++)
        {
            // Clears every bonus label first so values from the previous refresh do not persist.
            if (this.equipProp[k] != null)
            {
                this.equipProp[k].text = string.Empty;
            }
        }
        foreach (ActorPropertyTag equipTag in this.equipPropDic.Keys)
        {
            // Rows are checked in order and the first match ends the search, so a tag equal to
            // several row tags fills only the earliest one.
            if (firstTag == equipTag)
            {
                if (this.equipProp[0] != null)
                {
                    this.equipProp[0].text = this.equipPropDic[equipTag] + "%";
                }
                continue;
            }
            if (secondTag == equipTag)
            {
                if (this.equipProp[1] != null)
                {
                    this.equipProp[1].text = this.equipPropDic[equipTag] + "%";
                }
                continue;
            }
            if (thirdTag == equipTag)
            {
                if (this.equipProp[2] != null)
                {
                    this.equipProp[2].text = this.equipPropDic[equipTag] + "%";
                }
                continue;
            }
            if ((fourthTag == equipTag) && (this.equipProp[3] != null))
            {
                this.equipProp[3].text = this.equipPropDic[equipTag] + "%";
            }
        }
    }
}
