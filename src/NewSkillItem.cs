/*
 * Draws one skill button: icon, name, level or unlock level, lock state and learnable red point.
 * It also registers the caller's click callback, with the SkillInfo as the listener parameter that
 * the click handler reads back.
 */
using UnityEngine;

public class NewSkillItem : MonoBehaviour
{
    public UISpriteEx sp;

    public UILabel nameLabel;
    public UILabel levLabel;
     public UILabel levLabel2;

    public GameObject lock1;
    public GameObject unlock1;

    public GameObject redPoint;

    public void RefreshSkillItem(SkillInfo _info, UIEventListener.VoidDelegate _callback)
    {
        if (_info != null)
        {
            // A skill is usable once the player level reaches UnlockLv. Below that level the
            // collider is disabled, so the button takes no clicks, and the icon turns gray.
            bool enable = GameCenter.mainPlayerMng.MainPlayerInfo.Level >= _info.UnlockLv;

            BoxCollider collider = GetComponent<BoxCollider>();
            if (collider != null)
            {
                collider.enabled = enable;
            }

            if (sp != null)
            {
                sp.spriteName = _info.SkillIcon;
                sp.CurMaterialType = enable ? UISpriteEx.MaterialType.normal : UISpriteEx.MaterialType.Gray;
            }

            if (nameLabel != null)
            {
                nameLabel.text = _info.SkillName;

                // Unlocked items show the skill level in levLabel; locked ones show the unlock
                // level in levLabel2.
                if (enable)
                {
                    levLabel.text = _info.SkillLv.ToString();

                    lock1.SetActive(false);
                    unlock1.SetActive(true);
                }
                else
                {
                    levLabel2.text = _info.UnlockLv.ToString();

                    lock1.SetActive(true);
                    unlock1.SetActive(false);
                }
            }

            if (redPoint != null)
            {
                redPoint.SetActive(_info.CanLearn);
            }

            // Assignment replaces the previous callback, so a refresh never stacks handlers.
            UIEventListener.Get(gameObject).onClick = _callback;
            UIEventListener.Get(gameObject).parameter = _info;
        }
    }

    public void RefreshSkillItemRedPoint(SkillInfo _info)
    {
        if (redPoint != null)
        {
            // A null info hides the red point.
            redPoint.SetActive(_info != null ? _info.CanLearn : false);
        }
    }
}
