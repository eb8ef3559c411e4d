/*
 * Fills one pet entry in a pet list. SetData first resets the skill marks and level label and
 * greys the icon for pets neither active nor in use. It then adds window-specific details: a star
 * count label for the devour window or skill-book colours for the skill window. Finally it sets
 * the name, icon, in-use mark, visibility and click callback, and registers a UIInstanceCtrl for
 * pets of Prof 1.
 */
using UnityEngine;

public class PetItemUI : MonoBehaviour
{
    public UILabel nameLab;
    public UILabel levLab;
    public UISpriteEx iconSpr;
    public GameObject isUsing;
    public GameObject petObj;
    public GameObject redPoint;
    public UISprite[] skillColor = new UISprite[6];

    public void SetData(PetInfo info, PetWndType petWndType, UIEventListener.VoidDelegate _callback)
    {
        for (int i = 0; i < skillColor.Length; i++) {
            if (skillColor[i] != null) {
                skillColor[i].gameObject.SetActive(false);
            }
        }
        if (levLab != null) {
            levLab.gameObject.SetActive(false);
        }
        if (info.IsActive || info.IsUsing) {
            iconSpr.CurMaterialType = UISpriteEx.MaterialType.normal;
        } else {
            iconSpr.CurMaterialType = UISpriteEx.MaterialType.Gray;
            // The red point is hidden only for inactive pets; for active ones it is left as it is.
            redPoint.SetActive(false);
        }
        
        switch (petWndType) {
            case PetWndType.Devour:
                if (levLab != null) {
                    levLab.gameObject.SetActive(true);
                    // Pets before the current id show the fixed text, the current one shows its
                    // star count using the same stage formula as PetDevourWnd, and later ones show
                    // nothing. Level 62 with getPetId 2 gives stage 12 and label 2.
                    if (info.PetId < GameCenter.petMng.getPetId ) {
                        levLab.text = "满";
                    } else if (info.PetId == GameCenter.petMng.getPetId) {
                        int curPetLevStage = GameCenter.petMng.PetLev % 5 == 0 ? GameCenter.petMng.PetLev / 5 - 1 : GameCenter.petMng.PetLev / 5;
                        levLab.text = (curPetLevStage - (GameCenter.petMng.getPetId - 1) * 10).ToString();
                    } else {
                        levLab.text = string.Empty;
                    }
                }
                break;
            case PetWndType.Skill:
                // Each skill's mark uses the same index as SkillList and takes the colour of the
                // skill book's item.
                for (int i = 0; i < info.SkillList.Count; i++) {
                    skillBookRef petSkillRef = ConfigMng.Instance.GetPetSkillRef((int)info.SkillList[i].book);
                    if (petSkillRef != null) {
                        EquipmentInfo equip = new EquipmentInfo(petSkillRef.itemId, EquipmentBelongTo.PREVIEW);
                        if (equip != null) {
                            skillColor[i].gameObject.SetActive(true);
                            skillColor[i].color = equip.ItemColor;
                        }
                    }
                }
                break;
        }

        isUsing.SetActive(info.IsUsing);
        EquipmentRef petItem = ConfigMng.Instance.GetEquipmentRef(info.PetRefData.petItemId);
        nameLab.text = info.PetRefData.petName;
        if (petItem != null) {
            iconSpr.spriteName = petItem.item_res;
        }

        // Entries up to three ids past the current pet id are shown; with getPetId 2, that means
        // ids up to 5.
        if (info.PetId <= GameCenter.petMng.getPetId+3)
        {
            petObj.gameObject.SetActive(true);
        }else
        {
            petObj.gameObject.SetActive(false);
        }

        // Removing before adding keeps a reused item from stacking the same callback. The
        // parameter hands the PetInfo to the handler.
        UIEventListener.Get(petObj).onClick -= _callback;
        UIEventListener.Get(petObj).onClick += _callback;
        UIEventListener.Get(petObj).parameter = info;



        if (info != null)
        {
            // The component is added when missing. Only Prof 1 gets instance id 79, and only then
            // is the component added to its manager.
            UIInstanceCtrl comUIInstance = this.gameObject.GetComponent<UIInstanceCtrl>();
            if (comUIInstance ==null)
            {
                comUIInstance = this.gameObject.AddComponent<UIInstanceCtrl>();
            }

            if (comUIInstance != null)
            {
                if (info.Prof == 1)
                {
                    comUIInstance.instanceID = 79;
                }else
                {
                    comUIInstance.instanceID = 0;
                }

                if (comUIInstance.instanceID == 79) {
                    comUIInstance.AddToMng();
                }
            }
        }


    }


}
