using System.Collections.Generic;

/// <summary>
/// Level rows in asset order. No index by level is built here.
/// </summary>
public class GuildLevelRefTable : AssetTable 
{
    public List<GuildLevelRef> infoList = new List<GuildLevelRef>();
}
[System.Serializable]
public class GuildLevelRef
{
    /// <summary>
    /// 公会等级
    /// </summary>
    public int level;
    /// <summary>
    /// 升级到下一级所需经验
    /// </summary>
    public int experience;
    /// <summary>
    /// 最大人数
    /// </summary>
    public int maxPlayers;
    /// <summary>
    /// 仓库数量
    /// </summary>
    public int depotNum;
}
