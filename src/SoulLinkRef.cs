/*
 * Declares an AssetTable of SoulLinkRef rows, each made only of int fields with no behaviour.
 */
using System.Collections.Generic;
using System;


public class SoulLinkRefTable : AssetTable
{
    public List<SoulLinkRef> infoList = new List<SoulLinkRef>();
}

[Serializable]
public class SoulLinkRef
{
    /// <summary>
    /// Plain ints throughout, so any value left unset reads as zero.
    /// </summary>
    public int id;
    public int unlockCondition;
    public int unlockNum;
    public int page;
    public int orderopen;
}
