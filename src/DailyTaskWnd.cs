/*
 * Top-layer daily task window that builds one DailyTaskUI row per task group config entry under a
 * grid. Rows are keyed by group id, so later opens refresh and re-show existing rows instead of
 * cloning new ones.
 */
using UnityEngine;
using System.Collections.Generic;

public class DailyTaskWnd : GUIBase {

    public GameObject closeBtn;

    public UIGrid grid;

    public DailyTaskUI dailyTaskUI;

    /// <summary>
    /// Rows are kept for the window's lifetime, so each group id is cloned from the template at
    /// most once.
    /// </summary>
    private Dictionary<int, DailyTaskUI> allItems = new Dictionary<int, DailyTaskUI>();
    private void Awake()
    {

        mutualExclusion = true;
        Layer = GUIZLayer.TOPWINDOW;

        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = (OnClickClose);
        }
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        Refresh();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
    }

    private void OnClickClose(GameObject obj)
    {
        GameCenter.uIMng.HideGUI(GUIType.DAILYTASK);
    }

    private void Refresh()
    {
        FDictionary allDic = ConfigMng.Instance.GetTaskgroupRefTable();
        foreach (TaskgroupRef each in allDic.Values)
        {
            if (!allItems.ContainsKey(each.id))
            {
                var newOne = CreatNew(grid.transform);
                newOne.SetData(each);
                allItems.Add(each.id, newOne);
            }
            else
            {
                allItems[each.id].SetData(each);
                allItems[each.id].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Clones the template row, parents it under the given transform and resets its local position
    /// to zero and its scale to one. The clone is switched on even if the template is inactive.
    /// </summary>
    private DailyTaskUI CreatNew(Transform parent)
    {
        DailyTaskUI newOne = Instantiate(dailyTaskUI);

        newOne.transform.parent = parent;
        newOne.transform.localPosition = Vector3.zero;
        newOne.transform.localScale = Vector3.one;
        newOne.gameObject.SetActive(true);
        return newOne;
    }
}
