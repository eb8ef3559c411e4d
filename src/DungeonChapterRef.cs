/*
 * Table asset of dungeon chapters; each chapter groups a list of ids with a display name, icon,
 * light value and a Diff value.
 */
using UnityEngine;
using System.Collections.Generic;

public class DungeonChapterRefTable : AssetTable
{
    public List<DungeonChapter> infoList = new List<DungeonChapter>();
}
[System.Serializable]
public class DungeonChapter
{
    public int chaper;
    public List<int> idList = new List<int>();
    public string name;
    public string icon;
    public int light;
    public int id;
    public Diff diff;
}
