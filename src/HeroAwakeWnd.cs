/*
 * Shows the HeroAwake reward list kept in GameCenter.commonHeroEquipMng.heroAwakeInfoList. Awake
 * requests the hero star info from the manager, saves the panel's starting position and logs an
 * error for each missing reference. Opening starts the activity countdown and fills the rows.
 * While bound, the OnHeroAwakeUpdate and OnReceiveHeroUpdate events refill them. Rows are
 * EquipHeroItem copies of prefab under grid, held in allItems by list index and refilled in place.
 * SetPaneloffset uses the manager's first claimable index and the hero star reward table size to
 * pick between a panel shift and a drag to the end.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroAwakeWnd : GUIBase
{
    public UITimer timeLab;

    public UIScrollView view;
    public UIPanel panel;
    public float panelDiffValue;

    protected Vector3 panelLocalPosition;

    public UIGrid grid;
    public EquipHeroItem prefab;
    public RewardSystemType rewardType;
    private Dictionary<int, EquipHeroItem> allItems = new Dictionary<int, EquipHeroItem>();

    private void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;
        // Sent once when the window instance is created; later opens reuse whatever the manager
        // holds.
        GameCenter.commonHeroEquipMng.C2S_ReqHeroStarInfo();
        panelLocalPosition = panel.transform.localPosition;

        if (timeLab == null)
        {
            Debug.LogError("佣兵星级界面timeLab预制引用丢失");
        }

        if(view == null)
        {
            Debug.LogError("佣兵星级界面view预制引用丢失");
        }

        if(panel == null)
        {
            Debug.LogError("佣兵星级界面panel预制引用丢失");

        }
        if(grid == null)
        {
            Debug.LogError("佣兵星级界面grid预制引用丢失");

        }
        if(prefab == null)
        {
            Debug.LogError("佣兵星级界面prefab预制引用丢失");

        }
        // The window expects HeroAwake, and that value is also passed to UpdateFirstRewardCanGet.
        if(rewardType != RewardSystemType.HeroAwake)
        {
            Debug.LogError("佣兵星级界面rewardType预制引用丢失");

        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        RefTimes();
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
            // Unsubscribing first makes a second bind harmless, leaving each handler registered
            // once.
            GameCenter.commonHeroEquipMng.OnHeroAwakeUpdate -= Refresh;
            GameCenter.commonHeroEquipMng.OnReceiveHeroUpdate -= Refresh;
            GameCenter.commonHeroEquipMng.OnHeroAwakeUpdate += Refresh;
            GameCenter.commonHeroEquipMng.OnReceiveHeroUpdate += Refresh;

        }
        else
        {
            GameCenter.commonHeroEquipMng.OnHeroAwakeUpdate -= Refresh;
            GameCenter.commonHeroEquipMng.OnReceiveHeroUpdate -= Refresh;
        }
    }

    void RefTimes()
    {
        if (timeLab != null)
        {
            timeLab.gameObject.SetActive(true);
			// A positive ActivitiesTimes starts the countdown, which hides the label when it ends.
			// Zero or less hides it immediately.
			if(GameCenter.commonHeroEquipMng.ActivitiesTimes > 0)
			{
            	timeLab.StartIntervalTimer(GameCenter.commonHeroEquipMng.ActivitiesTimes);
            	timeLab.onTimeOut = x => { timeLab.gameObject.SetActive(false); };
			}
			else
			{
    			timeLab.gameObject.SetActive(false);
			}
        }
    }

    void Refresh()
    {
        // Sorting mutates the manager's own list, which is the list iterated below.
        GameCenter.commonHeroEquipMng.heroAwakeInfoList.Sort(HeroAwakeComparer.Instance);
        List<HeroAwakeRewardInfo> list = GameCenter.commonHeroEquipMng.heroAwakeInfoList;
        for (int i = 0; i < list.Count; i++)
        {
            // A new row is created only for an index not yet in allItems. Existing rows are
            // refilled with the entry now at that position.
            if (!allItems.ContainsKey(i))
            {
                EquipHeroItem item = CreateNew(list[i], grid.transform);
                item.SetData(list[i]);
                allItems.Add(i, item);
            }
            else
            {
				allItems[i].SetData(list[i]);
            }

        }

        if (grid != null)
        {
            grid.Reposition();
        }
    }

    public EquipHeroItem CreateNew(HeroAwakeRewardInfo _info, Transform _parent)
    {
        // Placed at the local origin with unit scale, so grid.Reposition decides its final spot.
        EquipHeroItem item = (EquipHeroItem)Instantiate(prefab);
        item.transform.parent = _parent;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        item.gameObject.SetActive(true);
        return item;
    }

    void SetPaneloffset()
    {
        int firstRewardCanGet = GameCenter.commonHeroEquipMng.UpdateFirstRewardCanGet(rewardType);

        // Indexes 0 and 1 leave the panel at its saved position.
        if (firstRewardCanGet != 0 && firstRewardCanGet > 1)
        {
            // Example: a table of 8 entries shifts the panel for indexes 2 to 5, while 6 or more
            // scrolls the view to its end instead.
            if (firstRewardCanGet < ConfigMng.Instance.GetHeroStarRewardRefTable().Count - 2)
            {
                // With panelDiffValue 60 and index 3 the shift is 120, so the clip offset y is
                // -244 and the panel rises by 120.
                float value = panelDiffValue * (firstRewardCanGet - 1);
                if(panel != null)
                {
                	panel.clipOffset = new Vector2(0, -124 - value);
                	panel.transform.localPosition = new Vector3(panelLocalPosition.x, panelLocalPosition.y + value, panelLocalPosition.z);
                }

            }
            else
            {
                if (view != null && view.shouldMoveVertically)
                {
                    view.SetDragAmount(0.01f, 1f, false);
                }
            }
        }
    }
}
