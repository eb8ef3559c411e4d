/*
 * Table asset of guild rank rows, each pairing a ranking value with a reward id.
 */
using System.Collections.Generic;

public class GuildRankRefTable : AssetTable
{
	public List<GuildRankRef> infoList = new List<GuildRankRef>();
}
[System.Serializable]
public class GuildRankRef
{
    /// <summary>
    /// 公会排名
    /// </summary>
    public int id;
    public int ranking;
    public int reward;
}
