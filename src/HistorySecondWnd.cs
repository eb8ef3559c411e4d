/*
 * Confirmation popup for a recent player. Confirm sends AskFriendAndParise for the uid that the
 * history window stored in CurChosenHistoryUid, then hides the popup. Cancel and close only hide
 * it.
 */
using UnityEngine;
//历史窗口二次弹框
public class HistorySecondWnd : MonoBehaviour
{
    /// <summary>
    /// 确定按键
    /// </summary>
    public GameObject sureBtn;
    /// <summary>
    /// 取消按键
    /// </summary>
    public GameObject cancelBtn;
    /// <summary>
    /// 关闭按键
    /// </summary>
    public GameObject closeBtn;



    void Awake()
    {
        if (sureBtn != null)
        {
            UIEventListener.Get(sureBtn).onClick = OnClickOpen;
        }
        if (cancelBtn != null)
        {
            // Added with "+=", while the other buttons use "=". Both reach OnClickClose.
            UIEventListener.Get(cancelBtn).onClick += OnClickClose;
        }
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = OnClickClose;
        }


    }


    void OnClickOpen(GameObject gg)
    {
        // The uid is read when the click happens, so the last value stored by the history window
        // is used.
        GameCenter.newMyFriendMng.C2S_RequestDelFriend(GameCenter.newMyFriendMng.CurChosenHistoryUid, MyFriendActionType.AskFriendAndParise);
        this.gameObject.SetActive(false);
    }

    void OnClickClose(GameObject gg)
    {

        this.gameObject.SetActive(false);

    }

}
