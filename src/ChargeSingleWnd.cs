/*
 * Lists every single-recharge tier in a scrollable grid. Awake caches the manager's current info
 * object and the panel's starting position. OnOpen and both subscribed events call Refresh, which
 * shows the period once the activity has started. Refresh then creates or updates one
 * ChargeSingleItemUI per tier index. Because the info is captured only in Awake, the window keeps
 * using that object even if the manager later holds another.
 */
using st.net.NetBase;
using System.Collections.Generic;
using UnityEngine;

public class ChargeSingleWnd : GUIBase
{
    public UILabel activityTime;

    public UIScrollView view;
    public UIPanel panel;
    public UIGrid grid;
    public ChargeSingleItemUI prefab;

    public float panelDiffValue;

    protected Vector3 panelLocalPosition;

    /// <summary>
    /// Keyed by tier index. Rows are never removed, so rows from a longer earlier list stay as they
    /// were.
    /// </summary>
    private Dictionary<int, ChargeSingleItemUI> allItems = new Dictionary<int, ChargeSingleItemUI>();

    protected SingleRechargeInfo curSingleRechargeInfo;

    private void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;

        // Recorded before any scrolling so SetPaneloffset measures offsets from the original
        // position.
        panelLocalPosition = panel.transform.localPosition;
        curSingleRechargeInfo = GameCenter.rechargeRewardMng.CurSingleRechargeInfo;
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        if(curSingleRechargeInfo != null)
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
            GameCenter.rechargeRewardMng.OnSingleChargeInfo += Refresh;
            if(curSingleRechargeInfo != null)
            {
                // This event is only subscribed when info existed at Awake. The unbind branch
                // mirrors that check.
                curSingleRechargeInfo.OnSingleRechargeDate += Refresh;
            }
        }
        else
        {
            GameCenter.rechargeRewardMng.OnSingleChargeInfo -= Refresh;
            if (curSingleRechargeInfo != null)
            {
                curSingleRechargeInfo.OnSingleRechargeDate -= Refresh;
            }
        }
    }

    private void Refresh()
    {
        RefreshList();
    }

    private void RefreshList()
    {
        // A HasStart of 0 updates nothing, so the labels and rows keep their previous contents.
        if(curSingleRechargeInfo.HasStart != 0)
        {
            activityTime.text = curSingleRechargeInfo.StartTime + " ~ " + curSingleRechargeInfo.EndTime;
            
            for (int i = 0; i < curSingleRechargeInfo.SingleRechargeList.Count; i++)
            {
                if (!allItems.ContainsKey(i))
                {
                    // CreateNew does not use its info argument; the SetData call after it fills
                    // the row.
                    ChargeSingleItemUI itemui = CreateNew(curSingleRechargeInfo.SingleRechargeList[i], grid.transform);
                    itemui.SetData(curSingleRechargeInfo.SingleRechargeList[i]);
                    allItems.Add(i, itemui);
                }
                else
                {
                    allItems[i].SetData(curSingleRechargeInfo.SingleRechargeList[i]);
                    allItems[i].gameObject.SetActive(true);
                }
            }
            if (grid != null)
            {
                grid.Reposition();
            }
        }
    }
    //静态版玩家打开直接定位到可领取的项
    void SetPaneloffset()
    {
        // The manager returns a tier index. Values of 0 or 1 leave the panel at the top. With
        // panelDiffValue 100 and index 4, the offset is 300: clipOffset y becomes -300 and the
        // panel moves up by 300.
        int offsetIndex = GameCenter.rechargeRewardMng.UpdateRewardCanGet(GmRechargeType.SingleRecharge);
        if (offsetIndex > 1)
        {
            // With 10 tiers, indices 2 to 7 use the computed offset, while 8 and 9 drag the view
            // to its bottom end instead.
            if (offsetIndex < curSingleRechargeInfo.SingleRechargeList.Count - 2)
            {
                float offset = panelDiffValue * (offsetIndex - 1);
                panel.clipOffset = new Vector2(0f, -offset);
                panel.transform.localPosition = new Vector3(panelLocalPosition.x, panelLocalPosition.y + offset, panelLocalPosition.z);
            }
            else if (view.shouldMoveVertically)
            {
                view.SetDragAmount(0.01f, 1f, false);
            }
        }
    }

    public ChargeSingleItemUI CreateNew(single_des _info, Transform _parent)
    {
        // Position and scale are reset after parenting, because setting transform.parent keeps the
        // world transform.
        ChargeSingleItemUI signalRecharge = GameObject.Instantiate<ChargeSingleItemUI>(prefab);
        signalRecharge.transform.parent = _parent;
        signalRecharge.transform.localPosition = Vector3.zero;
        signalRecharge.transform.localScale = Vector3.one;
        signalRecharge.gameObject.SetActive(true);
        return signalRecharge;
    }
}
