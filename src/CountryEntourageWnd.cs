/*
 * Window listing the camp's entourage entries. Awake asks the server for employ info, and while
 * events are bound, Refresh runs whenever that info arrives or the backpack changes. Refresh hides
 * every pooled row, then reuses or creates one row per entry by list index, fills it and
 * reactivates it. Rows beyond the current list stay hidden rather than being destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class CountryEntourageWnd : GUIBase
{
    private Dictionary<int, CountryEnItem> allItems = new Dictionary<int, CountryEnItem>();
    public UIGrid uiFather;

    void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;

        GameCenter.campMng.C2S_AskEmployInfo();
    }
    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.campMng.OnGetCountryEmployEvent += Refresh;
            // Backpack updates also refresh the list because each row shows how many of its
            // employment item the player holds.
            GameCenter.inventoryMng.OnBackpackUpdate += Refresh;
        }
        else
        {
            GameCenter.campMng.OnGetCountryEmployEvent -= Refresh;
            GameCenter.inventoryMng.OnBackpackUpdate -= Refresh;
        }
    }

    private void Refresh()
    {
        CampInfo campInfo = GameCenter.campMng.MyCampInfo;

        // Rows are only ever added at the next missing index, so the keys are always 0..Count-1
        // and indexing by i reaches every pooled row.
        for (int i = 0; i < allItems.Count; i++)
        {
            if (allItems[i] != null)
            {
                allItems[i].gameObject.SetActive(false);
            }
        }
        for (int j = 0; j < campInfo.EntourageList.Count; j++)
        {
            if (!allItems.ContainsKey(j))
            {
                CountryEnItem item = CountryEnItem.CreateNew(uiFather.transform);
                item.SetData(campInfo.EntourageList[j]);
                allItems[j] = item;
            }
            else
            {
                allItems[j].SetData(campInfo.EntourageList[j]);
            }
            allItems[j].gameObject.SetActive(true);
        }
        // Re-lays out the grid after rows were shown or hidden above.
        uiFather.Reposition();
    }

    public void CloseThis()
    {
        GameCenter.uIMng.HideGUI(GUIType.COUNTRYENTOURAGEWND);
    }
}
