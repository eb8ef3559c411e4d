/*
 * Hides the configured target object when the close button is clicked. If either reference is
 * unset, the click does nothing.
 */
using UnityEngine;

public class CloseTkUIHelper : MonoBehaviour
{
    public GameObject closeBtn;

    public GameObject needCloseTargetGo;

    private void Awake()
    {
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = ((GameObject a) =>
            {
                if (needCloseTargetGo != null)
                {
                    needCloseTargetGo.SetActive(false);
                }
            });

        }
    }

}
