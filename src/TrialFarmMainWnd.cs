/*
 * Lists the trial groups. When created it asks the server for free entry counts, and it rebuilds
 * every row whenever trial info or sweep data updates. A row click passes that row's config to the
 * difficulty window and opens it as a sub window only if the player's level is high enough.
 */
using UnityEngine;

public class TrialFarmMainWnd : GUIBase
{
    public TrialFarmMainUI[] trialFarmMainUI;
    public TrialItemWnd trialDiffWnd;
    
    private void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;

        GameCenter.trialFarmMng.C2S_RequestTrialsFreeNum();
    }
    protected override void OnOpen()
    {
        base.OnOpen();
    }
    protected override void OnClose()
    {
        base.OnClose();
        trialDiffWnd.CloseUI();
    }
    
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.trialFarmMng.OnTrialFarmInfoUpdate += Refresh;
			GameCenter.trialFarmMng.OnTrialSweepUpdate += Refresh;
            
        }
        else
        {
            GameCenter.trialFarmMng.OnTrialFarmInfoUpdate -= Refresh;
			GameCenter.trialFarmMng.OnTrialSweepUpdate -= Refresh;
            
        }
    }
    
    private void Refresh()
    {
        int lenth = ConfigMng.Instance.GetTrialsGroupRefTableLength();
        for (int i = 0; i < lenth; i++)
        {
            // Group ids are 1-based and slots are 0-based: a table of 3 groups fills slots 0, 1
            // and 2 with ids 1, 2 and 3.
            trialFarmMainUI[i].SetData(i + 1, RefreshTrialMain);
        }
    }

    public void RefreshTrialMain(GameObject go)
    {
        // The click parameter is the row's TrialsRef, attached in TrialFarmMainUI.SetData.
        TrialsRef refData = UIEventListener.Get(go).parameter as TrialsRef;
        // The difficulty window gets the config even for a locked group; only the switch to it
        // depends on level.
        trialDiffWnd.UpdataInfo(refData);
        if (GameCenter.mainPlayerMng.MainPlayerInfo.Level >= refData.openLevel)
        {
            SwitchToSubWnd(SubGUIType.TRIALSDIFFICULT);
        }
    }
}
