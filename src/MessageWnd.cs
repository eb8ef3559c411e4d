/*
 * Polls the manager's queue in Update and drives the label and buttons from curMsg. ShowNext
 * resets tipEndTime every time, but only messages without callbacks expire by it. Buttons move on
 * to the next message before running the chosen callback.
 */
using UnityEngine;

/// <summary>
/// 消息界面(GUIType.MESSAGE,常驻):打开时逐条取出 GameCenter.messageMng 排队的消息显示。
/// 带回调的消息显示确定/取消按钮,点击后执行对应回调再显示下一条;不带回调的是提示,显示 tipTime 秒后显示下一条。
/// </summary>
public class MessageWnd : GUIBase
{
    public UILabel msgLabel = null;
    public UIButton yesBtn = null;
    public UIButton noBtn = null;
    /// <summary> 提示显示的秒数 </summary>
    public float tipTime = 2f;

    protected MessageInstanceMng.ClientMsg curMsg = null;
    protected float tipEndTime = 0f;

    void Awake()
    {
        this.mutualExclusion = false;
        this.Layer = GUIZLayer.TIP;
        if (yesBtn != null) UIEventListener.Get(yesBtn.gameObject).onClick = OnClickYes;
        if (noBtn != null) UIEventListener.Get(noBtn.gameObject).onClick = OnClickNo;
    }

    void Update()
    {
        if (!isOpen) return;
        // With an empty queue, ShowNext leaves curMsg null and clears the label, so the queue is
        // checked again on every following frame.
        if (curMsg == null || (!IsConfirm(curMsg) && Time.time >= tipEndTime)) ShowNext();
    }

    static bool IsConfirm(MessageInstanceMng.ClientMsg _msg)
    {
        return _msg.delYes != null || _msg.delNo != null;
    }

    /// <summary>
    /// 显示下一条消息,没有则清空
    /// </summary>
    protected void ShowNext()
    {
        curMsg = GameCenter.messageMng == null ? null : GameCenter.messageMng.PopClientMsg();
        // A message needs confirmation when it has either callback, so one with only a No callback
        // still shows both buttons.
        bool confirm = curMsg != null && IsConfirm(curMsg);
        if (msgLabel != null) msgLabel.text = curMsg == null ? string.Empty : curMsg.text;
        if (yesBtn != null) yesBtn.gameObject.SetActive(confirm);
        if (noBtn != null) noBtn.gameObject.SetActive(confirm);
        // Example: a tip shown at 10 s with tipTime 2 is replaced on the first frame at or after
        // 12 s.
        tipEndTime = Time.time + tipTime;
    }

    void OnClickYes(GameObject _go)
    {
        Answer(curMsg == null ? null : curMsg.delYes);
    }

    void OnClickNo(GameObject _go)
    {
        Answer(curMsg == null ? null : curMsg.delNo);
    }

    /// <summary>
    /// 先换到下一条(回调可能再加消息或切换界面),再执行回调
    /// </summary>
    protected void Answer(MessageST.MessDel _del)
    {
        ShowNext();
        // Callbacks always receive an empty argument array.
        if (_del != null) _del(new object[0]);
    }
}
