/*
 * Shows one pet skill slot in one of two states. When filled, the icon and name show and the lock
 * hides. When locked, the icon hides, the lock shows, and only the next slot to unlock shows its
 * rate, read as a percentage from the skill rate table for that index. In both states the rim and
 * name are then tinted with the given color.
 */
using UnityEngine;

public class PetSkillRim : MonoBehaviour {

    public UISprite petSkillIcon;

    public UISprite petSkillRim;

    public UILabel skillName;

    public UILabel skillProp;

    public UILabel rateLab;
    /// <summary>
    /// 锁的Go
    /// </summary>
    public GameObject skillLock;

    /// <summary>
    /// For locked slots the index is compared with skillCount plus one. For example, with
    /// skillCount 3, slot 4 shows its rate while slots 5 and 6 keep the rate label hidden.
    /// </summary>
    public void SetActive(Color color, bool isActive, int index, int skillCount) {
        if (!isActive) {
            if (petSkillIcon != null) {
                petSkillIcon.gameObject.SetActive(false);
            }

            if (skillLock != null) {
                skillLock.SetActive(true);
            }

            if (skillName != null) {
                skillName.gameObject.SetActive(isActive);
            }

            if (rateLab != null) {
                rateLab.gameObject.SetActive(false);
                //找到Ref表
                if (index == (skillCount + 1)) {
                    rateLab.gameObject.SetActive(!isActive);
                    PetSkillRateRef temp = ConfigMng.Instance.GetPetSkillRateRef(index);
                    if (temp != null) {
                        rateLab.text = temp.rate + "%";
                    }
                }

            }

        }
        else {
            if (petSkillIcon != null) {
                petSkillIcon.gameObject.SetActive(isActive);
            }
            if (skillName != null) {
                skillName.gameObject.SetActive(isActive);
            }

            if (rateLab != null) {
                rateLab.gameObject.SetActive(false);
            }

            if (skillLock != null) {
                skillLock.SetActive(false);
            }
        }

        ChangeColor(color);
    }

    /// <summary>
    /// Runs last in SetActive, so locked slots also take the color passed in; PetSkillWnd passes
    /// white for every locked slot.
    /// </summary>
    private void ChangeColor(Color color) {
        if (petSkillRim != null) {
            petSkillRim.color = color;
        }
        if (skillName != null) {
            skillName.color = color;
        }
    }


}
