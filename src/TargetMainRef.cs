/*
 * Declares an AssetTable of TargetMainRef rows holding day, picture, reward and text fields with
 * no logic.
 */
using System;
using System.Collections.Generic;

public class TargetMainRefTable : AssetTable
{
    public List<TargetMainRef> infoList = new List<TargetMainRef>();
}

[Serializable]
public class TargetMainRef
{
    public int id;
    /// <summary>
    /// days is a plain int that is stored alongside id, and nothing here links the two.
    /// </summary>
    public int days;
    public string pic;
    public int rewardId;
    public int ipmItem;
    public int valCount;
    public string targetText;
    public string text;
    public int type;
}
