/*
 * Fits a chat bubble background around its content: Resize sets the background to the content size
 * plus padding, and Relocalposition shifts it out by that padding.
 */
using UnityEngine;

/// <summary>
/// 聊天气泡背景：按内容控件的大小加边距调整背景大小，并放到内容的左上角外侧(背景与内容都以左上角为轴心)。
/// </summary>
public class ChatSpriteAutoSize : MonoBehaviour
{
    public UIWidget content;
    public int paddingX = 20;
    public int paddingY = 10;

    public void Resize()
    {
        UIWidget bg = GetComponent<UIWidget>();
        if (bg != null && content != null)
        {
            // For example, content of 100×40 with padding 20/10 gives a 140×60 background.
            bg.width = content.width + paddingX * 2;
            bg.height = content.height + paddingY * 2;
        }
    }

    public void Relocalposition()
    {
        if (content != null)
        {
            transform.localPosition = content.transform.localPosition + new Vector3(-paddingX, paddingY, 0f);
        }
    }
}
