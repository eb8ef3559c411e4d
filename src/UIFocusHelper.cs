/*
 * Sits on a focus child so that pressing it down sets IsSelectChild on its owner UIFocus. SetOwner
 * reuses any existing helper and overwrites its owner.
 */
using UnityEngine;

public class UIFocusHelper : MonoBehaviour
{
    private UIFocus mOwnerFocus;

    void OnPress(bool stat)
    {
        if(stat == true)
        {
            mOwnerFocus.IsSelectChild = true;
        }
    }

    public static void SetOwner(GameObject go, UIFocus ownerFocus)
    {
        UIFocusHelper helper = go.GetComponent<UIFocusHelper>();
        if (helper == null)
        {
            helper = go.AddComponent<UIFocusHelper>();
        }
        helper.mOwnerFocus = ownerFocus;
    }
}
