/*
 * Shows one crusade scroll choice. It takes the icon and name from the item's equipment config,
 * shows how many of the item the player holds and the ref's exp value, and wires a button that
 * asks the server to use the held item.
 */
using UnityEngine;

public class ChooseReelUI : MonoBehaviour {

    public UISprite icon;

    public UILabel itemNum;

    public UILabel nameLab;

    public UILabel percent;

    public GameObject chooseBtn;

    public void SetReelData(CrusadeRef refData)
    {
        if (refData != null)
        {
            // The count is read once, here. The click handler below captures this value, so a
            // click sends a request only if the player held at least one when SetReelData last
            // ran.
            int numByType = GameCenter.inventoryMng.GetNumberByType(refData.item);
            EquipmentRef eqRef = ConfigMng.Instance.GetEquipmentRef(refData.item);
            if (eqRef != null)
            {
                if (icon != null)
                {
                    icon.spriteName = eqRef.item_res;
                }

                if (nameLab != null)
                {
                    nameLab.text = eqRef.name;
                }

                if (chooseBtn != null)
                {
                    // Assigned with = rather than +=, so each call replaces the previous handler
                    // instead of adding another.
                    UIEventListener.Get(chooseBtn).onClick = delegate(GameObject x)
                    {
                        if (numByType > 0)
                        {
                            GameCenter.dailyTaskMng.C2S_RequestUseCrusadeItem(GameCenter.inventoryMng.GetInstanceIDByType(refData.item));
                        }
                    };
                }
            }
            

            if (itemNum != null)
            {
                itemNum.text = numByType.ToString();
            }

            if (percent != null)
            {
                percent.text = refData.exp.ToString();
            }
        }
    }
}
