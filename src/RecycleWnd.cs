/*
 * Runs a top-layer, mutually exclusive window with recycle and synthesis tabs, each driven by a
 * toggle. Both toggles share one click handler, which reads which toggle is on and switches the
 * sub window. InitSubWndState sets the toggle from the current sub type, so the tab shown matches
 * the sub window.
 */
using UnityEngine;

public class RecycleWnd : GUIBase
{
    public UIToggle recycleTog;
    public UIToggle synthesisTog;
    private void Awake()
    {
        if (recycleTog != null)
        {
            UIEventListener.Get(recycleTog.gameObject).onClick += OnClickTog;
        }
        if (synthesisTog != null)
        {
            UIEventListener.Get(synthesisTog.gameObject).onClick += OnClickTog;
        }
        this.layer = GUIZLayer.TOPWINDOW;
        this.mutualExclusion = true;
        // Synthesis is the default sub window.
        InitSubGUIType = SubGUIType.SYNTHESIS;
    }
    // Use this for initialization
    void Start()
    {
        transform.localPosition += new Vector3(115f, 0, 0);
    }

    protected override void InitSubWndState()
    {
        if (curSubGUIType == SubGUIType.RECYCLE)
        {
            recycleTog.value = true;
        }
        else if (curSubGUIType == SubGUIType.SYNTHESIS)
        {
            synthesisTog.value = true;
        }
    }

    protected void OnClickTog(GameObject obj)
    {
        if (recycleTog.value == true)
        {
            // Re-clicking the current tab does nothing, and the type SwitchToSubWnd returns
            // becomes current.
            if (curSubGUIType != SubGUIType.RECYCLE)
                curSubGUIType = SwitchToSubWnd(SubGUIType.RECYCLE);
        }
        else if (synthesisTog.value == true)
        {
            if(curSubGUIType != SubGUIType.SYNTHESIS)
                curSubGUIType = SwitchToSubWnd(SubGUIType.SYNTHESIS);
        }
    }
}
