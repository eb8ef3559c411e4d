/*
 * Lists the current entourage's skills as reusable EntourageSkillBtn slots keyed by position.
 * UpdateInfo stores the info, subscribes Refresh to its skill-change event and refreshes at once.
 * A slot's upgrade press calls Effect, which records that slot's index so the following Refresh
 * plays the slot's effect.
 */
using System.Collections.Generic;
using UnityEngine;

public class EntourageSkillWnd : SubWnd
{
    public UIGrid uiFather;

    private EntourageInfo curInfo;

    public UIPanelEx panel;

    private Dictionary<int, EntourageSkillBtn> allItems = new Dictionary<int, EntourageSkillBtn>();

    /// <summary>
    /// -1 means no slot to highlight; OnOpen resets it and Effect sets it.
    /// </summary>
    protected int curUpSkill = -1;

    void Awake()
    {

    }

    protected override void OnOpen()
    {
        base.OnOpen();
        curUpSkill = -1;
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        { }
        else
        {
            if(curInfo != null)
            {
                curInfo.OnSkillChangeEvent -= Refresh;
            }
        }
    }

    void OnDisable()
    {
        if (curInfo != null)
        {
            curInfo.OnSkillChangeEvent -= Refresh;
        }
    }

    public void UpdateInfo(EntourageInfo _info)
    {
        curInfo = _info;

        if (curInfo != null)
        {
            curInfo.OnSkillChangeEvent -= Refresh;
            curInfo.OnSkillChangeEvent += Refresh;
        }
        Refresh();

    }

    void Refresh()
    {
        // All slots are hidden first and only the first SkillList.Count are shown again, so slots
        // left over from a longer earlier list stay hidden.
        for (int i = 0; i < allItems.Count; i++)
        {
            if (allItems[i] != null)
            {
                allItems[i].gameObject.SetActive(false);
            }
        }

        for (int i = 0; i < curInfo.SkillList.Count; i++)
        {
            if (!allItems.ContainsKey(i))
            {
                EntourageSkillBtn _btn = EntourageSkillBtn.CreateNew(uiFather.transform);
                _btn.SetData(curInfo, curInfo.SkillList[i], panel, i,Effect);
                allItems[i] = _btn;
            }
            else
            {
                allItems[i].SetData(curInfo, curInfo.SkillList[i], panel, i, Effect);
            }

            allItems[i].gameObject.SetActive(true);
        }

        if (uiFather != null)
        {
            uiFather.Reposition();
        }

        // The index is cleared only in OnOpen, so each later Refresh while the window stays open
        // replays the effect on that slot.
        if(curUpSkill != -1)
        {
            allItems[curUpSkill].PlayEffect();
        }

    }

    void Effect(int _id)
    {
        curUpSkill = _id;
    }
}
