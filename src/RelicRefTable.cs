/*
 * AssetTable subclass that keeps RelicRef rows in infoList, which starts empty.
 */
using System.Collections.Generic;

public class RelicRefTable : AssetTable
{
    public List<RelicRef> infoList = new List<RelicRef>();
}
