/*
 * Config rows for card ranking, each with lists of system names and ids, a task id, activity ids
 * and a step.
 */
using System.Collections.Generic;

#region 卡排行
public class CardrankRefTable : AssetTable
{
    public List<CardrankRef> infoList = new List<CardrankRef>();
}

[System.Serializable]
public class CardrankRef
{
    public int id;
    public List<string> sysName = new List<string>();
    public List<int> sysId = new List<int>();
    public int taskId;
    public List<int> activityList = new List<int>();

    public int step;
}
#endregion
