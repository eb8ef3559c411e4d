/// <summary>
/// 分段血条(首领血量分多管)：SetTarget 设置管数，SetValue 设置当前管的比例和第几管，countLabel 显示剩余管数。
/// </summary>
public class HpTweenUIEx : HpTweenUI
{
    public UILabel countLabel;
    protected int count = 1;

    public void SetTarget(int _count)
    {
        count = _count;
        ShowCount(_count);
    }

    /// <summary>
    /// The one-argument form passes the segment count set by SetTarget as the index.
    /// </summary>
    public override void SetValue(float _value)
    {
        SetValue(_value, count);
    }

    public void SetValue(float _value, int _index)
    {
        // 换到下一管时跟随条从满开始
        if (tweenBar != null && _index != curIndex)
        {
            // Resetting before base.SetValue lets the trailing bar ease down from full over the
            // new segment instead of from the old segment's value.
            tweenBar.value = 1f;
        }
        curIndex = _index;
        base.SetValue(_value);
        ShowCount(_index);
    }

    protected int curIndex = 1;

    protected void ShowCount(int _index)
    {
        if (countLabel != null)
        {
            // The label is shown only when there is more than one segment.
            countLabel.gameObject.SetActive(count > 1);
            countLabel.text = "x" + _index;
        }
    }
}
