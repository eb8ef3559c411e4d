/*
 * AssetTable subclass holding TrapRef rows in a list that starts empty.
 */
using System.Collections.Generic;

public class TrapRefTable : AssetTable
{
    public List<TrapRef> infoList = new List<TrapRef>();

}
