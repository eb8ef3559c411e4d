/*
 * Declares an AssetTable of VIPexpRef rows; each row holds one level's values as a mix of ints,
 * floats, bools, strings and a string list.
 */
using System;
using System.Collections.Generic;

public class VIPexpRefTable : AssetTable
{
    public List<VIPexpRef> infoList = new List<VIPexpRef>();
}

[Serializable]
public class VIPexpRef
{
    public int level;
    public int vipexp;
    public int vipreward;
    /// <summary>
    /// trialExp, trialGold and expOffline are floats, so they can hold fractional values where the
    /// int fields cannot.
    /// </summary>
    public float trialExp;
    public float trialGold;
    public int rebornTime;
    /// <summary>
    /// arenaNoCD and yell are bools and default to false.
    /// </summary>
    public bool arenaNoCD;
    public int exWantedTimes;
    public int exArchTimes;
    public int exDungeonTimes;
    public int dungeonSweep;
    public int trialSweep;
    public int exHonorLimit;
    public int exSpLimit;
    public int exHeroResetTimes;
    public int exGuildDonateTimes;
    public int exTaskUseTimes;
    public int exSoulLink;
    public bool yell;
    public float expOffline;
    public int buyGoldTimes;
    public string vipPic;
    public int buycost;
    public string pic;
    public int auctionnum;
    /// <summary>
    /// Starts empty, so a level with no description lines has Count zero.
    /// </summary>
    public List<string> vipDes = new List<string>();
}
