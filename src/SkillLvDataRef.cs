/*
 * Serializable config row for one skill at one level: cooldown, mana cost and two power values.
 */
using System;

//技能等级数据
[Serializable]
public class SkillLvDataRef
{
    public int skillId;
    public int skillLv;
    public float cd;
    public int mp;
    public float powerOne;
    public int powerTwo;
}
