/// <summary>
/// 一条客户端提示消息：消息表id、参数与确认/取消回调
/// </summary>
public class MessageST
{
    /// <summary>
    /// 提示框按钮回调
    /// </summary>
    public delegate void MessDel(object[] args);

    public int messID;
    public object[] pars;
    public MessDel delYes;
    public MessDel delNo;
}
