/*
 * Fills one pet cell in the preview grid from a pet config entry and the viewed player's pet data.
 * It grays the frame and icon when the player does not own the pet and shows the acting marker
 * when it is the active pet.
 */
using UnityEngine;
using st.net.NetBase;

public class PetItemSingle : MonoBehaviour
{
    public UISpriteEx frame;
    public UISpriteEx icon;
    public UILabel petName;
    public GameObject hasActing;

    protected bool havePet = false;
    protected bool isThisPet = false;

    public void FillInfo(PetRef _refData,PetInfo _info)
    {
        if (_refData != null)
        {
            // Both flags are reset because the same cell is refilled on every refresh, and havePet
            // is only ever set to true below.
            havePet = false;
            isThisPet = false;
            if (petName != null)
            {
                petName.text = _refData.petName;
            }
            if (icon != null)
            {
                // The icon sprite comes from the equipment config of the pet's item id, not from
                // the pet config itself.
                EquipmentRef equipRef = ConfigMng.Instance.GetEquipmentRef(_refData.petItemId);
                if (equipRef != null)
                {
                    icon.spriteName = equipRef.item_res;
                }
            }
            // The pet counts as owned when any owned pet's pet_id equals this config id.
            for (int i = 0; i < _info.OpcPetList.Count; i++)
            {
                if (_info.OpcPetList[i].pet_id == _refData.id)
                {
                    havePet = true;
                }
            }
            if (frame != null)
            {
                if (havePet)
                {
                    frame.CurMaterialType = UISpriteEx.MaterialType.normal;
                }
                else
                {
                    frame.CurMaterialType = UISpriteEx.MaterialType.Gray;
                }
            }
            if (icon != null)
            {
                if (havePet)
                {
                    icon.CurMaterialType = UISpriteEx.MaterialType.normal;
                }
                else
                {
                    icon.CurMaterialType = UISpriteEx.MaterialType.Gray;
                }
            }
            // The acting marker shows only when the player's active pet id equals this config id.
            if (_info.OpcActID == _refData.id)
            {
                isThisPet = true;
            }
            if (hasActing != null)
            {
                hasActing.SetActive(isThisPet);
            }
        }
    }
}
