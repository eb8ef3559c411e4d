/*
 * Table asset of name rows, each holding male, female and prefix strings under an id.
 */
using System.Collections.Generic;

public class EnterNameRefTable : AssetTable
{
	public List<EnterNameRef> infoList = new List<EnterNameRef>();
}
[System.Serializable]
public class EnterNameRef
{
	public int id;
	public string male;
	public string female;
	public string prefix;
}
