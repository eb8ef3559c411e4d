/*
 * Category tab holding its shown name and the TitleType that the title window reads when the tab
 * is clicked.
 */
using UnityEngine;

public class TitleTypeItem : MonoBehaviour
{
    [SerializeField]
    public UILabel typeName;
    public TitleMng.TitleType tileType;
    
    public void Set(string _typeName,TitleMng.TitleType _type)
    {
        typeName.text = _typeName;
        tileType = _type;
    }
}
