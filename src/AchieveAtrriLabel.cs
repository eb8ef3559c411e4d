/*
 * Fills one attribute name and value label pair from an EntourageProp. A null prop shows text
 * replacement entry 11 as the name and "0" as the value. Otherwise the name is the attribute
 * type's stats text for the prop's tag, and the value is its growsValue.
 */
using UnityEngine;

public class AchieveAtrriLabel : MonoBehaviour
{
    public UILabel nameLabel;
    public UILabel value;
    public void Refresh(EntourageProp _info)
    {
        if( _info == null )
        {
            TextReplaceConfigRef loacalRef = ConfigMng.Instance.GetTextReplaceConfigRef(11);
            if( loacalRef != null )
            {
                nameLabel.text = loacalRef.textReplace;
            }
            value.text = "0";
            return;
        }
        nameLabel.text = ConfigMng.Instance.GetAttributeTypeRef(_info.tag).stats;
        // A null stats text stops before the value is written, leaving the previous value on the
        // label.
        if( nameLabel.text == null )
        {
            Debug.LogError("成就配置表有问题，找王芳");
            return;
        }
        value.text = _info.growsValue.ToString();
    }
}
