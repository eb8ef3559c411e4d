/*
 * Config table for 寻宝敌人: rows of an id and an enemyName.
 */
using System;
using System.Collections.Generic;

public class ArcheologyEnemyRefTable : AssetTable
{
    public List<ArcheologyEnemyRef> infoList = new List<ArcheologyEnemyRef>();
}

//寻宝敌人
[Serializable]
public class ArcheologyEnemyRef
{
    public int id;
    public string enemyName;
}
