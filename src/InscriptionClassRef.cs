/*
 * Table asset of inscription classes per skill main id, with unlock value, shortenCD value and
 * text.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class InscriptionClassRefTable : AssetTable
{
    public List<InscriptionClassRef> infoList = new List<InscriptionClassRef>();
}
[Serializable]
public class InscriptionClassRef
{
    public int skillMainId;
    public int inClass;
    public int inUnlock;
    public float shortenCD;
    public string text;
}
