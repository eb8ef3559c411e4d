/*
 * AssetTable subclass holding SkillRuneRef rows in a single list that starts out empty.
 */
using System.Collections.Generic;

public class SkillRuneRefTable : AssetTable
{
    public List<SkillRuneRef> infoList = new List<SkillRuneRef>();
}
