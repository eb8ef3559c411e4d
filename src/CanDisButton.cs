/*
 * Shows a button as open or closed. Closing grays its UISpriteEx images, disables the UIButton and
 * hides the red point. While closed, SetRedPoint keeps the red point hidden.
 */
using UnityEngine;

/// <summary>
/// 功能按钮：功能未开启时按钮置灰且不可点，红点也不显示。
/// </summary>
public class CanDisButton : MonoBehaviour
{
    public GameObject redPoint;
    /// <summary> 置灰的图片，空时取子物体上全部 UISpriteEx </summary>
    public UISpriteEx[] sprites;
    protected bool isOpen = true;

    public void SetOpenState(bool _open)
    {
        isOpen = _open;
        if (sprites == null || sprites.Length == 0)
        {
            // Filled once on first use, including inactive children, and reused afterwards.
            sprites = GetComponentsInChildren<UISpriteEx>(true);
        }
        for (int i = 0; i < sprites.Length; i++)
        {
            if (sprites[i] != null)
            {
                sprites[i].CurMaterialType = _open ? UISpriteEx.MaterialType.normal : UISpriteEx.MaterialType.Gray;
            }
        }
        UIButton button = GetComponent<UIButton>();
        if (button != null)
        {
            button.isEnabled = _open;
        }
        // Opening does not show the red point again; SetRedPoint has to be called.
        if (!_open && redPoint != null)
        {
            redPoint.SetActive(false);
        }
    }

    public void SetRedPoint(bool _show)
    {
        if (redPoint != null)
        {
            redPoint.SetActive(_show && isOpen);
        }
    }
}
