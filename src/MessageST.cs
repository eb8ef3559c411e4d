/// <summary>
/// 一条客户端提示消息（消息表id）；MessDel 是提示框按钮的回调
/// </summary>
public class MessageST
{
    public delegate void MessDel(object[] args);

    public int messID;
}
