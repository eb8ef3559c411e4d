/// <summary>
/// 特殊界面的层级(转为 GUIZLayer 使用)
/// </summary>
public enum GUIDepth
{
    ALERTMESSGAE = (int)GUIZLayer.TIP,   //断线提示置于最上层
}
