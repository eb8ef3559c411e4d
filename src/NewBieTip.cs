/*
 * Places a guide tip bubble beside a target and shows a pointer sprite toward the target. FillInfo
 * moves from sonPos along the guide direction by half the target size plus half the pointer sprite
 * size. It then shifts the bubble sideways by a fixed margin. Up and down use the vertical sprite,
 * and left and right use the horizontal one; DOWN and RIGHT flip it on both axes.
 */
using UnityEngine;

public class NewBieTip : MonoBehaviour
{
    public UISprite horizontal;
    public UISprite vertical;
    public UILabel showText;
    public float offsetX = 80;
    public float offsetY = 20;

    public void FillInfo(NewGuideRef curGuideRef, Vector3 sonPos, Vector3 range)
    {
        Vector3 tmpVector = sonPos;
        horizontal.gameObject.SetActive(false);
        vertical.gameObject.SetActive(false);
        // For an unrecognised direction both pointers stay hidden, and the tip sits exactly at
        // sonPos.
        switch ((GuideDirection)curGuideRef.direction)
        {
            case GuideDirection.DOWN:	//下边
                // Example: range.y 100 with a vertical sprite 40 high moves y down by (100+40)/2 =
                // 70 and x right by 80.
                tmpVector.y -= (range.y + vertical.localSize.y) / 2;
                tmpVector.x += offsetX;
                vertical.flip = UIBasicSprite.Flip.Both;
                vertical.gameObject.SetActive(true);
                break;
            case GuideDirection.UP:		//上边
                tmpVector.y += (range.y + vertical.localSize.y) / 2;
                tmpVector.x -= offsetX;
                vertical.flip = UIBasicSprite.Flip.Nothing;
                vertical.gameObject.SetActive(true);
                break;
            case GuideDirection.RIGHT:	//右边
                tmpVector.x += (range.x + horizontal.localSize.x) / 2;
                tmpVector.y += offsetY;
                horizontal.flip = UIBasicSprite.Flip.Both;
                horizontal.gameObject.SetActive(true);
                break;
            case GuideDirection.LEFT://左边
                tmpVector.x -= (range.x + horizontal.localSize.x) / 2;
                tmpVector.y -= offsetY;
                horizontal.flip = UIBasicSprite.Flip.Nothing;
                horizontal.gameObject.SetActive(true);
                break;
            default:
                break;
        }
        gameObject.transform.localPosition = tmpVector;
        if (showText != null)
            showText.text = curGuideRef.text;
    }
}
