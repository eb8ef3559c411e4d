/*
 * Draws one appearance entry from its dress config and the player's owned appearances, and reports
 * clicks to a callback supplied by the caller. CreateNew instantiates the entry prefab under a
 * parent, and SetData then fills it. SetData can be called again on the same item because it
 * resets the visuals and replaces the click handler.
 */
using System;
using UnityEngine;

/// <summary> 外观条目UI </summary>
public class CosmeticItem : MonoBehaviour 
{
    public UILabel       nameLab;          //名称
    public UILabel       levelLab;         //级别
    public UISprite      icon;             //icon
    public GameObject    lockIcon;         //未获得标志
    public GameObject    levelObj;         //级别也
    public GameObject    activeObj;        //激活标志

    protected CosmeticInfo info;
    
    /// <summary> 设定描述 </summary>
    public void SetData(DressConfigRef _data, Action<CosmeticInfo, DressConfigRef> _callback)
    {
        // Start from the unowned look so a reused item does not keep a previous entry's level,
        // wear mark or info.
        levelObj.SetActive(false);
        lockIcon.SetActive(true);
        activeObj.SetActive(false);
        info = null;
        nameLab.text = "[b]" + _data.dressName;
        icon.spriteName = _data.dressIcon;

        if (GameCenter.cosmeticMng.CosmeticDic != null && GameCenter.cosmeticMng.CosmeticDic.ContainsKey(_data.id))
        {
            // An entry that is in the dictionary but is not a CosmeticInfo leaves info null and
            // the locked look in place.
            info = GameCenter.cosmeticMng.CosmeticDic[_data.id] as CosmeticInfo;
            if (info != null)
            {
                levelLab.text = "[b]" + info.CurLevel;
                levelObj.SetActive(true);
                lockIcon.SetActive(false);
                activeObj.SetActive(info.IsWear);
            }
        }
        // The click hands over the info stored on this item, which stays null for unowned entries.
        UIEventListener.Get(gameObject).onClick = (x) =>
        {
            if (_callback != null)
            {
                _callback(info, _data);
            }
        };

    }

    /// <summary> 创建一个新item </summary>
    public static CosmeticItem CreateNew(Transform _parent)
    {
        GameObject obj = null;
        UnityEngine.Object prefab = exResources.GetResource(ResourceType.GUI, "Hero_infors/Single_titlebar");
        obj = UnityEngine.Object.Instantiate(prefab) as GameObject;
        prefab = null;
        // Parenting first and then resetting local position and scale puts the new item at the
        // parent's origin at unit size.
        obj.transform.parent = _parent;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        obj.SetActive(true);
        CosmeticItem item = obj.GetComponent<CosmeticItem>();
        if (item == null)
        {
            item = obj.AddComponent<CosmeticItem>();
        }
        return item;
    }

}
