/// <summary>
/// 一条属性的前后对比：当前值 before，下一级值 after（也可是格式化好的 valueOne/valueTwo）
/// </summary>
public class ProperSinger
{
    public ActorPropertyTag tag;
    public int before;
    /// <summary>
    /// PropUpUI compares this with a no-next marker: -1 by default, 0 for gems.
    /// </summary>
    public int after;
    /// <summary>
    /// Pre-formatted text used instead of the ints by FillInfoWithString. An empty valueTwo hides
    /// the next value.
    /// </summary>
    public string valueOne = string.Empty;
    public string valueTwo = string.Empty;

    public ProperSinger() { }

    public ProperSinger(ActorPropertyTag _tag, int _before, int _after)
    {
        tag = _tag;
        before = _before;
        after = _after;
    }
}
