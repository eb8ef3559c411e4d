/*
 * Stores the name, title, title height and visibility for a character's head text; the setters
 * only record values and turn null strings into empty ones.
 */
using UnityEngine;

/// <summary>
/// 角色头顶文字：名字、称号（称号在名字上方 titleHeight 处）。
/// </summary>
public class HeadTextCtrl : MonoBehaviour
{
    protected string nameText = string.Empty;
    protected string titleText = string.Empty;
    protected float titleHeight = 0f;
    protected bool isShow = true;

    public void SetName(string _name)
    {
        nameText = _name ?? string.Empty;
    }

    /// <summary>
    /// 设置称号，空字符串表示不显示称号
    /// </summary>
    public void SetTitle(string _title, float _height)
    {
        titleText = _title ?? string.Empty;
        titleHeight = _height;
    }

    public void Show(bool _show)
    {
        isShow = _show;
    }
}
