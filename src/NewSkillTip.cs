/*
 * Shows a newly gained skill's icon and name and replays a slide-in tween from its start; CloseTip
 * hides the tip.
 */
using UnityEngine;


public class NewSkillTip : MonoBehaviour
{
    public UISprite curShowIcon;
    public UILabel curShowName;
    public TweenPosition posTween;
    public GameObject toPos;

    public void FillSkillInfo(SkillInfo skill)
    {
        if (curShowIcon != null)
        {
            // The icon is taken from a RuneInfo built from the skill's base rune.
            RuneInfo temp = new RuneInfo(skill.SkillBaseRune, true);
            curShowIcon.spriteName = temp.RuneIcon;
        }
        if (curShowName != null)
        {
            curShowName.text = skill.SkillName;
        }
        if (posTween != null)
        {
            posTween.ResetToBeginning();
            posTween.PlayForward();
        }
    }

    public void CloseTip()
    {
        gameObject.SetActive(false);
    }
}
