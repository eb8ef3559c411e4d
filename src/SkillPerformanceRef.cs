/*
 * Serializable row pairing a skill id with its display icon and explanation text.
 */
using System;

//技能表现
[Serializable]
public class SkillPerformanceRef
{
    public int skillId;
    public string skillIcon;
    public string skillExplain;
}
