/*
 * Declares an AssetTable of SysgsRef rows; each row holds a level, a levelExp value and one int
 * per listed system.
 */
using System;
using System.Collections.Generic;


public class SysgsRefTable : AssetTable
{
    public List<SysgsRef> infoList = new List<SysgsRef>();
}

[Serializable]
public class SysgsRef
{
    /// <summary>
    /// Every field is a plain int, so any value missing from the data reads as zero.
    /// </summary>
    public int level;
    /// <summary>
    /// levelExp sits next to level, while the remaining fields each hold one value per system.
    /// </summary>
    public int levelExp;
    public int strengThen;
    public int chargeStar;
    public int swordLevel;
    public int swordEnergy;
    public int dimensity;
    public int inscription;
    public int mastery;
    public int ring;
    public int filiationLevel;
    public int mountSkin;
    public int petSkill;
    public int wingLevel;
    public int wingSkin;
    public int title;
    public int playerSkin;
    public int diamonds;
    public int mountLevel;
    public int skill;
    public int petGrowth;
    public int relic;
    public int achievement;
}
