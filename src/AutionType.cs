/*
 * A subcategory button in the auction column: CreateAutionType instantiates its GUI resource under
 * a parent, and SetLittleData sets its label and makes a click pass the category data and subtype
 * id to a callback.
 */
using System;
using Object = UnityEngine.Object;

using UnityEngine;

public class AutionType : MonoBehaviour
{
    /// <summary>
    /// 小类型
    /// </summary>
    public UILabel littleName;
    
    public void SetLittleData(MarketRef refData, int typeId, string name, Action<MarketRef,int> callBack)
    {
        if (refData != null)
        {
            if (littleName != null)
            {
                littleName.text = name;
            }
            if (callBack != null)
            {
                // Assigning the handler replaces the previous one, so refreshing the same button
                // does not stack callbacks.
                UIEventListener.Get(this.gameObject).onClick = delegate (GameObject x) {
                    callBack(refData, typeId);
                };
            }
        }
    }

    #region StaticMethod

    public static AutionType CreateAutionType(Transform _parent)
    {
        GameObject go = null;
        Object obj = exResources.GetResource(ResourceType.GUI, "Market/Aution");
        go = Object.Instantiate(obj) as GameObject;
        obj = null;
        go.transform.parent = _parent;
        go.SetActive(true);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        return go.GetComponent<AutionType>();
    }

    #endregion
}
