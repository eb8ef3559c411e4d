/*
 * AssetTable subclass holding TrialsRef rows in a list that starts empty.
 */
using System.Collections.Generic;

public class TrialsRefTable : AssetTable
{
    public List<TrialsRef> infoList = new List<TrialsRef>();
}
