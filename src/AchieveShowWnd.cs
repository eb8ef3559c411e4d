/*
 * Shows the latest entry of the manager's curShowInfoList in the first slot and closes when the
 * window itself is clicked. The refresh runs on every enable. The window is not mutually exclusive
 * and sits on the top window layer.
 */
using System.Collections.Generic;
using UnityEngine;

public class AchieveShowWnd : GUIBase 
{
    public AchieveShowSingleUI[] uiList;
    protected List<AchieveSingleInfo> List
    {
        get
        {
            return GameCenter.achievementMng.curShowInfoList;
        }
    }

    void Awake()
    {
        mutualExclusion = false;
        layer = GUIZLayer.TOPWINDOW;
        UIEventListener.Get(this.gameObject).onClick = CloseWnd;
    }

    public void CloseWnd( GameObject _obj )
    {
        GameCenter.uIMng.HideGUI(GUIType.ACHIEVESHOW);
    }
    void OnEnable()
    {
        Refresh();
    }
    void OnDisable()
    {
    }

    private void Refresh()
    {
        int total = List.Count;
        if( uiList[0] != null )
        {
            // Only the last list entry is shown, so with three entries only the one at index 2
            // appears.
            uiList[0].Refresh( List[total-1] );
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
    }

}
