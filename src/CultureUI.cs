/*
 * Holds one stage cell of the culture grid: its icon, its name label and its chosen and finished
 * markers. Every setter skips a missing widget, so a prefab may leave any of them unassigned.
 */
using UnityEngine;

public class CultureUI : MonoBehaviour
{
    public UISpriteEx culturePic;
    public UILabel cultureName;

    public GameObject choose;
    public GameObject actived;
    public void SetCulturePic(string iconName)
    {
        if (culturePic != null)
        {
            culturePic.spriteName = iconName;
        }
    }

    public void SetCultureName(string name)
    {
        if (cultureName != null)
        {
            cultureName.text = name;
        }
    }

    public void SetNameVisible(bool t)
    {
        if (cultureName != null)
        {
            cultureName.gameObject.SetActive(t);
        }
    }

    public void Setchoose(bool t)
    {
        if (choose != null)
        {
            choose.gameObject.SetActive(t);
        }
    }

    public void Setactived(bool t)
    {
        if (actived != null)
        {
            actived.gameObject.SetActive(t);
        }
    }

    /// <summary>
    /// Reached stages use the normal material and unreached ones the gray material on the same
    /// sprite, so the icon never changes to show the state.
    /// </summary>
    public void SetPicState(bool state)
    {
        if (state) {
            if (culturePic != null)
            {
                culturePic.CurMaterialType = UISpriteEx.MaterialType.normal;
            }
        }
        else {
            if (culturePic != null)
            {
                culturePic.CurMaterialType = UISpriteEx.MaterialType.Gray;
            }
        }
    
    }
}
