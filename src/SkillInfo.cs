/*
 * Wraps one active skill, built either from another player's preview data or from the player's own
 * server data. Names, icons, limits and the base rune come from its main config, with empty or
 * zero when that config is missing. Only the own-skill constructor sets the current rune, so
 * preview skills report the base rune.
 */
using st.net.NetBase;

/// <summary>
/// 一个主动技能：配置（名字、图标、符文、解锁等级）加等级与当前符文
/// </summary>
public class SkillInfo
{
    protected int skillID;
    protected int skillLv;
    protected int curRune;
    protected SkillMainConfigRef refData;

    /// <summary>
    /// 其他玩家的技能（预览）
    /// </summary>
    public SkillInfo(other_usr_skill _data)
    {
        skillID = (int)_data.other_usr_skill_id;
        skillLv = (int)_data.other_usr_skill_lev;
        refData = ConfigMng.Instance.GetSkillMainConfigRef(skillID);
    }

    /// <summary>
    /// 自己的技能
    /// </summary>
    public SkillInfo(SkillServerData _data)
    {
        skillID = _data.id;
        skillLv = _data.Lv;
        curRune = _data.rune_use;
        refData = ConfigMng.Instance.GetSkillMainConfigRef(skillID);
    }

    public int SkillID { get { return skillID; } }
    public int SkillLv { get { return skillLv; } }
    public string SkillName { get { return refData == null ? string.Empty : refData.skillName; } }
    public string SkillIcon { get { return refData == null ? string.Empty : refData.skillIcon; } }
    public int UnlockLv { get { return refData == null ? 0 : refData.unlockLvl; } }
    public int SkillLevelLimit { get { return refData == null ? 0 : refData.skillLevelLimit; } }
    public int SkillBaseRune { get { return refData == null ? 0 : refData.baseRune; } }
    /// <summary>
    /// 当前使用的符文，没有选择时为基础符文
    /// </summary>
    public int SkillCurRune { get { return curRune > 0 ? curRune : SkillBaseRune; } }

    /// <summary>
    /// 可升级（红点）：已解锁、未到上限、等级满足下一级学习等级、升级消耗足够
    /// </summary>
    public bool CanLearn
    {
        get
        {
            // Reads the main player's level, so GameCenter.mainPlayerMng and its MainPlayerInfo
            // must exist when this is read.
            int playerLv = GameCenter.mainPlayerMng.MainPlayerInfo.Level;
            if (playerLv < UnlockLv || skillLv >= SkillLevelLimit) return false;
            SkillMainLvRef next = ConfigMng.Instance.GetSkillMainLvRef(skillID, skillLv + 1);
            // Checks the next level's config. For example, at level 3 it needs level 4's learnLv
            // and at least learnCoin of the coin item in the inventory.
            return next != null && playerLv >= next.learnLv && GameCenter.inventoryMng.GetNumberByID(next.coinType) >= next.learnCoin;
        }
    }
}
