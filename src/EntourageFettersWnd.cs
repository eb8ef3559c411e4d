/*
 * Shows the fetters (缘分) of one partner and, below them, the summed property bonuses that all
 * active partners' fetters currently grant. UpdataInfo takes the partner, moves the OnStateUpdata
 * subscription onto it and calls Refresh. Refresh rebuilds the fetter rows from config and then
 * calls RefreshTotalAtt to rebuild the total-attribute rows. Both row sets are pools: existing
 * objects are hidden, reused in order and topped up with new ones only when the list grows, so
 * nothing is destroyed on refresh.
 */
using UnityEngine;
using System.Collections.Generic;
//==============================
//用途：伙伴 缘分
//==============================
public class EntourageFettersWnd : SubWnd {

    public UIScrollView view;
    public UIGrid itemFather;

    private EntourageInfo curInfo;


    public UIGrid itemGird;
    public GameObject itemPrefab;

    /// <summary>
    /// Fetter rows keyed by their index in the config list, so keys run 0..n-1 and the hide loop in
    /// Refresh can walk them by count.
    /// </summary>
    private Dictionary<int, EntourageFetterItem> allItems = new Dictionary<int, EntourageFetterItem>();
    /// <summary>
    /// Scratch sum of fetter bonuses per property tag, cleared at the start of every
    /// RefreshTotalAtt.
    /// </summary>
    private Dictionary<ActorPropertyTag, int> totalDic = new Dictionary<ActorPropertyTag, int>();
    /// <summary>
    /// Pooled attribute-row objects, reused by position in totalDic's key order.
    /// </summary>
    private List<GameObject> itemList = new List<GameObject>();

    void Awake()
    {
    }
    protected override void OnOpen()
    {
        base.OnOpen();
    }
    protected override void OnClose()
    {
        base.OnClose();
    }
    /// <summary>
    /// Ties the OnStateUpdata subscription to the window's bind/unbind cycle; it acts only when a
    /// partner has already been set.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            if (curInfo != null) curInfo.OnStateUpdata += Refresh;
        }
        else
        {
            if (curInfo != null) curInfo.OnStateUpdata -= Refresh;
        }
    }
    void OnDestroy()
    {
        if (curInfo != null) curInfo.OnStateUpdata -= Refresh;
    }

    public void UpdataInfo(EntourageInfo _info)
    {
        if (_info != null)
        {
            // Unsubscribe from the previous partner first so its state changes no longer redraw
            // this window after the switch.
            if (curInfo != null) curInfo.OnStateUpdata -= Refresh;
            curInfo = _info;
            curInfo.OnStateUpdata += Refresh;
            Refresh();
            // Scroll back to the start after the list content is replaced.
            if (view != null) view.ResetPosition();
        }
        else
        {
            Debug.Log("EntourageFettersWnd:  _info 为空");
        }
    }

    void Refresh()
    {
        // Hide every pooled row first; rows past the new list's length stay hidden.
        for (int i = 0; i < allItems.Count; i++)
        {
            if (allItems[i] != null) allItems[i].gameObject.SetActive(false);
        }
        List<FiliationRef> fReflist = ConfigMng.Instance.GetFiliationListRef(curInfo.ConfigID);
        for (int i = 0; i < fReflist.Count; i++)
        {
            // Rows are created only for indices not seen before; a later, shorter list just leaves
            // the extra rows inactive.
            if (!allItems.ContainsKey(i))
            {
                EntourageFetterItem eFitem= EntourageFetterItem.CreateNew(itemFather.transform);
                eFitem.SetData(fReflist[i], curInfo);
                allItems[i] = eFitem;
            }
            else
                allItems[i].SetData(fReflist[i], curInfo);

            allItems[i].gameObject.SetActive(true);
        }
        if (itemFather != null) itemFather.Reposition();

        RefreshTotalAtt();
    }


    /// <summary>
    /// Sums, across every active partner, the bonus of each fetter that partner owns at its current
    /// fetter level. Example: one active partner holding two fetters that give +10 and +5 to the
    /// same property yields a single row showing 15.
    /// </summary>
    void RefreshTotalAtt()
    {
        totalDic.Clear();
        FDictionary entourageDic = GameCenter.entourageMng.EntourageDic;
        EntourageInfo entourage;
        foreach (var item in entourageDic.Values)
        {
            entourage = item as EntourageInfo;
            if (entourage.IsActive)
            {
                List<FiliationRef> fReflist = ConfigMng.Instance.GetFiliationListRef(entourage.ConfigID);
                for (int i = 0; i < fReflist.Count; i++)
                {
                    // Fetters listed in config that the partner has not acquired contribute
                    // nothing.
                    if (entourage.FettersDic.ContainsKey(fReflist[i].id))
                    {
                        int lv = (int)entourage.FettersDic[fReflist[i].id].fetter_lev;
                        // A missing level config for this fetter id and level skips the fetter.
                        FiliationLevelStepRef lvRef = ConfigMng.Instance.GetFiliationLvRef(fReflist[i].id, lv);
                        if (lvRef != null)
                        {
                            if (!totalDic.ContainsKey((ActorPropertyTag)lvRef.propType))
                            {
                                totalDic[(ActorPropertyTag)lvRef.propType] = lvRef.propVal;
                            }
                            else
                            {
                                totalDic[(ActorPropertyTag)lvRef.propType] += lvRef.propVal;
                            }
                        }
                    }
                }
            }
        }

        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i] != null) itemList[i].SetActive(false);
        }
        int index = 0;
        // Each distinct property tag gets one row; index tracks the next pooled slot to fill.
        foreach (ActorPropertyTag tag in totalDic.Keys)
        {
            if (itemList.Count <= index)
            {
                GameObject itemObj = GameObject.Instantiate(itemPrefab) as GameObject;
                itemObj.transform.parent = itemGird.transform;
                itemObj.transform.localPosition = Vector3.zero;
                itemObj.transform.localScale = Vector3.one;

                itemList.Add(itemObj);
            }
            if(itemList[index] != null)
            {
                itemList[index].SetActive(true);
                EntourageFetterAttributeItem attItem = itemList[index].GetComponent<EntourageFetterAttributeItem>();
                if(attItem != null)
                {
                    attItem.SetAttributeVal(tag , totalDic[tag]);
                }
            }
            index++;
        }

        // Re-lay out the grid after rows were shown or hidden.
        if (itemGird != null) itemGird.Reposition();
    }
}
