/*
 * Shows the Gs reward list held by GameCenter.commonHeroEquipMng. Awake sends the info request and
 * records the panel's starting position. Opening starts the activity countdown and fills the list,
 * and the manager's OnGSRewardUpdate and OnReceiveGSUpdate events refill it while bound. A refill
 * sorts the manager's shared list in place and refills rows from allItems by index. It creates
 * prefab instances under grid only for indexes not seen before. SetPaneloffset takes a row index
 * from the manager and either shifts the clipped panel or drags the view to its end.
 */
using UnityEngine;
using System.Collections.Generic;

public class GsRewardWnd : GUIBase
{
    public UITimer timeLab;

    public UIScrollView view;
    public UIPanel panel;
    public float panelDiffValue;

    protected Vector3 panelLocalPosition;

    public UIGrid grid;
    public EquipHeroItem prefab;
    protected float panelValue;
    public RewardSystemType rewardType;
    private Dictionary<int, EquipHeroItem> allItems = new Dictionary<int, EquipHeroItem>();

    private void Awake()
    {
        layer = GUIZLayer.TOPWINDOW;
        mutualExclusion = true;
        // The request goes out once per window instance, when it is created, not on every open.
        GameCenter.commonHeroEquipMng.C2S_ReqGsRewardInfo();
        panelLocalPosition = panel.transform.localPosition;

        if (timeLab == null)
        {
            Debug.LogError("战力冲刺界面timeLab预制引用丢失");
        }

        if(view == null)
        {
            Debug.LogError("战力冲刺界面view预制引用丢失");
        }

        if(panel == null)
        {
            Debug.LogError("战力冲刺界面panel预制引用丢失");

        }
        if(grid == null)
        {
            Debug.LogError("战力冲刺界面grid预制引用丢失");

        }
        if(prefab == null)
        {
            Debug.LogError("战力冲刺界面prefab预制引用丢失");

        }
        // Any type other than Gs is logged as an error, and SetPaneloffset only does work for Gs.
        if(rewardType != RewardSystemType.Gs)
        {
            Debug.LogError("战力冲刺界面rewardType预制引用丢失");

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
            // Removing before adding keeps a single subscription even if HandEvent(true) runs
            // twice in a row.
            GameCenter.commonHeroEquipMng.OnGSRewardUpdate -= Refresh;
            GameCenter.commonHeroEquipMng.OnReceiveGSUpdate -= Refresh;

            GameCenter.commonHeroEquipMng.OnGSRewardUpdate += Refresh;
            GameCenter.commonHeroEquipMng.OnReceiveGSUpdate += Refresh;

        }
        else
        {
            GameCenter.commonHeroEquipMng.OnGSRewardUpdate -= Refresh;
            GameCenter.commonHeroEquipMng.OnReceiveGSUpdate -= Refresh;

        }
    }

    void RefTimes()
    {
        if (timeLab != null)
        {
            timeLab.gameObject.SetActive(true);
			// With a positive remaining time, the label counts down and hides itself on timeout.
			// Otherwise it is hidden at once.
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
        RefreshList();

    }

    void RefreshList()
    {
        // The sort happens in place, so every other reader of gsRewardInfoList also sees the new
        // order.
        GameCenter.commonHeroEquipMng.gsRewardInfoList.Sort(GSRewardComparer.Instance);
        List<GSRewardInfo> list = GameCenter.commonHeroEquipMng.gsRewardInfoList;
        for (int i = 0; i < list.Count; i++)
        {
            // Rows follow list positions, so after sorting, row i shows whichever entry now sorts
            // at i.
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

    public EquipHeroItem CreateNew(GSRewardInfo _info, Transform _parent)
    {
        EquipHeroItem item = (EquipHeroItem)Instantiate(prefab);
        item.transform.parent = _parent;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        item.gameObject.SetActive(true);
        return item;
    }

    void SetPaneloffset()
    {
        if (rewardType == RewardSystemType.Gs)
        {
            int firstRewardCanGet = GameCenter.commonHeroEquipMng.UpdateFirstRewardCanGet(rewardType);

            // Only indexes above 1 move anything; 0 and 1 leave the panel at its start.
            if (firstRewardCanGet != 0 && firstRewardCanGet > 1)
            {
                // Example: with 10 table entries, indexes 2 to 7 shift the panel, and 8 or more
                // drag instead. With panelDiffValue 80, index 4 gives a 240 shift and a clip
                // offset y of -364.
                if (firstRewardCanGet < ConfigMng.Instance.GetGSRewardRefTable().Count - 2)
                {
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
                        // A drag amount y of 1 scrolls to the bottom, and only when vertical
                        // scrolling is possible.
                        view.SetDragAmount(0.01f, 1f, false);
                    }
                }
            }
        }
    }
}
