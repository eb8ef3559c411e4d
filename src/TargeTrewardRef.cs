/*
 * Declares an AssetTable of TargeTrewardRef rows, each linking a group and target type to a count
 * and a reward id.
 */
using System;
using System.Collections.Generic;

public class TargeTrewardRefTable : AssetTable
{
    public List<TargeTrewardRef> infoList = new List<TargeTrewardRef>();

}

[Serializable]
public class TargeTrewardRef
{
    /// <summary>
    /// Id and Num start with capitals while the other fields do not, and serialized data must use
    /// these exact names.
    /// </summary>
    public int Id;
    public int group;
    public string name;
    public int targetType;
    public int Num;
    public int rewardId;
}
