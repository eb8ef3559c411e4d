/// <summary>
/// Pairs a star soul entry's ItemID, which is used for display lookups, with its SortID, which is
/// used for compound requests.
/// </summary>
public class starCraftItemInfo
{
    //渲染道具ID	
    private int itemID;
    //二级类型ID，服务器发送的数据
    private int sortID;
    public starCraftItemInfo()
    {  }
    public int ItemID
    {
        get;
        set;
    }
    public int SortID
    {
        get;
        set;
    }
}
