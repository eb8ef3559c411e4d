/*
 * Table asset of guild team dungeon rows, each with a name, picture, day settings, member number,
 * scene, final boss, leader boss ids, boss rewards and ids to show.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuildDungeonRefTable : AssetTable
{
    public List<GuildDungeonRef> infoList = new List<GuildDungeonRef>();
}
[Serializable]
public class GuildDungeonRef
{
    public int id;
    public string teamCopyName;
    public string pic;
    public string ronDays;
    public List<int> leaderBossId = new List<int>();
    public List<int> bossReward = new List<int>();
    public int number;
    public int days;
    public int sceneID;
    public int theLastBoss;
    public List<int> allLook = new List<int>();
}
