/*
 * Shows the guild invitations held by the guild manager, one row per entry under a grid. Opening
 * the window builds rows through Refresh. While the window's events are bound, the manager's
 * invited-data update event calls Updata, which refills the existing rows in place.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;


public class GuidleInviteWnd: GUIBase
{
    public UIGrid gride;

    public UIScrollView view;

    public GameObject close;

    protected List<GuildeInviteSingleUI> uiList = new List<GuildeInviteSingleUI>();

    private void Awake()
    {
        this.mutualExclusion = true;

        this.layer = GUIZLayer.TOPWINDOW;

        UIEventListener.Get(close).onClick = CloseWnd;
    }

    private void OnEnable()
    {
    }

    private void OnDisable()
    {
    }

    private void Refresh()
    {
        List<GuildeInvitedData> dataList = GameCenter.guildMng.guildeInvitedDataList;

        for (int i = 0; i < dataList.Count; ++i)
        {
            // A row is created for each index i, and it is kept in uiList only when both the row
            // and its data entry are non-null.
            GuildeInviteSingleUI temp = GuildeInviteSingleUI.CreatNew(gride.gameObject, i);

            if (temp != null && dataList[i] != null)
            {
                temp.gameObject.SetActive(true);
                temp.Refresh(dataList[i]);
                uiList.Add(temp);
            }
        }

        // The drag amount is set only when the content is taller than the view, so a short list is
        // not moved.
        if (view.shouldMoveVertically)
        {
            view.SetDragAmount(1, 0, false);
        }
    }

    private void Updata()
    {
        List<GuildeInvitedData> dataList = GameCenter.guildMng.guildeInvitedDataList;

        // Updata creates no rows. With 5 rows and 3 entries, rows 0 to 2 are refilled and rows 3
        // and 4 are hidden, while entries beyond the row count stay unshown.
        for (int i = 0; i < uiList.Count; ++i)
        {
            if (uiList[i] != null && i < dataList.Count && dataList[i] != null)
            {
                uiList[i].Refresh(dataList[i]);
            }

            uiList[i].gameObject.SetActive(i < dataList.Count);
        }   
    }

    protected void CloseWnd(GameObject _obj)
    {
        GameCenter.uIMng.HideGUI(GUIType.GUILDEINVITED);
    }


    protected override void OnOpen()
    {
        base.OnOpen();
        this.Refresh();
    }
    protected override void OnClose()
    {
        base.OnClose();
    }
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        // A true _bind subscribes Updata and a false one removes it, so bind and unbind calls must
        // pair to avoid a duplicate handler.
        if (_bind)
        {
            GameCenter.guildMng.UpdateInvitedDataEvent += Updata;
        }
        else
        {
            GameCenter.guildMng.UpdateInvitedDataEvent -= Updata;
        }
    }
}
