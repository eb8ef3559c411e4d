/*
 * Shows the inscription slots of the selected skill. On open, Refresh feeds the skill list into
 * itemList and simulates a click on the first item. Each item's click handler reads the SkillInfo
 * stored as its listener parameter and keeps it in curSkillInfo. It then redraws the slots from
 * the skill manager's current inscription info. The inscription event redraws the slots for the
 * stored skill.
 */
using System.Collections.Generic;
using UnityEngine;

public class NewSkillInscriptWnd : SubWnd
{
    public UILabel totalLev;
    public UILabel deslabel;

    public List<NewSkillItem> itemList = new List<NewSkillItem>();
    public List<SkillInscriptionUI> inscriptList = new List<SkillInscriptionUI>();

    /// <summary>
    /// Set on every open so the first Refresh selects the first skill item.
    /// </summary>
    protected bool isFirst;
    protected SkillInfo curSkillInfo;

    protected override void OnOpen()
    {
        base.OnOpen();

        isFirst = true;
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
            GameCenter.skillMng.OpenSkillInscriptionEvent += RefreshSkillStage;
        }
        else
        {
            GameCenter.skillMng.OpenSkillInscriptionEvent -= RefreshSkillStage;
        }
    }

    void Refresh()
    {
        Dictionary<int, SkillInfo> dic = GameCenter.skillMng.skillDic;
        int itemId = 0;
        // Items are matched to skills by the dictionary's enumeration order; skills beyond
        // itemList's length are skipped.
        foreach (var skillInfo in dic.Values)
        {
            if (itemList.Count > itemId)
            {
                itemList[itemId].RefreshSkillItem(skillInfo, RefreshSkillStage);
            }
            itemId++;
        }

        if (isFirst)
        {
            isFirst = false;
            // SendMessage calls OnClick on the item's components. That runs the callback
            // registered in RefreshSkillItem, which fills the inscription slots.
            itemList[0].SendMessage("OnClick", itemList[0].gameObject, SendMessageOptions.RequireReceiver);
        }
    }

    void RefreshSkillStage(UnityEngine.GameObject _go)
    {
        if (_go != null)
        {
            SkillInfo info = UIEventListener.Get(_go).parameter as SkillInfo;
            curSkillInfo = info;
            RefreshSkillStage(info);
        }
    }

    /// <summary>
    /// Lets a signal with no arguments redraw the last selected skill.
    /// </summary>
    void RefreshSkillStage()
    {
        RefreshSkillStage(curSkillInfo);
    }

    void RefreshSkillStage(SkillInfo _skillInfo)
    {
        if (_skillInfo != null)
        {
            SkillInscriptionInfo passSkillInfo = GameCenter.skillMng.CurSkillInscriptionInfo;
            if (passSkillInfo != null)
            {
                // Takes the skillMainID of the first shown slot. If no slot is shown it stays 0,
                // and the labels below are filled for 0.
                int typeId = 0;

                var sr = ConfigMng.Instance.GetSkillRuneRef(_skillInfo.SkillBaseRune);
                if (sr != null)
                {
                    // The skill's base rune leads to a performance id, whose skill group lists the
                    // inscription ids placed into the slots in order.
                    var sgcr = ConfigMng.Instance.GetSkillGroupConfigRef(sr.performanceID);
                    // Slots past the end of the group's skillgroup list, or without inscription
                    // info, are hidden.
                    for (int i = 0; i < inscriptList.Count; i++)
                    {
                        bool shown = false;
                        if (sgcr.skillgroup.Count > i)
                        {
                            int data = sgcr.skillgroup[i];
                            var info = passSkillInfo.GetSkillInscriptionUIInfo(data);
                            if (info != null)
                            {
                                shown = true;
                                inscriptList[i].gameObject.SetActive(true);
                                inscriptList[i].Init(info, _skillInfo);
                                if (typeId == 0)
                                {
                                    typeId = info.CurRef.skillMainID;
                                }
                            }
                        }
                        if (!shown)
                        {
                            inscriptList[i].gameObject.SetActive(false);
                        }
                    }
                }
                if (totalLev != null)
                {
                    totalLev.text = passSkillInfo.Level(typeId).ToString();
                }
                if (deslabel != null)
                {
                    deslabel.text = passSkillInfo.Des(typeId);
                }
            }
        }
    }
}
