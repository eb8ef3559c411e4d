/*
 * Table asset of per-level rows giving a maximum player count and four box ids, each box paired
 * with its own player count.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GuildRankingSignRefTable : AssetTable
{
    public List<GuildRankingSignRef> infoList = new List<GuildRankingSignRef>();
}
[Serializable]
public class GuildRankingSignRef
{
    public int level;
    public int maxplayers;
    public int boxOne;
    public int boxplayersOne;
    public int boxTwo;
    public int boxplayersTwo;
    public int boxThree;
    public int boxplayersThree;
    public int boxFour;
    public int boxplayersFour;
}
