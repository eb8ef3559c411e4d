/*
 * List cell that keeps the ref and callback given to SetData and passes both back, with its scale
 * tween, when Unity sends OnClick; before SetData a click does nothing.
 */
using UnityEngine;

/// <summary>
/// 坐骑幻化列表的一项：显示幻化名(空配置为默认外观)，点击时把配置和自己的缩放动画交给回调。
/// </summary>
public class MountChangeItem : MonoBehaviour
{
    public UILabel nameLab;
    public TweenScale tweenScale;
    protected MountIllusionRef refData;
    protected System.Action<MountIllusionRef, TweenScale> onSelect;

    public void SetData(MountIllusionRef _ref, System.Action<MountIllusionRef, TweenScale> _callback)
    {
        refData = _ref;
        onSelect = _callback;
        if (nameLab != null)
        {
            // [b] is NGUI's bold markup; a null ref clears the label.
            nameLab.text = _ref == null ? string.Empty : "[b]" + _ref.illusionName;
        }
    }

    void OnClick()
    {
        if (onSelect != null)
        {
            onSelect(refData, tweenScale);
        }
    }
}
