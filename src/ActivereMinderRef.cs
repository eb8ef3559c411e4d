/*
 * Serializable activity-reminder rows, collected in an AssetTable list: reminder type, calendar
 * type, name, description, picture, level, week list, open and end times as text, two system IDs
 * and two NPC IDs.
 */
using System;
using System.Collections.Generic;

public class ActivereMinderRefTable : AssetTable
{
    public List<ActivereMinderRef> infoList = new List<ActivereMinderRef>();
}

//活动提醒
[Serializable]
public class ActivereMinderRef
{
    public int id;
    public ActiveMinderType type;
    public int calendarType;
    public string activeName;
    public string activeDes;
    public string pic;
    public int lv;
    public List<int> week = new List<int>();
    public string opentime;
    public string endtime;
    public int sysId1;
    public int sysId2;
    public int npcId;
    public int npcId2;
}
