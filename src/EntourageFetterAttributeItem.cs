/*
 * Writes a property's configured name and the given value into two labels, both prefixed with
 * "[b]", skipping either label if it is unassigned.
 */
using UnityEngine;

public class EntourageFetterAttributeItem : MonoBehaviour 
{

    public UILabel nameLabel;
    public UILabel attValLabel;

    public void SetAttributeVal(ActorPropertyTag _tag, int _val)
    {
        if (nameLabel != null)
        {
            nameLabel.text = "[b]" + ConfigMng.Instance.GetAttributeTypeName(_tag);
        }
        if (attValLabel != null)
        {
            attValLabel.text = "[b]" + _val; 
        }
    }
}
