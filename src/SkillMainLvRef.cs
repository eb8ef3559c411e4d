/*
 * Serializable upgrade row: the level needed to learn a skill level, and its coin type and cost.
 */
using System;

//技能升级
[Serializable]
public class SkillMainLvRef
{
    public int skillId;
    public int skillLv;
    public int learnLv;
    public int coinType;
    public int learnCoin;
}
