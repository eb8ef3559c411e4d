/*
 * Reward window on the top GUI layer that closes other exclusive windows. It logs an error when
 * its scroll view or panel reference is unassigned. While bound, it listens to three events of
 * GameCenter.commonRewardMng. SetPaneloffset uses the same row-shift arithmetic as the other
 * reward windows, with null guards on the panel and view.
 */
using UnityEngine;

public class FirstKindRewardWnd : GUIBase
{
    public UIScrollView view;
    public UIPanel panel;
    public float panelDiffValue;

    protected Vector3 panelLocalPosition;
    public RewardSystemType rewardType;


    private void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;

        // Base position for every later shift made in SetPaneloffset.
        panelLocalPosition = panel.transform.localPosition;
        if(view == null)
        {
            Debug.LogError("七日登陆、等级奖励view预制引用丢失");
        }

        if(panel == null)
        {
            Debug.LogError("七日登陆、等级奖励panel预制引用丢失");

        }
    
    }

    protected override void OnOpen()
    {
        Refresh();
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
            // Each handler added here is removed with the same target in the else branch, so
            // unbinding leaves nothing subscribed.
            GameCenter.commonRewardMng.GetSevenDaysSuccessEvent += Refresh;
            GameCenter.commonRewardMng.GetPlayerLevelSuccessEvent += Refresh;
            GameCenter.commonRewardMng.GetOnlineDataEvent += Refresh;

        }
        else
        {
            GameCenter.commonRewardMng.GetSevenDaysSuccessEvent -= Refresh;
            GameCenter.commonRewardMng.GetPlayerLevelSuccessEvent -= Refresh;
            GameCenter.commonRewardMng.GetOnlineDataEvent -= Refresh;
        }
    }

    void Refresh()
    {
    }

    public void Refresh(CommonRewardInfoBase _info)
    {

    }

    public void SetPaneloffset()
    {
        int firstRewardCanGet = 0;   
        int totalcount = 5;

        if (firstRewardCanGet > 1)
        {
            if (firstRewardCanGet < totalcount)
            {
                // Example: index 3 with panelDiffValue 50 gives 100, so the clip offset y becomes
                // -224 and the panel rises by 100.
                float value = panelDiffValue * (firstRewardCanGet - 1);
                if (panel != null)
                {
                    panel.clipOffset = new Vector2(0, -124 - value);
                    panel.transform.localPosition = new Vector3(panelLocalPosition.x, panelLocalPosition.y + value, panelLocalPosition.z);
                }

            }
            else
            {
                if (view != null && view.shouldMoveVertically)
                {
                    // A drag amount y of 1 moves the view to the bottom of its content.
                    view.SetDragAmount(0.01f, 1f, false);
                }
            }
        }

    }
}
