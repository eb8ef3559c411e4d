/*
 * Lists the guild's red envelopes and a short history of them. Opening the window asks the server
 * for the envelope list. Both the list update event and the grab result event then rebuild the
 * view from the guild manager's list. Envelope rows are kept by envelope id: rows whose envelopes
 * are gone are destroyed, and the rest are reused or created and then sorted. History rows are
 * kept by position in the list sorted newest first, capped at MaxRecord.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuildRedBoxWnd : GUIBase {

    public UIGrid GuildRedBagRecordUIGrid;
    public UIGrid GuildRedBagUIGrid;
    public GuildRedBagItem redBagItem;
    public GuildRedBagRecordItem recordItem;
    public GameObject clostBtn;
    public GameObject noRedBag;
    /// <summary>
    /// Caps how many history rows are created. With the default of 7, a list of 10 envelopes shows
    /// only the newest 7.
    /// </summary>
    public int MaxRecord = 7;
	/// <summary>
	/// Envelope rows keyed by RedBagID; entries leave this dictionary only through RemoveDirtyData.
	/// </summary>
	private Dictionary<int, GuildRedBagItem> guildRedBagItemsDic = new Dictionary<int, GuildRedBagItem>();
    /// <summary>
    /// History rows are keyed by their index in the sorted list, not by envelope id, so each row
    /// shows whichever envelope falls at that position.
    /// </summary>
    private Dictionary<int, GuildRedBagRecordItem> guildRedBagRecordsDic = new Dictionary<int, GuildRedBagRecordItem>();

	void Awake()
	{
		mutualExclusion = true;
		layer = GUIZLayer.NORMALWINDOW;
		if (clostBtn != null)
			UIEventListener.Get(clostBtn.gameObject).onClick = TryClose;
	}

	protected override void OnOpen()
	{
		base.OnOpen();
        // Nothing is drawn here; rows appear when the reply raises the info update event that
        // HandEvent binds.
        GameCenter.mainPlayerMng.guildMng.C2S_RequestGuildRedBagInfo();
	}

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind) {
            GameCenter.mainPlayerMng.guildMng.OnGuildRedBoxInfoUpdate += this.RefreshRedBag;
            GameCenter.mainPlayerMng.guildMng.OnGuildRedBoxResultUpdate += this.RefreshRedBag;
        } else {
            GameCenter.mainPlayerMng.guildMng.OnGuildRedBoxInfoUpdate -= this.RefreshRedBag;
            GameCenter.mainPlayerMng.guildMng.OnGuildRedBoxResultUpdate -= this.RefreshRedBag;
        }
    }

    private void ClickClose(GameObject _obj)
    {
        GameCenter.uIMng.HideGUI(GUIType.GUILDREDBOX);
    }

    private void RefreshRedBag() {
        // Without the row template nothing is refreshed, and that includes the history.
        if (redBagItem!=null)
        {
            List<GuildRedBagInfo> guildRedBagInfoList = GameCenter.mainPlayerMng.guildMng.GuildRedBagInfoList;
            noRedBag.SetActive(guildRedBagInfoList.Count==0);
            // Stale rows are removed first, so the loop below only updates or creates rows for ids
            // in the current list.
            RemoveDirtyData(guildRedBagInfoList);
            for (int i = 0; i < guildRedBagInfoList.Count; i++)
            {
                if (guildRedBagItemsDic.ContainsKey(guildRedBagInfoList[i].RedBagID))
                {
                    guildRedBagItemsDic[guildRedBagInfoList[i].RedBagID].SetData(guildRedBagInfoList[i]);
                    guildRedBagItemsDic[guildRedBagInfoList[i].RedBagID].gameObject.SetActive(true);
                }
                else
                {
                    GuildRedBagItem guildRedBagItemClone = GameObject.Instantiate<GuildRedBagItem>(redBagItem);
                    guildRedBagItemClone.SetData(guildRedBagInfoList[i]);
                    UsualAPI.AddChild(GuildRedBagUIGrid.gameObject, guildRedBagItemClone.gameObject);
                    guildRedBagItemsDic.Add(guildRedBagInfoList[i].RedBagID, guildRedBagItemClone);
                    guildRedBagItemClone.gameObject.SetActive(true);
                }
            }
            // The custom sort reads the flags each row copied in SetData, so it has to run after
            // the loop has set every row.
            GuildRedBagUIGrid.onCustomSort = redBagSort;
            GuildRedBagUIGrid.Reposition();
            RefreshRedBagRecord();
        }
    }

    private void RefreshRedBagRecord()
    {
        List<GuildRedBagInfo> guildRedBagInfoList = GameCenter.mainPlayerMng.guildMng.GuildRedBagInfoList;
        // Sorts the list object the property returns in place, newest CreateTime first.
        guildRedBagInfoList.Sort(Campare);
        for (int i = 0; i < guildRedBagInfoList.Count; i++)
        {
            if (i< MaxRecord)
            {
                if (!(guildRedBagRecordsDic.ContainsKey(i)))
                {
                    GuildRedBagRecordItem guildRedBagRecordItemClone = GameObject.Instantiate<GuildRedBagRecordItem>(recordItem);
                    guildRedBagRecordItemClone.SetData(guildRedBagInfoList[i]);
                    UsualAPI.AddChild(GuildRedBagRecordUIGrid.gameObject, guildRedBagRecordItemClone.gameObject);
                    guildRedBagRecordsDic.Add(i, guildRedBagRecordItemClone);
                    guildRedBagRecordItemClone.gameObject.SetActive(true);
                }
                else
                {
                    guildRedBagRecordsDic[i].SetData(guildRedBagInfoList[i]);
                    guildRedBagRecordsDic[i].gameObject.SetActive(true);
                }
            }
        }
        // Record rows beyond the current count are hidden when the list shrinks.
        foreach (var record in guildRedBagRecordsDic)
        {
            // Rows at or past MaxRecord are never created, so only positions the list no longer
            // reaches get hidden. For example, with 5 rows and a list of 3, rows 3 and 4 are
            // hidden.
            if (record.Key >= guildRedBagInfoList.Count)
            {
                record.Value.gameObject.SetActive(false);
            }
        }
        GuildRedBagRecordUIGrid.Reposition();
    }

    /// <summary>
    /// Orders by CreateTime from newest to oldest. Times 200 and 100 return -1, which puts 200
    /// first; equal times return 0.
    /// </summary>
    private int Campare( GuildRedBagInfo _left, GuildRedBagInfo _right)
    {
        if (_left.CreateTime>_right.CreateTime)
        {
            return -1;
        }
        else if (_left.CreateTime < _right.CreateTime)
        {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Each flag is compared right against left, so true sorts before false. Available rows come
    /// first, then caught, then out of catch, then the newest send time. For two available rows
    /// sent at 300 and 100, the row sent at 300 comes first.
    /// </summary>
    private int redBagSort(Transform _leftTransform, Transform _rightTransform)
    {
        GuildRedBagItem leftItem = _leftTransform.GetComponent<GuildRedBagItem>();
        GuildRedBagItem rightItem = _rightTransform.GetComponent<GuildRedBagItem>();
        if (_leftTransform==null||_rightTransform==null)
        {
            return 0;
        }
        int availableCompare = rightItem.available.CompareTo(leftItem.available);
        if (availableCompare != 0)
        {
            return availableCompare;
        }

        int hashCatchedCompare = rightItem.catched.CompareTo(leftItem.catched);
        if (hashCatchedCompare!=0)
        {
            return hashCatchedCompare;
        }
        int outOfCatchCompare = rightItem.outofCatch.CompareTo(leftItem.outofCatch);
        if (outOfCatchCompare != 0)
        {
            return outOfCatchCompare;
        }
        int timeCompare = rightItem.sendTime.CompareTo(leftItem.sendTime);
        if (timeCompare != 0)
        {
            return timeCompare;
        }
        return timeCompare;
    }

    private void RemoveDirtyData(List<GuildRedBagInfo> _guildRedBagList)
    {
        // The loop runs over a copy because entries are removed from the live dictionary inside
        // it, and removing from a dictionary while enumerating it would throw.
        Dictionary<int, GuildRedBagItem> tempDic = new Dictionary<int, GuildRedBagItem>(guildRedBagItemsDic);
        foreach (var item in tempDic)
        {
            // This is a linear search for each row, so the cost grows with the number of rows
            // times the list length.
            GuildRedBagInfo resultGuildRedBagInfo = _guildRedBagList.Find((GuildRedBagInfo guildRedBagItem) =>
            {
                return guildRedBagItem.RedBagID == item.Value.RedBagId;
            });
            if (resultGuildRedBagInfo == null)
            {
                GuildRedBagItem guildRedBagItemTemp = guildRedBagItemsDic[item.Key];
                guildRedBagItemsDic.Remove(item.Key);
                // DestroyImmediate removes the row at once, so the Reposition that follows does
                // not still count it as a grid child.
                DestroyImmediate(guildRedBagItemTemp.gameObject);
                DestroyImmediate(guildRedBagItemTemp);
            }
        }

    }
}
