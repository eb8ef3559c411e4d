/*
 * Window that previews post week rewards. While its events are bound, a ShowPostRewardEvent from
 * the task manager opens the reward panel filled with the items for that reward's dropid, and
 * clicking the close object hides the panel again. Every close also sets the next window type to
 * NONE.
 */
using System.Collections.Generic;
using UnityEngine;


public class PostRewardWnd : GUIBase
{
    public GameObject rewardObj;
    public GameObject clseRewardObj;
    public ItemUIContainer conatainer;

    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.TOPWINDOW;
        // clseRewardObj is used here without a null check, so it must be assigned.
        UIEventListener.Get(clseRewardObj).onClick = CloseShowReward;
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    void Refresh()
    {
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
        InventoryUtility.SetNextWndType(GUIType.NONE, SubGUIType.NONE);
    }
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.taskMng.ShowPostRewardEvent += OpenShowReward;
        }
        else
        {
            GameCenter.taskMng.ShowPostRewardEvent -= OpenShowReward;
        }

    }

    protected void OpenAdventureWnd()
    {
        GameCenter.uIMng.SwitchToUI(GUIType.ADVENTURE);
    }

    protected void OpenShowReward(PostWeekRewardRef _curRef)
    {
        if (rewardObj != null)
        {
            rewardObj.SetActive(true);
        }
        // The items come from the reward's dropid through the main player; a null list leaves the
        // container with its previous items.
        List<EquipmentInfo> infos = GameCenter.mainPlayerMng.MainPlayerInfo.GetRewardListAlongProf(_curRef.dropid);
        if (infos != null)
        {
            conatainer.RefreshItems(infos);
        }
    }

    protected void CloseShowReward(GameObject _obj)
    {
        if (rewardObj != null)
        {
            rewardObj.SetActive(false);
        }
    }
}
