/*
 * Shows one achievement's name and points in bold by prefixing each with NGUI's "[b]" tag. With a
 * null achievement, the name is text replacement entry 61 if it exists, and the points read as a
 * bold 0.
 */
using UnityEngine;

public class AchieveShowSingleUI : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel achieveDot;
    public void Refresh( AchieveSingleInfo _info )
    {
        if(_info == null)
        {
            TextReplaceConfigRef loacalRef = ConfigMng.Instance.GetTextReplaceConfigRef(61);
            if(loacalRef != null)
            {
                nameLabel.text = loacalRef.textReplace;
            }
            achieveDot.text = "[b]0";
            return;
        }
        nameLabel.text = "[b]" + _info.Name;
        achieveDot.text = "[b]" + _info.PerAchieveDot;
    }
    void Awake()
    {
    }

    void OnEnable()
    {
    }
    void OnDisable()
    {
    }
}
