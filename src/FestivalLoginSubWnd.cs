/*
 * Shows a festival login reward list from the festival info that Awake reads from
 * GameCenter.rechargeRewardMng. Opening the window, the manager's OnFestivalLoginInfo event and
 * the info's own OnFestivalDate event all lead to Refresh. Refresh fills the list and then
 * positions the scroll panel. Rows are prefab instances parented under grid. They are kept in
 * allItems by list index and refilled on later refreshes instead of being recreated.
 * SetPaneloffset asks the manager for a row index, then either shifts the clipped panel by a
 * row-based amount or drags the scroll view to its end.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class FestivalLoginSubWnd : GUIBase
{
    public UILabel activityTime;

    public UIScrollView view;
    public UIPanel panel;
    /// <summary>
    /// Shift per row used by SetPaneloffset: the panel moves by this value times (index - 1).
    /// </summary>
    public float panelDiffValue;
    public UIGrid grid;
    public ExchangeFestivalUI prefab;
    public UILabel diamondNum;
    public UIButton closeBtn;

    /// <summary>
    /// Captured once in Awake, and every shift is added to this saved position rather than the
    /// current one, so repeated refreshes do not stack offsets.
    /// </summary>
    protected Vector3 panelLocalPosition;
    /// <summary>
    /// Read only once, in Awake. If it is null at that moment, Refresh returns at once and
    /// HandEvent binds only the manager event.
    /// </summary>
    protected FestivalInfo curFestivalInfo;
    /// <summary>
    /// Keyed by index into FestivalList, so row i is refilled with entry i on every refresh.
    /// </summary>
    private Dictionary<int, ExchangeFestivalUI> allItems = new Dictionary<int, ExchangeFestivalUI>();

    private void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;

        panelLocalPosition = panel.transform.localPosition;
        curFestivalInfo = GameCenter.rechargeRewardMng.CurFestivalInfo;

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn.gameObject).onClick = TryClose;
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        if (curFestivalInfo != null)
        {
            Refresh();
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
            GameCenter.rechargeRewardMng.OnFestivalLoginInfo += Refresh;

            if (curFestivalInfo != null)
            {
                curFestivalInfo.OnFestivalDate += Refresh;
            }

        }
        else
        {
            GameCenter.rechargeRewardMng.OnFestivalLoginInfo -= Refresh;

            if (curFestivalInfo != null)
            {
                curFestivalInfo.OnFestivalDate -= Refresh;
            }

        }
    }

    void Refresh()
    {
        if (curFestivalInfo == null)
        {
            return;
        }
        RefreshList();
        SetPaneloffset();
    }

    void RefreshList()
    {
        // While HasStart is 0, the labels, rows and grid are left untouched.
        if (curFestivalInfo.HasStart != 0)
        {
            if (activityTime != null)
            {
                activityTime.text = curFestivalInfo.StartTime + " ~ " + curFestivalInfo.EndTime;
            }

            if (diamondNum != null)
            {
                diamondNum.text = curFestivalInfo.Diamonds.ToString();
            }

            for (int i = 0; i < curFestivalInfo.FestivalList.Count; i++)
            {
                // The first time index i appears, a row is instantiated and stored. On later calls
                // the same row is refilled with the current login days and diamonds, and
                // reactivated.
                if (!allItems.ContainsKey(i))
                {
                    ExchangeFestivalUI item = CreateNew(curFestivalInfo.FestivalList[i], grid.transform);
                    item.SetDataFestival(curFestivalInfo.FestivalList[i],
                            curFestivalInfo.LoginDays, curFestivalInfo.Diamonds);
                    allItems.Add(i, item);
                }
                else
                {
                    allItems[i].SetDataFestival(curFestivalInfo.FestivalList[i],
                        curFestivalInfo.LoginDays, curFestivalInfo.Diamonds);
                    allItems[i].gameObject.SetActive(true);
                }
            }
            if (grid != null)
            {
                // Reposition lays out the rows, since CreateNew puts every new row at the local
                // origin.
                grid.Reposition();
            }
        }
    }

    void SetPaneloffset()
    {
        // Row index from the manager; 0 or 1 leaves the panel where it is.
        int firstIndex = GameCenter.rechargeRewardMng.UpdateFestivalRewardCanGet(); 
        if (firstIndex > 1)                                                     
        {
            // Example: with 10 festival entries, indexes 2 to 7 shift the panel, while 8 and above
            // drag the view instead.
            if (firstIndex < curFestivalInfo.FestivalList.Count - 2)               
            {
                // With firstIndex 3 and panelDiffValue 100, value is 200: clip offset y becomes
                // -324 and the panel moves up 200, so both shift together and the visible rows
                // stay aligned.
                float value = panelDiffValue * (firstIndex - 1);
                panel.clipOffset = new Vector2(0, -124 - value);
                panel.transform.localPosition = new Vector3(panelLocalPosition.x, panelLocalPosition.y + value, panelLocalPosition.z);
            }
            else
            {
                if (view.shouldMoveVertically)
                {
                    // A vertical drag amount of 1 scrolls to the end of the content. This is done
                    // only when the content is tall enough to scroll vertically.
                    view.SetDragAmount(0.01f, 1f, false);
                }
            }
        }
    }

    public ExchangeFestivalUI CreateNew(loginact_des _info, Transform _parent)
    {
        ExchangeFestivalUI item = (ExchangeFestivalUI)Instantiate(prefab);
        // Parenting under _parent and resetting local position and scale keeps the copy at unit
        // scale, ready for grid layout.
        item.transform.parent = _parent;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        item.gameObject.SetActive(true);
        return item;
    }
}
