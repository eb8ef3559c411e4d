/*
 * Table asset of hero challenge rows, each with monster, description, shown reward ids, level
 * requirement, box id and dungeon id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HerosChallengeRefTable : AssetTable
{
    public List<HerosChallengeRef> infoList = new List<HerosChallengeRef>();
}
[Serializable]
public class HerosChallengeRef
{
    public int id;
    public int monsterId;
    public string des;
    public List<int> rewardShowList = new List<int>();
    public int levelRequire;
    public int boxId;
    public int dungeonID;
}
