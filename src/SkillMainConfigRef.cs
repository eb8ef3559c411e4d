/*
 * Serializable main config row per skill: owner role, name, icon, description, mode, base rune,
 * unlock level and level cap.
 */
using System;

//技能主配置
[Serializable]
public class SkillMainConfigRef
{
    public int skillId;
    public int skillRole;
    public string skillName;
    public string skillIcon;
    public string skillDes;
    public SkillMode skillMode;
    public int baseRune;
    public int unlockLvl;
    public int skillLevelLimit;
}
