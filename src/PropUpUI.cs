/*
 * Fills one property-comparison row. Every FillInfo variant ends in Show, which writes the
 * attribute name, the current value and an optional next value. An empty next value hides both the
 * next-value label and the arrow, so the variants differ only in how they decide there is no next
 * level. Show skips any widget reference left null on the prefab.
 */
using UnityEngine;

/// <summary>
/// 一行属性提升：属性名、当前值、下一级值(没有下一级时隐藏下一级值和箭头)。
/// </summary>
public class PropUpUI : MonoBehaviour
{
    public UILabel proDesName;
    public UILabel proDesBefore;
    public UILabel proDesAfter;
    public GameObject upFlag;

    /// <summary> _info.after 等于 _noNext 时表示没有下一级 </summary>
    public void FillInfo(ProperSinger _info, int _noNext = -1)
    {
        // With the default -1, an after of -1 means there is no next level. FillGemInfo passes 0
        // instead, so a gem with after 0 shows only its current value.
        Show(_info.tag, _info.before.ToString(), _info.after == _noNext ? string.Empty : _info.after.ToString());
    }

    /// <summary> 只显示当前值 </summary>
    public void FillInfo(ActorPropertyTag _tag, int _value)
    {
        Show(_tag, _value.ToString(), string.Empty);
    }

    /// <summary> 已到顶级：只显示当前值 </summary>
    public void FillInfoTop(ActorPropertyTag _tag, int _value)
    {
        Show(_tag, _value.ToString(), string.Empty);
    }

    /// <summary> 宝石：下一级值为 0 表示已满级 </summary>
    public void FillGemInfo(ProperSinger _info)
    {
        FillInfo(_info, 0);
    }

    /// <summary> 数值已格式化好的属性(如百分比)，valueTwo 为空表示没有下一级 </summary>
    public void FillInfoWithString(ProperSinger _info)
    {
        Show(_info.tag, _info.valueOne, _info.valueTwo);
    }

    protected void Show(ActorPropertyTag _tag, string _before, string _after)
    {
        if (proDesName != null)
        {
            proDesName.text = ConfigMng.Instance.GetAttributeTypeName(_tag) + ":";
        }
        if (proDesBefore != null)
        {
            proDesBefore.text = _before;
        }
        // A null or empty after counts as no next level. This is why FillInfoWithString with an
        // empty valueTwo hides the arrow too.
        bool hasNext = !string.IsNullOrEmpty(_after);
        if (proDesAfter != null)
        {
            proDesAfter.text = _after;
            proDesAfter.gameObject.SetActive(hasNext);
        }
        if (upFlag != null)
        {
            upFlag.SetActive(hasNext);
        }
    }
}
