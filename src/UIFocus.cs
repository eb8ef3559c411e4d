/*
 * Makes an object hide itself when NGUI selection leaves it. OnEnable selects the object, and
 * Start tags the direct children that have a BoxCollider through UIFocusHelper. OnSelect(false)
 * then hides the object, unless a tagged child was pressed or a newbie guide is running.
 */
using UnityEngine;

public class UIFocus : MonoBehaviour
{
    [HideInInspector()]
    [SerializeField()]
    public bool IsSelectChild = false;
    void Start()
    {
        for(int i = 0,i_max = this.transform.childCount; i < i_max;++i)
        {
            GameObject go = this.transform.GetChild(i).gameObject;
            BoxCollider bc = go.GetComponent<BoxCollider>();
            if(bc != null)
            {
                UIFocusHelper.SetOwner(go,this);
            }
        }
    }

    void OnEnable()
    {
        UICamera.selectedObject = this.gameObject;
    }

    void OnSelect(bool isSelected)
    {
        if(isSelected == false)
        {
            if(IsSelectChild == false && GameCenter.newbieGuideMng.IsInGuide == false) 
            {
                this.gameObject.SetActive(false);
            }
            else
            {
                // A child press spares only one deselect; clearing the flag here lets the next
                // deselect hide the object.
                IsSelectChild = false;
            }
        }
        else
        {
            this.gameObject.SetActive(true);
        }
    }
}
