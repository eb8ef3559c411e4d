/*
 * Window listing recent players. On open it rebuilds its rows from the friend manager's
 * HistoryDictionary, and it rebuilds again on history or friends updates while its events are
 * bound. Rows are pooled in historyAllItems by list position, reused on each refresh and hidden
 * when there are fewer entries. A row's praise button either sends a praise request straight away
 * for an existing friend, or stores the uid in CurChosenHistoryUid and shows the tk popup, whose
 * confirm sends the add-and-praise request. "Ignore all" asks the server to drop history, clears
 * the local data and hides every row.
 */
using UnityEngine;
using System.Collections.Generic;
//历史最近窗口
public class HistoryItemsWnd : GUIBase
{
    /// <summary>
    /// 历史窗口关闭按钮
    /// </summary>
    public GameObject closeHistoryBtn;
    /// <summary>
    /// 忽略全部
    /// </summary>
    public GameObject ingoreBtn;
    /// <summary>
    /// 历史窗口布局
    /// </summary>
    public UIGrid historygrid;
    /// <summary>
    /// Confirmation popup shown by OnClickHistory for players who are not yet friends.
    /// </summary>
    public GameObject tk;
    /// <summary>
    /// 克隆模板
    /// </summary>
    public GameObject temp;
    /// <summary>
    /// Last uid clicked for a non-friend.
    /// </summary>
    private ulong curUid;

    /// <summary>
    /// 创建的历史单元字典
    /// </summary>
    private Dictionary<int, HistorySingle> historyAllItems = new Dictionary<int, HistorySingle>();


    void Awake()
    {
        // GUIBase settings: this window is not mutually exclusive with others and sits on the
        // SYSDAILOG layer.
        mutualExclusion = true;
        layer = GUIZLayer.SYSDAILOG;
        //关闭历史窗口
        if (closeHistoryBtn != null)
        {

            UIEventListener.Get(closeHistoryBtn.gameObject).onClick = CloseHistoryWnd;
        }
        //忽略全部
        if (ingoreBtn != null)
        {
            UIEventListener.Get(ingoreBtn.gameObject).onClick = AddAllHistory;
        }
    }

    //打开历史窗口

    protected void OnEnable()
    {
        // Runs every time the object becomes active and asks for the friends list.
        GameCenter.newMyFriendMng.C2S_RequestFriends(MyFriendActionType.AskForFriends);

    }
    protected override void OnOpen()
    {
        base.OnOpen();
        // Draws from whatever HistoryDictionary already holds. Later changes come in through the
        // events bound in HandEvent.
        RefreshHistory();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
    //绑定事件
    protected override void HandEvent(bool _bind)
    {

        base.HandEvent(_bind);
        // Both events run the same RefreshHistory. Removing them in the else branch keeps handlers
        // from piling up across opens.
        if (_bind == true)
        {
            //绑定历史信息更新
            GameCenter.newMyFriendMng.OnHistoryInfoUpdate += RefreshHistory;
            //绑定忽略好友信息更新
            GameCenter.newMyFriendMng.OnMyFriendsInfoUpdate += RefreshHistory;


        }

        else
        {

            //解除绑定历史信息更新
            GameCenter.newMyFriendMng.OnHistoryInfoUpdate -= RefreshHistory;
            //解除绑定忽略好友信息更新
            GameCenter.newMyFriendMng.OnMyFriendsInfoUpdate -= RefreshHistory;

        }
    }


    /// <summary>
    /// 关闭历史窗口
    /// </summary>
    void CloseHistoryWnd(GameObject _go)
    {
        GameCenter.uIMng.HideGUI(GUIType.HISTORYITEMS);
    }

    /// <summary>
    /// 忽略所有历史
    /// </summary>
    void AddAllHistory(GameObject _go)
    {
        // Sends the ignore request, then asks for friends again. The local dictionary is cleared
        // at once instead of waiting for a server reply.
        GameCenter.newMyFriendMng.C2S_RequestFriends(MyFriendActionType.AskIngoreHistory);
        GameCenter.newMyFriendMng.C2S_RequestFriends(MyFriendActionType.AskForFriends);
        //清空历史最近的字典数据 
        GameCenter.newMyFriendMng.HistoryDictionary.Clear();
        //创建的历史单元置false
        foreach (int k in historyAllItems.Keys)
        {
            if (historyAllItems[k] != null)
            {
                historyAllItems[k].gameObject.SetActive(false);
            }
        }
        // The hidden row objects stay in the grid, but the pool forgets them. The next refresh
        // therefore clones new rows from temp.
        historyAllItems.Clear();

    }
    /// <summary>
    /// 刷新历史窗口显示
    /// </summary>
    public void RefreshHistory()
    {
        if (historygrid != null)
        {

            //创建的历史单元置false
            for (int i = 0; i < historyAllItems.Count; i++)
            {
                // The keys run from 0 to Count-1, so indexing by i reaches every pooled row and
                // hides it before the rows are shown again.
                historyAllItems[i].gameObject.SetActive(false);
            }
            //获取唯一表
            Dictionary<ulong, HistoryData> historyDic = GameCenter.newMyFriendMng.HistoryDictionary;
            //清空历史最近的表
            GameCenter.newMyFriendMng.historyList.Clear();
            foreach (ulong v in historyDic.Keys)
            {

                // historyList is emptied and refilled from the dictionary on each refresh, so it
                // never keeps stale entries.
                GameCenter.newMyFriendMng.historyList.Add(historyDic[v]);
                // The list is sorted after each add. The final order is NewHistoryComparer's order
                // over all entries, e.g. three entries are sorted three times.
                GameCenter.newMyFriendMng.historyList.Sort(NewHistoryComparer.Instance);
            }
            for (int i = 0; i < GameCenter.newMyFriendMng.historyList.Count; i++)
            {
                //历史窗口的实例化与否
                if (!historyAllItems.ContainsKey(i))
                {
                    HistorySingle _single = HistorySingle.CreateNewHistory(temp, historygrid.transform);
                    _single.HistorySetData(GameCenter.newMyFriendMng.historyList[i], OnClickHistory);
                    historyAllItems.Add(i, _single);
                    historyAllItems[i].gameObject.SetActive(true);

                }
                //如果已实例化置true
                else
                {
                    historyAllItems[i].HistorySetData(GameCenter.newMyFriendMng.historyList[i], OnClickHistory);
                    historyAllItems[i].gameObject.SetActive(true);
                }
            }
            if (historygrid != null)
            {
                // Repositions after the rows have been shown or hidden, so the grid lays out only
                // the active children.
                historygrid.Reposition();
            }
        }
    }
    /// <summary>
    /// 历史item上点赞事件
    /// </summary>
    /// <param name="uid"></param>
    void OnClickHistory(ulong uid)
    {
        // For an existing friend, a praise request (AskForPraise, sent through
        // C2S_RequestDelFriend) goes out without the popup.
        if (GameCenter.newMyFriendMng.CheckPlayerIsMyFriendsByID(uid))
        {
            GameCenter.newMyFriendMng.C2S_RequestDelFriend(uid, MyFriendActionType.AskForPraise);
        }
        else
        {
            //打开历史二次弹框
            if (tk != null)
            {
                tk.SetActive(true);
            }
            curUid = uid;
            // Only a non-zero uid is stored as the choice that the popup's confirm button sends.
            if (curUid != 0)
            {
                GameCenter.newMyFriendMng.CurChosenHistoryUid = curUid;
            }
        }

    }
}
