/*
 * One day cell: SetData stores the config id in ActiveID, shows the config's name and replaces the
 * cell's click handler with the given callback, while a null config is logged and leaves the cell
 * unchanged.
 */
using UnityEngine;

public class activeItem : MonoBehaviour
{

    public UILabel activeName;

    /// <summary>
    /// Stays -1 until SetData succeeds, and the calendar window treats -1 as no activity.
    /// </summary>
    public int ActiveID = -1;

    public void SetData(ActivereMinderRef _activeRef, UIEventListener.VoidDelegate _callback)
    {
        if (_activeRef == null)
        {
            Debug.LogError("Method----->SetData:_activeRef is null");
            return;
        }

        ActiveID = _activeRef.id;
        if (activeName != null)
        {
          
                activeName.text = _activeRef.activeName;
        }

        if (_callback != null)
            UIEventListener.Get(gameObject).onClick = _callback;

       

    }
}
