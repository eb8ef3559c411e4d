/*
 * Fills one attribute row with the attribute's display name from ConfigMng and its current value.
 * CurPropSet also shows an arrow and the next value as an upgrade preview. FinalPropSet hides the
 * arrow and next value so that only the current value shows.
 */
using UnityEngine;

public class SuitPropUI : MonoBehaviour {
    public UILabel propName;
    public UILabel curPropValue;
    public GameObject arrowObj;
    public UILabel nextPropValue;

    public void CurPropSet(ActorPropertyTag tag,int curProp,int nextProp)
    {
        if (propName != null)
        {
            propName.text = ConfigMng.Instance.GetAttributeTypeName(tag);
        }
        if (curPropValue != null)
        {
            curPropValue.text = curProp.ToString();
        }
        if (arrowObj != null)
        {
            arrowObj.SetActive(true);
        }
        if(nextPropValue != null)
        {
            // The label's GameObject is activated again because FinalPropSet may have hidden it,
            // which lets one row switch back from the final layout to the preview layout.
            nextPropValue.gameObject.SetActive(true);
            nextPropValue.text = nextProp.ToString();
        }
    }

    public void FinalPropSet(ActorPropertyTag tag, int curProp)
    {
        if (propName != null)
        {
            propName.text = ConfigMng.Instance.GetAttributeTypeName(tag);
        }
        if (curPropValue != null)
        {
            curPropValue.text = curProp.ToString();
        }
        if (arrowObj != null)
        {
            arrowObj.SetActive(false);
        }
        if (nextPropValue != null)
        {
            nextPropValue.gameObject.SetActive(false);
        }
    }
}
