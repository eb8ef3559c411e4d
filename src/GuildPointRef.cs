/*
 * Table asset mapping each lv value to a point value and a reward id.
 */
using System.Collections.Generic;

public class GuildPointRefTable : AssetTable
{
    public List<GuildPointRef> infoList = new List<GuildPointRef>();
}
[System.Serializable]
public class GuildPointRef
{
    public int lv;
    public int point;

    public int reward;
}
