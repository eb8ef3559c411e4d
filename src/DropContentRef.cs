/*
 * Table asset of drop-content rows; each row grants one reward item with a count and bind type,
 * and carries a list of profession ids.
 */
using System.Collections.Generic;

public class DropContentRefTable:AssetTable{
	public List<DropContentRef> infoList = new List<DropContentRef>();
}
[System.Serializable]
public class DropContentRef
{
    public int id;
    public int dropContentId;
    public int rewardItemId;
    public int rewardNum;
    public int bindType;
    public List<int> profNeededList = new List<int>();
}
