/*
 * Shows the player's entourage members with a nonzero level as toggleable items in a grid. On
 * confirmation it asks the server to send each toggled member to fight. Refresh runs on enable and
 * reuses items stored by display position, and each ArenaEntourageItem keeps the EntourageInfo it
 * last drew. Confirming or cancelling destroys every grid child and empties the dictionary before
 * deactivating, so the next enable builds the items again from the template.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArenaEntourageItem : MonoBehaviour
{
    //=========================================================
    // Fields.
    //=========================================================
    public UISpriteEx icon;
    public UILabel lv;
    public UIToggle toggle;
    public GameObject fightIcon;

    protected EntourageInfo curInfo;

    //=========================================================
    // Methods.
    //=========================================================
    void Awake()
    {
        
    }

    void OnEnable()
    {
        
    }

    void OnDisable()
    {
        
    }

    /// <summary>
    /// The info is cached first because GetCurInfo and the confirm loop read it later; the fighting
    /// marker is visible only while this info is in use.
    /// </summary>
    public void Refresh(EntourageInfo _info)
    {
        curInfo = _info;
        icon.spriteName = _info.HeadIcon;
        lv.text = _info.CurLevel.ToString();
        fightIcon.SetActive(curInfo.IsUsing);
    }

    public EntourageInfo GetCurInfo()
    {
        return curInfo;
    }
}

public class ArenaEntourageUI : MonoBehaviour
{
    //=========================================================
    // Fields.
    //=========================================================
    public UIGrid gride;
    public ArenaEntourageItem entourageItem;

    /// <summary>
    /// Keyed by display position 0, 1, 2 and so on, not by the entourage key, so the confirm loop
    /// can walk it by index.
    /// </summary>
    protected Dictionary<int, ArenaEntourageItem> itemDic = new Dictionary<int, ArenaEntourageItem>();

    //=========================================================
    // Methods.
    //=========================================================
    void Awake()
    {
        
    }
    
    void OnEnable()
    {
        Refresh();
    }

    void OnDisable()
    {
        
    }

    /// <summary>
    /// Level-zero entries are skipped without advancing index; e.g. levels 3, 0 and 5 give two
    /// shown items at positions 0 and 1.
    /// </summary>
    protected void Refresh()
    {
        int index = 0;
        foreach (int key in GameCenter.entourageMng.EntourageDic.Keys)
        {
            EntourageInfo info = GameCenter.entourageMng.EntourageDic[key] as EntourageInfo;
            if (info.CurLevel == 0)
            {
                continue;
            }
            if (!itemDic.ContainsKey(index))
            {
                ArenaEntourageItem item = CreateNewEntourageItem();
                itemDic.Add(index, item);
            }
            itemDic[index].Refresh(info);
            index++;
        }
        gride.repositionNow = true;
    }

    protected ArenaEntourageItem CreateNewEntourageItem()
    {
        ArenaEntourageItem item = Instantiate(entourageItem) as ArenaEntourageItem;
        item.transform.parent = gride.transform;
        item.gameObject.SetActive(true);
        item.transform.localPosition = Vector3.one;
        item.transform.localScale = Vector3.one;
        return item;
    }

    /// <summary>
    /// 确认选择佣兵
    /// </summary>
    public void ConfireSelectEntourage()
    {
        // Indexing from 0 to Count-1 relies on the keys being the contiguous positions that
        // Refresh assigns.
        for (int i = 0; i < itemDic.Count; i++)
        {
            // A fight request is sent only for toggled items whose info differs from the one
            // already in use.
            if (itemDic[i].toggle.value && itemDic[i].GetCurInfo() != GameCenter.entourageMng.CurUsingEntourageInfo)
            {
                GameCenter.entourageMng.C2S_Entourage(itemDic[i].GetCurInfo().ConfigID, EntourageActionType.ASKTOFIGHT);
            }
        }

        CloseUI();
    }

    public void CancelSelectMercenery()
    {
        CloseUI();
    }

    protected void CloseUI()
    {
        // The dictionary is cleared along with the objects so Refresh does not reuse destroyed
        // items.
        DestroyAll();
        gameObject.SetActive(false);
    }

    protected void DestroyAll()
    {
        List<Transform> grideChildList = gride.GetChildList();
        if (grideChildList.Count > 0)
        {
            foreach (var item in grideChildList)
            {
                NGUITools.Destroy(item.gameObject);
            }
        }
        itemDic.Clear();
    }


}
