/*
 * Shows the tiers in gmActivityMng.TotalConsumeDic as InvestmentUI rows under a grid. It draws the
 * cached data when opened and draws again each time OnTotalConsumeDataEvent fires after the
 * request sent on open.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Accumulated-consume window (GUIType.TOTALCONSUME): one row a tier of the activity, claimable once the diamonds
/// consumed reach it; rows are reused by position.
/// </summary>
public class TotalConsumeWnd : GUIBase
{
    public UIGrid grid;
    public InvestmentUI prefab;
    /// <summary>
    /// Rows are keyed by their place in the dictionary walk, not by tier id, so a row is created
    /// once and then filled with whichever tier falls at that place.
    /// </summary>
    Dictionary<int, InvestmentUI> allItems = new Dictionary<int, InvestmentUI>();

    void Awake()
    {
        mutualExclusion = true;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        GameCenter.gmActivityMng.C2S_AskTotalConsumeInfo();
        // Draws the cached data at once; the reply to the request above raises the event and draws
        // again.
        Refresh();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.gmActivityMng.OnTotalConsumeDataEvent += Refresh;
        }
        else
        {
            GameCenter.gmActivityMng.OnTotalConsumeDataEvent -= Refresh;
        }
    }

    void Refresh()
    {
        int i = 0;
        foreach (object key in GameCenter.gmActivityMng.TotalConsumeDic.Keys)
        {
            if (!allItems.ContainsKey(i))
            {
                InvestmentUI temp = Instantiate(prefab) as InvestmentUI;
                temp.transform.parent = grid.transform;
                temp.transform.localPosition = Vector3.zero;
                temp.transform.localScale = Vector3.one;
                allItems.Add(i, temp);
            }
            allItems[i].gameObject.SetActive(true);
            // Each row also receives TotalConsumeDiamond, the total diamonds consumed, together
            // with its tier.
            allItems[i].SetTotalConsumeData(GameCenter.gmActivityMng.TotalConsumeDic[key] as TotalConsumeData, GameCenter.gmActivityMng.TotalConsumeDiamond);
            i++;
        }
        if (grid != null)
        {
            grid.Reposition();
        }
    }
}
