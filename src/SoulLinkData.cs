/// <summary>
/// 一个灵魂链接位：位置、链接的随从（0 为空位）与其提供的属性
/// </summary>
public class SoulLinkData
{
    public int position;
    public int linkID;//链接的随从id，0 表示空
    /// <summary>
    /// The property this link grants; propValue is its amount.
    /// </summary>
    public ActorPropertyTag tag;
    public int propValue;

    /// <summary>
    /// Stores all four values as given, with no checks.
    /// </summary>
    public SoulLinkData(int _position, int _linkID, ActorPropertyTag _tag, int _propValue)
    {
        position = _position;
        linkID = _linkID;
        tag = _tag;
        propValue = _propValue;
    }
}
