/*
 * Row whose name comes from config by tag and whose value is shown with a leading plus, e.g. 35 as
 * "+35".
 */
using UnityEngine;

/// <summary> 坐骑属性的一行：属性名和数值 </summary>
public class MountChangePropItem : MonoBehaviour
{
    public UILabel nameLab;
    public UILabel valueLab;

    public void SetData(ActorPropertyTag _tag, int _value)
    {
        if (nameLab != null) nameLab.text = ConfigMng.Instance.GetAttributeTypeName(_tag);
        if (valueLab != null) valueLab.text = "+" + _value;
    }
}
