/*
 * Config rows for angel stages, one row per camp and level, with cost and reward item lists, a
 * model name and a spawn location.
 */
using System.Collections.Generic;

public class AngelConfigRefTable : AssetTable
{
    public List<AngelConfigRef> infoList = new List<AngelConfigRef>();
}

[System.Serializable]
public class AngelConfigRef
{
    public int id;
    public int camp;//阵营
    public int lev;//等级
    public int expOne;//修为
    public int expTwo;//仙戟经验
    public int mosterId;//怪物ID
    public List<int> costList = new List<int>();//消耗道具
    public List<int> rewardList = new List<int>();//奖励
    public string pic;//形象
    public Location angelPos;
    public string name;

    /// <summary>
    /// Unlike the Vector3 used by other tables, Location stores whole-number coordinates.
    /// </summary>
    [System.Serializable]
    public struct Location
    {
        public int x;
        public int y;
        public int z;
    }
}
