/*
 * Places a guide tip near a target and shows an arrow that points back at the target. FillInfo
 * starts at sonPos and moves diagonally away by half the target size, plus half the tip sprite
 * size, plus a fixed margin. It then enables the one arrow opposite the guide direction, or no
 * arrow for an unknown direction. Finally it copies the guide text into the label when one is
 * assigned.
 */
using UnityEngine;

public class NewBieArrowTip : MonoBehaviour
{
    public UISprite showSprite;
    public GameObject up;
    public GameObject down;
    public GameObject left;
    public GameObject right;
    public UILabel showText;
    public float offsetX = 20;
    public float offsetY = 40;

    public void FillInfo(NewGuideRef curGuideRef, Vector3 sonPos, Vector3 range)
    {
        Vector3 tmpVector = sonPos;
        up.SetActive(false);
        down.SetActive(false);
        left.SetActive(false);
        right.SetActive(false);
        switch ((GuideDirection)curGuideRef.direction)
        {
            case GuideDirection.DOWN:
                // Example: range (100,60), tip sprite (200,80) and the default offsets give x +=
                // 170 and y -= 110, which puts the tip below and to the right, with the up arrow
                // showing.
                tmpVector.x += (range.x + showSprite.localSize.x) / 2 + offsetX;
                tmpVector.y -= (range.y + showSprite.localSize.y) / 2 + offsetY;
                up.SetActive(true);
                break;
            case GuideDirection.UP:
                tmpVector.x -= (range.x + showSprite.localSize.x) / 2 + offsetX;
                tmpVector.y += (range.y + showSprite.localSize.y) / 2 + offsetY;
                down.SetActive(true);
                break;
            case GuideDirection.RIGHT:
                tmpVector.x += (range.x + showSprite.localSize.x) / 2 + offsetX;
                tmpVector.y += (range.y + showSprite.localSize.y) / 2 + offsetY;
                left.SetActive(true);
                break;
            case GuideDirection.LEFT:
                tmpVector.x -= (range.x + showSprite.localSize.x) / 2 + offsetX;
                tmpVector.y -= (range.y + showSprite.localSize.y) / 2 + offsetY;
                right.SetActive(true);
                break;
			default:
				break;
        }
        gameObject.transform.localPosition = tmpVector;
        if (showText != null)
            showText.text = curGuideRef.text;
    }
}
