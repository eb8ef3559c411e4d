/*
 * Holds one mastery's id and level. The constructor reads both from a mastery_list record and
 * fetches the config once; Update changes only the level from a d021 packet. MaxLv and the step
 * requirements go through ConfigMng on every read, so they always follow the current level. The
 * three Enough flags compare the main player's level and the inventory count of ResType against
 * the current step.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// 一项专精：等级，及升到下一级的要求（玩家等级、道具）
/// </summary>
public class MasteryInfo
{
    protected int masteryID;
    protected int masteryLv;
    protected MasteryConfigRef refData;

    public MasteryInfo(mastery_list _data)
    {
        masteryID = (int)_data.mastery_id;
        masteryLv = (int)_data.mastery_lev;
        refData = ConfigMng.Instance.GetMasteryRef(masteryID);
    }

    public void Update(pt_mastery_update_d021 _pt)
    {
        masteryLv = (int)_pt.mastery_lev;
    }

    public int ID { get { return masteryID; } }
    public int MasteryID { get { return masteryID; } }
    public int MasteryLv { get { return masteryLv; } }
    public int MaxLv { get { return ConfigMng.Instance.GetMasteryMaxLevel(masteryID); } }
    /// <summary>
    /// An empty list is returned when the config was missing at construction; refData is never
    /// fetched again, not even on Update.
    /// </summary>
    public List<MasteryProp> PropList { get { return refData == null ? new List<MasteryProp>() : refData.propList; } }

    /// <summary>
    /// 当前等级升级的要求
    /// </summary>
    protected MasteryStepRef StepRef { get { return masteryLv >= MaxLv ? null : ConfigMng.Instance.GetMasteryExpRef(masteryID, masteryLv); } }
    /// <summary>
    /// At max level StepRef is null, so PlayerLv, ResType and ResNum all read 0; for example, at
    /// level 10 of 10, LvEnoughUp is true for any player level of 0 or more.
    /// </summary>
    public int PlayerLv { get { MasteryStepRef step = StepRef; return step == null ? 0 : step.playerLevel; } }
    public int ResType { get { MasteryStepRef step = StepRef; return step == null ? 0 : step.resType; } }
    public int ResNum { get { MasteryStepRef step = StepRef; return step == null ? 0 : step.resNum; } }

    public bool LvEnoughUp { get { return GameCenter.mainPlayerMng.MainPlayerInfo.Level >= PlayerLv; } }
    public bool ItemNumEnoughUp { get { return GameCenter.inventoryMng.GetNumberByType(ResType) >= ResNum; } }
    public bool LvEnoughMax { get { return masteryLv >= MaxLv; } }
}
