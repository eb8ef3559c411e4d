/*
 * Config table holding the list of BossWildRef rows.
 */
using System;
using System.Collections.Generic;

public class BossWildRefTable : AssetTable
{
    public List<BossWildRef> infoList = new List<BossWildRef>();
}
