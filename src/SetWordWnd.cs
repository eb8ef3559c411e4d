/*
 * Asks the server for set-word data on open, then rebuilds one item per set-word config row
 * whenever the request succeeds or the backpack changes. Each rebuild first restarts the countdown
 * label from the manager's remaining time. When the countdown runs out, the manager's time is set
 * to zero and its success event is raised again, which triggers another rebuild.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class SetWordWnd : GUIBase
{
    public UIButton closeBtn;
    public UITimer TimeLab;
    public UIGrid gird;
    public SetWordItem goprefab;

    /// <summary>
    /// Pooled items, created once per config row and reused on later rebuilds.
    /// </summary>
    protected List<SetWordItem> setWordItemList = new List<SetWordItem>();

    private static UITimer.VoidDelegate axe;

    /// <summary>
    /// Set only around the RefreshTime call. The finally block clears it even when RefreshTime
    /// throws, so later events are not blocked.
    /// </summary>
    private bool refreshingTime = false;

    void Awake()
    {
        mutualExclusion = true;
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        // The request is sent on every open; the items are built when the success event arrives.
        GameCenter.setWordMng.C2S_SetWord();

        if (closeBtn != null)
        {
            // Assigned with =, so reopening replaces the handler instead of stacking it.
            UIEventListener.Get(closeBtn.gameObject).onClick = this.OnClickCloseBtn;
        }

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
            GameCenter.setWordMng.SetWordSuccessEvent += CreateAndCreateAndRefresh;
            GameCenter.inventoryMng.OnBackpackUpdate += CreateAndCreateAndRefresh;
        }
        else
        {
            GameCenter.setWordMng.SetWordSuccessEvent -= CreateAndCreateAndRefresh;
            GameCenter.inventoryMng.OnBackpackUpdate -= CreateAndCreateAndRefresh;

        }

    }

    void RefreshTime()
    {
        if (TimeLab != null)
        {
            if (GameCenter.setWordMng.Time > 0)
            {
                int time = GameCenter.setWordMng.Time;
                TimeLab.StartIntervalTimer(time);
                // When the countdown ends, setting the time to zero makes the next RefreshTime
                // take the no-time branch.
                TimeLab.onTimeOut = x =>
                {
                    GameCenter.setWordMng.Time = 0;
                    GameCenter.setWordMng.SetWordSuccessEvent();
                };
            }
            else
            {
                // With no time left the success event is raised straight away; the nested
                // CreateAndCreateAndRefresh from the bound handler returns at once.
                GameCenter.setWordMng.SetWordSuccessEvent();
            }
        }

    }

    private void OnClickCloseBtn(GameObject _obj)
    {
        GameCenter.uIMng.ReleaseGUI(GUIType.SETWORDS);
    }

    void CreateAndCreateAndRefresh()
    {
        if (refreshingTime) return;
        refreshingTime = true;
        try
        {
            RefreshTime();
        }
        finally
        {
            refreshingTime = false;
        }

        FDictionary fs = ConfigMng.Instance.GetSetsWordTable();
        int count = fs.Count;
        // While the pool is short it grows by one per pass, so the first rebuild with three rows
        // clones three items. Item i shows config entry i + 1.
        for (int i = 0; i < count; i++)
        {
            if (setWordItemList.Count < count)
            {
                SetWordItem goda = GameObject.Instantiate(goprefab) as SetWordItem;
                goda.transform.parent = gird.transform;
                goda.transform.localPosition = Vector3.zero;
                goda.transform.localScale = Vector3.one;
                setWordItemList.Add(goda);
            }

            if (setWordItemList[i] != null)
            {
                setWordItemList[i].gameObject.SetActive(true);
                setWordItemList[i].RefreshSetWordItem(i + 1);
            }
        }
        if (gird != null)
        {
            gird.Reposition();
        }
    }

}
