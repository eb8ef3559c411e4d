/*
 * Shows the installment recharge activity: the time window, the total, the remaining claims, the
 * per-installment amount, and a list of ChargeRepeatItemUI rows from CurRepeatRechargeInfo.
 * Clicking a row calls RefreshRepeat, which stores that row's repeat_des in refDate. The receive
 * button then asks the server to claim that entry, or shows a client message when no claim is
 * allowed. Refresh runs on open, on the manager's OnRepeatChargeInfo, and on the info's
 * OnRepeatRechargeDate.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChargeRepeatWnd : GUIBase
{
    public GameObject receiveBtn;
    public UILabel activityTime;
    public UILabel allrepeatDiamond;
    public UILabel canTimes;
    public UILabel rechargeDiamond;
    public UIScrollView view;
    public UIPanel panel;
    public UIGrid grid;
    public ChargeRepeatItemUI prefab;
    public float panelDiffValue;
    protected Vector3 panelLocalPosition;
    public ChargeRewardType rewardType;
    /// <summary>
    /// Taken once from the manager in Awake. HandEvent, OnClickReceive and RefreshList all use this
    /// same reference.
    /// </summary>
    protected RepeatRechargeInfo curRepeatRechargeInfo;
    /// <summary>
    /// Null until a row is clicked, and the receive button sends nothing while it is null.
    /// </summary>
    protected st.net.NetBase.repeat_des refDate;
    Dictionary<int, ChargeRepeatItemUI> allItems = new Dictionary<int, ChargeRepeatItemUI>();
    void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;
        panelLocalPosition = panel.transform.localPosition;
        if (receiveBtn != null)
        {
            UIEventListener.Get(receiveBtn.gameObject).onClick = OnClickReceive;
        }

        this.curRepeatRechargeInfo = GameCenter.rechargeRewardMng.CurRepeatRechargeInfo;
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        Refresh();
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
            GameCenter.rechargeRewardMng.OnRepeatChargeInfo += Refresh;

            if (curRepeatRechargeInfo != null)
            {
                curRepeatRechargeInfo.OnRepeatRechargeDate += Refresh;
            }

        }
        else
        {
            GameCenter.rechargeRewardMng.OnRepeatChargeInfo -= Refresh;
            if (curRepeatRechargeInfo != null)
            {
                curRepeatRechargeInfo.OnRepeatRechargeDate -= Refresh;
            }
        }
    }

    /// <summary>
    /// Example: with ClientNum 3, PickTimes 1 and RepeatTimes 5, a claim is requested. With
    /// ClientNum 1, message 337 is shown. Once PickTimes reaches RepeatTimes, message 338 is shown
    /// whatever ClientNum is.
    /// </summary>
    void OnClickReceive(GameObject _obj)
    {
        if (curRepeatRechargeInfo.ClientNum > curRepeatRechargeInfo.PickTimes)
        {
            if (curRepeatRechargeInfo.PickTimes < curRepeatRechargeInfo.RepeatTimes)
            {
                if (refDate != null)
                {
                    // Sends the selected entry's type together with the number of products it
                    // holds.
                    GameCenter.rechargeRewardMng.C2S_RequestReceiveRepeatReward((int)refDate.type, refDate.products.Count);
                }
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(338);
            }
        }
        else
        {
            if (curRepeatRechargeInfo.PickTimes < curRepeatRechargeInfo.RepeatTimes)
            {
                GameCenter.messageMng.AddClientMsg(337);
            }
            else
            {
                GameCenter.messageMng.AddClientMsg(338);
            }
        }
    }
    void Refresh()
    {
        RefreshList();
    }
    void RefreshList()
    {
        if (curRepeatRechargeInfo.HasStart != 0)
        {
            if (activityTime != null)
            {
                activityTime.text = curRepeatRechargeInfo.StartTime + " ~ " + curRepeatRechargeInfo.EndTime;
            }
            if (allrepeatDiamond != null)
            {
                allrepeatDiamond.text = curRepeatRechargeInfo.AllNum + "/diam";

            }
            if (canTimes != null)
            {
                // Example: RepeatTimes 5 with PickTimes 2 shows "3 / 5".
                canTimes.text = (curRepeatRechargeInfo.RepeatTimes - curRepeatRechargeInfo.PickTimes) + " / " + curRepeatRechargeInfo.RepeatTimes;

            }
            if (rechargeDiamond != null)
            {
                rechargeDiamond.text = curRepeatRechargeInfo.RepeatNum + "/diam";

            }

            // Rows are reused by index. Rows beyond a shorter list keep their old content and stay
            // active.
            for (int i = 0; i < curRepeatRechargeInfo.RepeatRechargeList.Count; i++)
            {
                if (!allItems.ContainsKey(i))
                {
                    ChargeRepeatItemUI item = CreateNew(curRepeatRechargeInfo.RepeatRechargeList[i], grid.transform, RefreshRepeat);
                    // SetData is what attaches RefreshRepeat to the row's click, so it runs for
                    // new rows as well as reused ones.
                    item.SetData(curRepeatRechargeInfo.RepeatRechargeList[i], RefreshRepeat);
                    allItems.Add(i, item);
                }
                else
                {
                    allItems[i].SetData(curRepeatRechargeInfo.RepeatRechargeList[i], RefreshRepeat);
                    allItems[i].gameObject.SetActive(true);
                }
            }
            if (grid != null)
            {
                grid.Reposition();
            }
        }
    }

    public void RefreshRepeat(GameObject _go)
    {
        // Reads the parameter set in ChargeRepeatItemUI.SetData. The as cast yields null if it
        // holds anything other than a repeat_des.
        refDate = UIEventListener.Get(_go).parameter as st.net.NetBase.repeat_des;
    }

    void SetPaneloffset()
    {

    }
    public ChargeRepeatItemUI CreateNew(st.net.NetBase.repeat_des _info, Transform _parent, UIEventListener.VoidDelegate _callback)
    {
        // Parented under the grid at zero position and unit scale so grid.Reposition places it.
        ChargeRepeatItemUI item = Instantiate(prefab) as ChargeRepeatItemUI;
        item.transform.parent = _parent;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        item.gameObject.SetActive(true);

        return item;
    }
}
