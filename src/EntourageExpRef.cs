/*
 * Table asset mapping each entourage level to an exp value.
 */
using System.Collections.Generic;

public class EntourageExpRefTable : AssetTable
{
	public List<EntourageExpRef> infoList = new List<EntourageExpRef>();
}
[System.Serializable]
public class EntourageExpRef
{
	public int level;
	public int exp;
}
