/*
 * Fills one mount card in the inspect view. Given an illusion config entry it shows that skin;
 * given null it shows the inspected player's base mount. Both cases are read against the mount
 * info held by the preview manager. The icon is drawn normally when the skin is owned and gray
 * otherwise, and the in-use marker follows the current change ID. Attribute rows are pooled by
 * index, cloned from a template the first time each is needed, then refilled on later calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class MountItemSingle : MonoBehaviour
{
    public UISpriteEx icon;
    public GameObject isUsing;
    public UILabel mountName;
    public GameObject noPropObj;
    public UILabel gsLab;
    public UIGrid propGrid;
    public MountChangePropItem mountChangePropItem;

    /// <summary>
    /// Recomputed at the start of each FillInfo call: whether the player owns the shown skin, and
    /// whether it is the skin currently in use.
    /// </summary>
    protected bool haveSkin;
    protected bool isThisSkin;
    /// <summary>
    /// Read through on every access, so each call sees the preview manager's latest inspected
    /// mount.
    /// </summary>
    protected MountInfo CurOpcMountInfo
    {
        get
        {
            return GameCenter.previewManager.CurOpcMountInfo;
        }
    }

    /// <summary>
    /// Maps a row index to its attribute row and is kept across calls, so each row is created once
    /// and then refilled.
    /// </summary>
    private Dictionary<int, MountChangePropItem> propItems = new Dictionary<int, MountChangePropItem>();

    /// <summary>
    /// Clones the given template under _parent with zero local position and unit scale, then
    /// activates it. A null template logs an error and returns null.
    /// </summary>
    public static MountItemSingle CreateNew(Transform _parent, MountItemSingle mount)
    {
        if (mount == null)
        {
            Debug.LogError("不能实例MountItemSingle：FUNC：CreateNew POS：MountItemSingle.cs");
            return null;
        }
        MountItemSingle smount = GameObject.Instantiate(mount) as MountItemSingle;
        smount.gameObject.transform.parent = _parent;
        smount.gameObject.transform.localPosition = Vector3.zero;
        smount.gameObject.transform.localScale = Vector3.one;
        smount.gameObject.SetActive(true);
        return smount;
    }

    public void FillInfo(MountIllusionRef _refData)
    {
        if (_refData != null)
        {
            haveSkin = false;
            isThisSkin = false;

            if (mountName != null)
            {
                mountName.text = _refData.illusionName;
            }
            if (icon != null)
            {
                EquipmentRef equipRef = (EquipmentRef)ConfigMng.Instance.GetEquipmentRef(_refData.illusionltem);
                if (equipRef != null)
                {
                    icon.spriteName = equipRef.item_res;
                }
            }
            // The skin counts as owned if any entry in the inspected player's skin-change list has
            // this illusion's id.
            for (int i = 0; i < CurOpcMountInfo.OpcSkinChangeList.Count; i++)
            {
                if (CurOpcMountInfo.OpcSkinChangeList[i].illusion_id == _refData.id)
                {
                    haveSkin = true;
                }
            }
            if (icon != null)
            {
                if (haveSkin)
                {
                    icon.CurMaterialType = UISpriteEx.MaterialType.normal;
                }
                else
                {
                    icon.CurMaterialType = UISpriteEx.MaterialType.Gray;
                }

            }

            // Only the skin whose id equals CurChangeID is marked as in use.
            if (CurOpcMountInfo.CurChangeID == _refData.id)
            {
                isThisSkin = true;
            }
            if (isUsing != null)
            {
                isUsing.SetActive(isThisSkin);
            }

            if (noPropObj != null)
            {
                noPropObj.SetActive(false);
            }
            if (gsLab != null)
            {
                gsLab.gameObject.SetActive(true);
                gsLab.text = _refData.gs.ToString();
            }
            // Uses the EntourageProp overload, which fills each row with the property's grow
            // value.
            SetMountPropertys(_refData.propertyList);
            if (propGrid != null)
            {
                propGrid.Reposition();
            }
        }
        else
        {
            // Null means the base mount card: its name, power, icon and rows come from the
            // MountRef for OpcMountID.
            haveSkin = false;
            isThisSkin = false;
            MountRef mountRef = (MountRef)ConfigMng.Instance.GetMountRef(CurOpcMountInfo.OpcMountID);
            if (mountRef != null)
            {
                if (mountName != null)
                {
                    mountName.text = mountRef.mountName;
                }
                if (gsLab != null)
                {
                    gsLab.text = mountRef.mountGs.ToString();
                }
                if (icon != null)
                {
                    EquipmentRef equipRef = (EquipmentRef)ConfigMng.Instance.GetEquipmentRef(mountRef.itemID);
                    if (equipRef != null)
                    {
                        icon.spriteName = equipRef.item_res;
                    }
                }
                SetMountPropertys(mountRef.propList);
            }
            // An OpcMountID of zero leaves the base card gray; any other value counts as owning
            // it.
            if (CurOpcMountInfo.OpcMountID != 0)
            {
                haveSkin = true;
            }
            if (icon != null)
            {
                if (haveSkin)
                {
                    icon.CurMaterialType = UISpriteEx.MaterialType.normal;
                }
                else
                {
                    icon.CurMaterialType = UISpriteEx.MaterialType.Gray;
                }

            }

            // A CurChangeID of zero means no illusion is applied, so the base mount is the one in
            // use.
            if (CurOpcMountInfo.CurChangeID == 0)
            {
                isThisSkin = true;
            }
            if (isUsing != null)
            {
                isUsing.SetActive(isThisSkin);
            }

            if (noPropObj != null)
            {
                noPropObj.SetActive(false);
            }

        }

    }

    /// <summary>
    /// Walks the list by index. An index with no pooled row gets a new clone under propGrid, and an
    /// existing row is refilled and reactivated. For two properties on a fresh card, rows 0 and 1
    /// are created, and a later call with two properties reuses both.
    /// </summary>
    void SetMountPropertys(List<EntourageProp> _entouragePropertyList)
    {
        if (_entouragePropertyList == null)
        {
            return;
        }
        for (int i = 0; i < _entouragePropertyList.Count; i++)
        {
            if (!propItems.ContainsKey(i))
            {
                MountChangePropItem mountChangePropItem = CreateMountChangePropItem(_entouragePropertyList[i], propGrid.transform);
                mountChangePropItem.SetData(_entouragePropertyList[i].tag, _entouragePropertyList[i].growsValue);
                propItems.Add(i, mountChangePropItem);
            }
            else
            {
                propItems[i].SetData(_entouragePropertyList[i].tag, _entouragePropertyList[i].growsValue);
                propItems[i].gameObject.SetActive(true);
            }
        }
        if (propGrid != null)
        {

            propGrid.Reposition();
        }
    }
    /// <summary>
    /// Uses the same pooling as the EntourageProp overload, but fills each row with the property's
    /// plain value.
    /// </summary>
    void SetMountPropertys(List<MountProp> _mountPropertyList)
    {
        if (_mountPropertyList == null)
        {
            return;
        }
        for (int i = 0; i < _mountPropertyList.Count; i++)
        {
            if (!propItems.ContainsKey(i))
            {
                MountChangePropItem mountChangePropItem = CreateMountChangePropItem(propGrid.transform);
                mountChangePropItem.SetData(_mountPropertyList[i].tag, _mountPropertyList[i].value);
                propItems.Add(i, mountChangePropItem);
            }
            else
            {
                propItems[i].SetData(_mountPropertyList[i].tag, _mountPropertyList[i].value);
                propItems[i].gameObject.SetActive(true);
            }
        }
        if (propGrid != null)
        {

            propGrid.Reposition();
        }
    }

    /// <summary>
    /// Clones the mountChangePropItem template under _parent at the local origin with unit scale
    /// and activates it; the caller fills in the data.
    /// </summary>
    public MountChangePropItem CreateMountChangePropItem(EntourageProp _list, Transform _parent)
    {
        MountChangePropItem mountPropItem = GameObject.Instantiate(mountChangePropItem) as MountChangePropItem;
        mountPropItem.transform.parent = _parent;
        mountPropItem.transform.localPosition = Vector3.zero;
        mountPropItem.transform.localScale = Vector3.one;
        mountPropItem.gameObject.SetActive(true);
        return mountPropItem;
    }

    public MountChangePropItem CreateMountChangePropItem(Transform _parent)
    {
        MountChangePropItem mountPropItem = GameObject.Instantiate(mountChangePropItem) as MountChangePropItem;
        mountPropItem.transform.parent = _parent;
        mountPropItem.transform.localPosition = Vector3.zero;
        mountPropItem.transform.localScale = Vector3.one;
        mountPropItem.gameObject.SetActive(true);
        return mountPropItem;
    }
}
