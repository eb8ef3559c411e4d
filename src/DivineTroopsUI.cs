/*
 * Fills one attribute row from the sword config entry at _rank, writing the attribute's display
 * name and its raw value.
 */
using UnityEngine;

public class DivineTroopsUI : MonoBehaviour
{
    public UILabel typeName;
    public UILabel typeData;
    public GameObject arrow;
    public UILabel typeUpData;

    public void SetData(AngelSwordRef refData, int _rank , int maxLev)
    {
        if (typeName != null)
        {
            typeName.text = ConfigMng.Instance.GetAttributeTypeName(refData.propertyList[_rank].propOne);
        }
        if (typeData != null)
        {
            typeData.text = refData.propertyList[_rank].propTwo.ToString();
        }
    }
}
