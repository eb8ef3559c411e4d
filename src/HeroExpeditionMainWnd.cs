/*
 * Main hero expedition window with two tabs. The toggles pick the task sub-window or the
 * doing-task sub-window. A label shows the number of tasks being dispatched and is refreshed on
 * open and on OnGetDoingTaskEvent. Toggle handlers and manager handlers are added and removed
 * together in HandEvent.
 */
using UnityEngine;

public class HeroExpeditionMainWnd : GUIBase
{
	#region 公开属性
    /// <summary>
    /// Enum values match toggle indices, which OpenWndByType relies on when it casts an index to
    /// this type.
    /// </summary>
    public enum HeroEpdType
    {
        TASKWND = 0,
        DOINGTASKWND = 1
    }
	public UILabel doingTaskLab;		   //正在派遣的任务数量
    public GameObject closeBtn;            //关闭按钮
    public UIToggle[] toggles = new UIToggle[2];
#endregion

    void Awake()
    {
        mutualExclusion = true;
        layer = GUIZLayer.NORMALWINDOW;
        if (closeBtn != null)
        {
            UIEventListener.Get(closeBtn).onClick = OnClickClose;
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
		if (_bind)
		{
            for (int i = 0; i < toggles.Length; i++)
            {
                EventDelegate.Add(toggles[i].onChange, OpenWndByType);
            }
			GameCenter.heroExpeditionMng.OnGetDoingTaskEvent += Refresh;
		}
		else
		{
            for (int i = 0; i < toggles.Length; i++)
            {
                EventDelegate.Remove(toggles[i].onChange, OpenWndByType);
            }
			GameCenter.heroExpeditionMng.OnGetDoingTaskEvent -= Refresh;
		}
	}

    protected override void InitSubWndState()
    {
        base.InitSubWndState();
        // Turns on the toggle for the requested sub-window so the tab state matches curSubGUIType.
        switch (curSubGUIType)
        {
            case SubGUIType.HEROEXPEDITIONTASK:
                if (toggles[0].gameObject != null)
                {
                    toggles[0].value = true;
                }
                break;
            case SubGUIType.HEROEXPEDITIONDOINGTASK:
                if (toggles[1].gameObject != null)
                {
                    toggles[1].value = true;
                }
                break;
        }
    }

    protected void Refresh()
    {
        if (doingTaskLab != null)
        {
            doingTaskLab.text = "[b]" + GameCenter.heroExpeditionMng.HeroDoingTaskDic.Count;
        }
    }

    protected void OpenWndByType()
    {
        HeroEpdType epdType = HeroEpdType.TASKWND;
        // Takes the first toggle that is on and uses its index as the tab, falling back to the
        // task tab if none is on. Because it reads current values, it does not matter which toggle
        // raised the change.
        for (int i = 0; i < toggles.Length; i++)
        {
            if (toggles[i].value)
            {
                epdType = (HeroEpdType)i;
                break;
            }
        }

        switch (epdType)
        {
            case HeroEpdType.TASKWND:
                SwitchToSubWnd(SubGUIType.HEROEXPEDITIONTASK);
                break;
            case HeroEpdType.DOINGTASKWND:
                SwitchToSubWnd(SubGUIType.HEROEXPEDITIONDOINGTASK);
                break;
            default:
                break;
        }
    }
	
	private void OnClickClose(GameObject go)
	{
        // Only hides this GUI type; no other window is switched to.
        GameCenter.uIMng.HideGUI(GUIType.HEROEXPEDITION);
	}
}
