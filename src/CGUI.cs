/*
 * Shows a cutscene text line in the shared CGWnd: the window is fetched or opened on demand, the
 * description is queued into it, and enabling or disabling this object shows or hides the window.
 */
using UnityEngine;

public class CGUI : MonoBehaviour
{
    public string desc;
    CGWnd ui;
    
    #region system function
    void Awake()
    {
    }
    
    void OnEnable()
    {
        if (ui == null)
        { 
             Create();
        }

        if (ui != null)
        {
            ui.gameObject.SetActive(true);
            ui.show();
        }
    }

    void OnDisable()
    {
        if (ui != null)
        {
            ui.gameObject.SetActive(false);
        }
    }

    protected void OnDestroy()
    {
        ui = null;
    }
    #endregion

    public void CreateUI(CutSceneUICtrl _ctrl)
    {
        desc = _ctrl.openGuiDesc;
        // Every Create call queues desc again, so an OnEnable with no window yet queues one more
        // copy.
        Create();
        if (gameObject.activeInHierarchy && ui != null)
        {
            ui.show();
        }
    }

    protected void Create()
    {
        ui = GameCenter.uIMng.GetGui<CGWnd>(string.Empty);
        if (ui == null)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.CG_Wnd, GUIType.NONE);
            ui = GameCenter.uIMng.GetGui<CGWnd>(string.Empty);
        }
        ui.PushDesc(desc);
    }
}
