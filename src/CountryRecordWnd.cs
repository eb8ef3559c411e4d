/*
 * Sub-window listing war records. Awake asks the server for the record list, and the record event
 * bound in HandEvent triggers Refresh. Refresh hides every pooled row, then reuses or creates one
 * row per record index, fills and shows it, and repositions the grid. Rows past the current count
 * stay hidden for later reuse.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class CountryRecordWnd : SubWnd
{
    public UIGrid uiFather;

    private Dictionary<int, CountryRecordItem> allItems = new Dictionary<int, CountryRecordItem>();

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void Awake()
    {
        // The request is sent from Awake, so the list reaches this window only through the event
        // bound in HandEvent.
        GameCenter.campMng.C2S_AskRecord();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);

        if (_bind)
        {
            GameCenter.campMng.OnGetCountryRecordEvent += Refresh;
        }
        else
        {
            GameCenter.campMng.OnGetCountryRecordEvent -= Refresh;
        }
    }

    private void Refresh()
    {
        CampInfo campInfo = GameCenter.campMng.MyCampInfo;

        for (int i = 0; i < allItems.Count; i++)
        {
            if (allItems[i] != null)
            {
                allItems[i].gameObject.SetActive(false);
            }
        }
        for (int j = 0; j < campInfo.RecordList.Count; j++)
        {
            // Keys grow one index at a time, so the pool's keys stay 0..Count-1 and the hiding
            // loop above reaches every row.
            if (!allItems.ContainsKey(j))
            {
                CountryRecordItem item = CountryRecordItem.CreateNew(uiFather.transform);
                item.SetData(campInfo.RecordList[j]);
                allItems[j] = item;
            }
            else
            {
                allItems[j].SetData(campInfo.RecordList[j]);
            }
            allItems[j].gameObject.SetActive(true);
        }
        uiFather.Reposition();
    }
}
