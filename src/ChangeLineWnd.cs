/*
 * Lists the available lines as ChangeLineUI rows, lets the player pick one, and sends a switch
 * request for it on confirm. Refresh runs on each line-info update from the manager. It reuses
 * rows by list position and creates rows only when the list grows. A row click stores its line in
 * curDate, which also decides whether the confirm button is shown.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChangeLineWnd : SubWnd
{
    public GameObject closeBtn;
    public GameObject sureBtn;

    public UIGrid grid;

    protected ChangeLineInfo curDate;

    /// <summary>
    /// Rows keyed by their position in the sorted list, filled from 0 upward without gaps, so
    /// HideItems can index them up to Count.
    /// </summary>
    private Dictionary<int, ChangeLineUI> allItems = new Dictionary<int, ChangeLineUI>();

    #region 初始化

    private void Awake()
    {
        UIEventListener.Get(closeBtn.gameObject).onClick = OnClickClose;
        UIEventListener.Get(sureBtn.gameObject).onClick = OnClickSure;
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
            GameCenter.changeLineMng.OnLineInfoUpdate += Refresh;
        }
        else
        {
            GameCenter.changeLineMng.OnLineInfoUpdate -= Refresh;
        }
    }

    #endregion

    #region 按钮事件

    private void OnClickClose(GameObject _obj)
    {
        // Clearing the selection keeps the confirm button hidden on the next refresh.
        curDate = null;
        CloseUI();
    }

    private void OnClickSure(GameObject _obj)
    {
        if (curDate != null)
        {
            GameCenter.changeLineMng.C2S_RequestFlyLine(curDate.LineID);
        }
    }

    #endregion

    private void Refresh()
    {
        // Hiding every row first keeps rows beyond a shorter new list invisible; the rows still
        // needed are shown again below.
        HideItems();
        // The manager's list is sorted in place, so row positions follow LineComparer order.
        GameCenter.changeLineMng.lineInfoList.Sort(LineComparer.Instance);
        var lines = GameCenter.changeLineMng.lineInfoList;
        for (int i = 0; i < lines.Count; i++)
        {
            if (!allItems.ContainsKey(i))
            {
                ChangeLineUI _newLine = ChangeLineUI.CreateNew(lines[i], grid.transform, RefreshLineItem);
                allItems.Add(i, _newLine);
            }
            else
            {
                allItems[i].SetData(lines[i], RefreshLineItem);
                allItems[i].gameObject.SetActive(true);
            }
        }
        if (grid != null)
        {
            grid.Reposition();
        }
        if (curDate != null)
        {
            sureBtn.SetActive(true);
        }
        else
        {
            sureBtn.SetActive(false);
        }
    }

    public void RefreshLineItem(GameObject go)
    {
        // The clicked row's line info was stored as its listener parameter by
        // ChangeLineUI.SetData.
        ChangeLineInfo _info = UIEventListener.Get(go).parameter as ChangeLineInfo;
        curDate = _info; 
        if (curDate != null)
        {
            sureBtn.SetActive(true);
        }
        else
        {
            sureBtn.SetActive(false);
        }

    }

    private void HideItems()
    {
        for (var i = 0; i < allItems.Count; i++)
        {
            if (allItems[i] != null)
            {
                allItems[i].gameObject.SetActive(false);
            }
        }
    }
}
