/*
 * Window listing the player's crusade tasks. When it opens, and whenever dailyTaskMng reports a
 * crusade update while bound, it shows the used/total start count and gives each slot its task
 * from the list, or null for slots past the end of the list.
 */
using UnityEngine;

public class CrusadeWnd : SubWnd {

    public CrusadeUI[] crusadeUI;

    public UILabel crusadeNum;

    private void Awake()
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
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            GameCenter.dailyTaskMng.OnCrusadeTaskInfoUpdate += Refresh;
        }
        else
        {
            GameCenter.dailyTaskMng.OnCrusadeTaskInfoUpdate -= Refresh;
        }
    }

    private void Refresh()
    {
        int taskCount = GameCenter.dailyTaskMng.CrusadeTaskInfoList.Count;
        int curNum = GameCenter.dailyTaskMng.CrusadeTaskTime;
        int totalNum = GameCenter.dailyTaskMng.CrusadeTotalNum;

        if (crusadeNum != null)
        {
            crusadeNum.text = curNum + "/" + totalNum;
        }
        
        for (int i = 0; i < crusadeUI.Length; i++)
        {
            // Slot i gets index i + 1. For example, with two tasks, slots 1 and 2 get their tasks
            // and slot 3 gets null, so it shows an empty-slot state.
            if (taskCount >= i + 1)
            {
                crusadeUI[i].SetCrusade(i + 1, taskCount, GameCenter.dailyTaskMng.CrusadeTaskInfoList[i],curNum, totalNum);
            }
            else
            {
                crusadeUI[i].SetCrusade(i + 1, taskCount, null,curNum, totalNum);
            }
        }
    }
}
