/*
 * AssetTable subclass holding SysOpenRef rows in a list that starts empty.
 */
using System.Collections.Generic;

public class SysOpenRefTable : AssetTable
{
    public List<SysOpenRef> infoList = new List<SysOpenRef>();

}
