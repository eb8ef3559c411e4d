/// <summary>
/// 文本替换表ID
/// </summary>
public enum TextReplaceType
{
    LIMIT_TIME = 1, //限时下架 #0#..#3#
}
