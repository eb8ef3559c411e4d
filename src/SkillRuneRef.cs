/*
 * Serializable rune row linking a rune id to a performance id and an icon.
 */
using System;

//技能符文
[Serializable]
public class SkillRuneRef
{
    public int runeId;
    public int performanceID;
    public string runeIcon;
}
