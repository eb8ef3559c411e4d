/*
 * Fills the name and value labels of one property row, skipping whichever label is unassigned.
 */
using UnityEngine;


public class starCraftPropItem : MonoBehaviour
{
    public UILabel propertyNameLabel;
    public UILabel propertyValueLabel;

    public void SetData(string _propertyName, string _propertyValue)
    {
        if(propertyNameLabel != null)
        {
            propertyNameLabel.text = _propertyName;
        }

        if (propertyValueLabel != null)
        {
            propertyValueLabel.text = _propertyValue;
        }
    }
}
