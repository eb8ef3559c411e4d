/*
 * Table asset of inscription configs, each with a skill id, name, text, unlock item, count, level
 * and price, change and sort enums, a skill main id, and lists of buff ids, float base values and
 * grow ids.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class InscriptionConfigRefTable : AssetTable
{
    public List<InscriptionConfigRef> infoList = new List<InscriptionConfigRef>();
}
[Serializable]
public class InscriptionConfigRef
{
    public int id;
    public int skilid;
    public string name;
    public string text;
    public int unlock;
    public int unlockNum;
    public int unLevel;
    public int unPrice;
    public InscriptionChange change;
    public InscriptionSort sort;
    //技能类型ID
    public int skillMainID;

    public List<int> buffID = new List<int>();
    public List<float> baseatt = new List<float>();
    public List<int> grow = new List<int>();
}
