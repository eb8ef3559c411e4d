/*
 * Shows another player's skills and equipped relic in the preview. On the preview manager's info
 * event, Refresh rebuilds the skill grid from the manager's skill list, then fills the relic panel
 * from otherPlayerEquipRelic. Skill cells are pooled and reused across refreshes, and surplus
 * cells are hidden rather than destroyed.
 */
using UnityEngine;
using System.Collections.Generic;
using st.net.NetBase;

public class OpcSkillSub : SubWnd
{
    public UIGrid grid;
    public SkillItemSingle entourage;
    public UILabel equipRelicName;
    public UILabel equipRelicSkillName;
    public UILabel equipRelicLevel;
    public UILabel relicDes;
    public GameObject noRelic;
    public GameObject hasRelic;

    /// <summary>
    /// Pool of created skill cells; after a refresh with N skills, the first N cells show those
    /// skills in order.
    /// </summary>
    List<SkillItemSingle> skillList = new List<SkillItemSingle>();


    protected override void OnOpen()
    {
        base.OnOpen();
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
            GameCenter.previewManager.OnGotCurAskOpcInfo += Refresh;
        }
        else
        {
            GameCenter.previewManager.OnGotCurAskOpcInfo -= Refresh;
        }

    }
    void Refresh()
    {
        InitSkillGrid();
        RefreshEquipRelicInfo();
    }

    void RefreshEquipRelicInfo()
    {
        lost_item_info askRelicInfo = GameCenter.previewManager.otherPlayerEquipRelic;
        // With no relic, the empty panel is shown and the relic labels are left as they were.
        if (askRelicInfo == null)
        {
            noRelic.SetActive(true);
            hasRelic.SetActive(false);
        }
        else 
        {
            noRelic.SetActive(false);
            hasRelic.SetActive(true);
            RelicRef relicRef = ConfigMng.Instance.GetRelicRef((int)askRelicInfo.lost_item_type);
            if (equipRelicLevel != null)
            {
                // The level comes from the server record, so it is shown even when the relic
                // config lookup fails.
                equipRelicLevel.text = askRelicInfo.lost_item_lev.ToString();
            }
            if (relicRef !=null)
            {
                if (equipRelicName != null)
                {
                    // Camp 2 takes the first name in the relic's name list, and any other camp
                    // takes the second.
                    equipRelicName.text = GameCenter.previewManager.CurAskPlayerInfo.Camp == 2 ? relicRef.nameList[0] : relicRef.nameList[1];
                }
                SkillMainConfigRef skillMainConfigRef = ConfigMng.Instance.GetSkillMainConfigRef(relicRef.skill);
                if (skillMainConfigRef !=null)
                {
                    if (equipRelicSkillName != null)
                    {
                        equipRelicSkillName.text = skillMainConfigRef.skillName;
                    }
                    if (relicDes != null)
                    {
                        relicDes.text = skillMainConfigRef.skillDes;
                    }
                }
            }
            else
            {
                Debug.LogError("Method----->RefreshEquipRelicInfo currentRelicRef is null");
            }
        }
    }
    void InitSkillGrid()
    {
        List<SkillInfo> tempSkillList = new List<SkillInfo>();
        List<other_usr_skill> all = GameCenter.previewManager.SkillList;
        // Server skill records are wrapped in SkillInfo first, because the cells' FillInfo takes a
        // SkillInfo.
        for (int i = 0; i < all.Count; i++)
        {
            SkillInfo info = new SkillInfo(all[i]);
            tempSkillList.Add(info);
        }
        // Every pooled cell is hidden first, so cells left over from a longer earlier list stay
        // hidden. For example, with five cells and three skills, cells 0 to 2 are shown again and
        // cells 3 and 4 stay off.
        for (int i = 0; i < skillList.Count; i++)
		{
            skillList[i].gameObject.SetActive(false);
		}
        for (int i = 0; i < tempSkillList.Count; i++)
        {
            // A new cell is cloned only when the pool is shorter than the current index plus one,
            // so the pool grows to the largest list seen and never shrinks.
            if (skillList.Count < i + 1)
            {
                GameObject newobj = Object.Instantiate(entourage.gameObject) as GameObject;
                SkillItemSingle item = newobj.GetComponent<SkillItemSingle>();
                newobj.transform.parent = grid.transform;
                newobj.transform.localPosition = Vector3.zero;
                newobj.transform.localScale = Vector3.one;
                skillList.Add(item);
            }
            skillList[i].gameObject.SetActive(true);
            skillList[i].FillInfo(tempSkillList[i]);
        }
        if (grid != null)
        {
            grid.Reposition();
        }
    }
}
