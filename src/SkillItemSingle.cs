/*
 * Fills one skill cell from a SkillInfo: the icon, name and description come from the skill's main
 * config, and the level from the SkillInfo itself.
 */
using UnityEngine;
using st.net.NetBase;

public class SkillItemSingle : MonoBehaviour {
    public UISprite skillIcon;
    public UILabel skillName;
    public UILabel skillLv;
    public UILabel desLab;

	void Start () {
	
	}
	

    public void FillInfo(SkillInfo _info)
    {
        if (_info!=null)
        {
            // A missing config leaves the icon, name and description as they were but still sets
            // the level.
            SkillMainConfigRef skillMainConfigRef = ConfigMng.Instance.GetSkillMainConfigRef(_info.SkillID);
            if (skillMainConfigRef !=null)
            {
                if (skillIcon != null)
                {
                    skillIcon.spriteName = skillMainConfigRef.skillIcon;
                }
                if (skillName != null)
                {
                    skillName.text = skillMainConfigRef.skillName;
                }
                if (desLab !=null)
                {
                    desLab.text = skillMainConfigRef.skillDes;
                }
            }
            if (skillLv != null)
            {
                skillLv.text = _info.SkillLv.ToString();
            }
        }
    }
}
