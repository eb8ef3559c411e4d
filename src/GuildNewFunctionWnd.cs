/*
 * Shows the guild function list as a sub window. Each OnOpen calls Refresh, which hides the tip,
 * creates or reuses one GuildNewFunctionUI per function config entry keyed by id, and passes the
 * id as the row index with RefreshFunctionItem as the click callback. It then repositions the grid
 * and resets the scroll view. A row click routes by that index to another UI, with the guild main
 * window as the return target.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuildNewFunctionWnd : SubWnd
{
    public UIScrollView guildActivityScrollView;

    public UIGrid guildActivityGrid;

    public GuildNewFunctionUI prefab;

    /// <summary>
    /// 公会提示内容
    /// </summary>
    public GameObject tipObj;

    /// <summary>
    /// 公会提示的文本框
    /// </summary>
    public UILabel tipLabel;

    /// <summary>
    /// 关闭提示
    /// </summary>
    public GameObject closeTip;

    /// <summary>
    /// 所有的公会功能Dic
    /// </summary>
    private Dictionary<int, GuildNewFunctionUI> allItems = new Dictionary<int, GuildNewFunctionUI>();

    private void Awake()
    {
        if(closeTip != null)
        {
            UIEventListener.Get(closeTip.gameObject).onClick = CloseTip;
        }
    }

    //打开窗体调用
    protected override void OnOpen()
    {
        base.OnOpen();
        // Refreshing on every open makes each row reflect the current guild membership, position,
        // ranking and reward flags.
        Refresh();
    }
    //关闭窗体调用
    protected override void OnClose()
    {
        base.OnClose();
    }
    /// <summary>
    /// 绑定事件
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
    }
    /// <summary>
    /// 关闭提示
    /// </summary>
    private void CloseTip(GameObject _obj)
    {
        // The label text is cleared as well as the tip object hidden, so stale text does not show
        // the next time.
        if(tipLabel != null)
        {
            tipLabel.text = string.Empty;
        }
        if(tipObj != null)
        {
            tipObj.SetActive(false);
        }
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    private void Refresh()
    {
        if(tipObj != null)
        {
            tipObj.SetActive(false);
        }
        FDictionary dict = ConfigMng.Instance.GetGuildFunctionRefTable();
        foreach (GuildFunctionRef infa in dict.Values)
        {
            // Rows are never removed, so a row whose id disappears from a later table keeps its
            // previous state.
            if (!allItems.ContainsKey(infa.id))
            {
                GuildNewFunctionUI newItem = GuildNewFunctionUI.CreateNew(prefab, (GuildFunctionRef)dict[infa.id], guildActivityGrid.transform);
                newItem.SetData((GuildFunctionRef)dict[infa.id], RefreshFunctionItem, infa.id);
                allItems.Add(infa.id, newItem);
            }
            else
            {
                //刷新元素
                allItems[infa.id].SetData((GuildFunctionRef)dict[infa.id], RefreshFunctionItem, infa.id);
                allItems[infa.id].gameObject.SetActive(true);
            }
        }
        if(guildActivityGrid != null)
        {
            guildActivityGrid.Reposition();
        }
        if(guildActivityScrollView != null)
        {
            guildActivityScrollView.ResetPosition();
        }
    }

    public void RefreshFunctionItem(GameObject go)
    {
        // The clicked object must carry GuildNewFunctionUI, because ui is used without a null
        // check.
        GuildNewFunctionUI ui = go.GetComponent<GuildNewFunctionUI>();
        switch (ui.index)
        {
            case 1:
                GameCenter.uIMng.SwitchToUI(GUIType.GUILDREDBOX, GUIType.GUILDMAIN);
                break;
            // Cases 2 and 5, and any id not listed here, do nothing on click.
            case 2:
                break;
            case 3:
                //打开天梯
                GameCenter.uIMng.SwitchToUI(GUIType.RANKING, GUIType.GUILDMAIN);
                break;
            case 4:
                GameCenter.uIMng.SwitchToUI(GUIType.GuildDranunge, GUIType.GUILDMAIN);
                break;
            case 5:
                break;
            case 6:
                //先确定系统的开放情况
                if (!GameCenter.mainPlayerMng.IsOpenFun(FunctionType.DailyTask, 1))
                {
                    GameCenter.messageMng.AddClientMsg(163);
                }
                else
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.POSTCRUSADE, SubGUIType.GuildDaliyTask, GUIType.GUILDMAIN);
                }
                break;
            case 7:
                GameCenter.uIMng.SwitchToUI(GUIType.GuildStore, GUIType.GUILDMAIN);
                break;
            case 8:
                GameCenter.uIMng.SwitchToUI(GUIType.GUILDHOMELAND, GUIType.GUILDMAIN);

                break;
        }
    }
}
