/*
 * Kill-streak popup: each battle report update writes the manager's current kill streak into the
 * label and schedules the window to hide three seconds later.
 */
using UnityEngine;

public class ContinueKillWnd : GUIBase 
{
    public UILabel continueKill;


    private void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = false;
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
        if (_bind)
        {
            GameCenter.battleFieldMng.OnBattleReportUpdate += Refresh;
        }
        else
        {
            GameCenter.battleFieldMng.OnBattleReportUpdate -= Refresh;
        }
    }

    void Refresh()
    {
        if (continueKill != null)
        {
            continueKill.text = GameCenter.battleFieldMng.CurContinueKill.ToString();
        }

        // Invoke does not cancel earlier calls, so with several updates in a row the first pending
        // hide still fires three seconds after the first update.
        Invoke("delay",3);
    }

    void delay()
    {
        GameCenter.uIMng.HideGUI(GUIType.BATTLEFKILL);
    }
}
