/*
 * Shows one pet property row: its current value, an optional next value with an arrow, and a lock
 * state. The two SetData overloads differ in how the next value is given and in which name lookup
 * they use.
 */
using UnityEngine;

public class PetDevourUI : MonoBehaviour {

    public UILabel propName;
    public UILabel propValue;
    public GameObject arrowObj;
    public UILabel nextValue;
    public GameObject lockGroup;
    public GameObject unlockGroup;

    
    /// <summary>
    /// Names come from the pet-specific attribute lookup, and a current value of 0 shows the lock
    /// group. A next value of 0 hides the next label and the arrow: SetData(tag, 5, 8) shows 5 with
    /// an arrow to 8, while SetData(tag, 5, 0) shows only 5.
    /// </summary>
    public void SetData(int prop, int propvalue,int nextvalue) {
        if (propName != null)
		{
            propName.text =  ConfigMng.Instance.GetAttributeTypeNamePet((ActorPropertyTag)prop);
		}
        if (propValue != null)
        {
            propValue.text = propvalue.ToString();
        }
        if (propvalue == 0)
        {
            unlockGroup.gameObject.SetActive(false);
            lockGroup.gameObject.SetActive(true);
        }
        else
        {
            unlockGroup.gameObject.SetActive(true);
            lockGroup.gameObject.SetActive(false);
        }
        if (nextvalue != 0)
        {
            if (nextValue != null)
            {
                nextValue.gameObject.SetActive(true);
                nextValue.text = nextvalue.ToString();
            }
            if (arrowObj != null)
            {
                arrowObj.SetActive(true);
            }
        }
        else
        {
            if (nextValue != null)
            {
                nextValue.gameObject.SetActive(false);
            }
            if (arrowObj != null)
            {
                arrowObj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Uses the general attribute name lookup and writes the next text unconditionally; only the
    /// arrow depends on it, showing for any non-empty string. The lock rule is the same as in the
    /// int overload.
    /// </summary>
    public void SetData(int prop, int propvalue, string nextvalue)
    {
        if (propName != null)
        {
            propName.text = ConfigMng.Instance.GetAttributeTypeName((ActorPropertyTag)prop);
        }
        if (propValue != null)
        {
            propValue.text = propvalue.ToString();
        }
        if (nextValue != null)
        {
            nextValue.text = nextvalue;
        }
        if (arrowObj !=null)
        {
            arrowObj.SetActive(nextvalue != string.Empty);
        }
        if (propvalue == 0)
        {
            unlockGroup.gameObject.SetActive(false);
            lockGroup.gameObject.SetActive(true);
        }
        else
        {
            unlockGroup.gameObject.SetActive(true);
            lockGroup.gameObject.SetActive(false);
        }
    }
}
