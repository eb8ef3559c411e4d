/*
 * Table asset of guild functions, each typed by GuildFunctionType with text, tips and picture,
 * plus system and npc jump targets and a reward id.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuildFunctionRefTable : AssetTable
{
	public List<GuildFunctionRef> infoList = new List<GuildFunctionRef>();
}
[System.Serializable]
public class GuildFunctionRef
{
	public int id;
	public string functionName;
	public GuildFunctionType type;
	public string text;
	public string tips;
    public string pic;
    //系统跳转
    public int sysId;
    //系统跳转2
    public int sysIdTwo;
    //npc跳转
    public int npcId;
    //战斗奖励
    public int rewardId;
}
