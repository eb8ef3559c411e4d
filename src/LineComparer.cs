/*
 * Orders ChangeLineInfo by LineID ascending. The stateless shared Instance can be passed straight
 * to a sort.
 */
using System.Collections.Generic;

/// <summary>
/// 分线按线号升序
/// </summary>
public class LineComparer : IComparer<ChangeLineInfo>
{
    public static readonly LineComparer Instance = new LineComparer();

    public int Compare(ChangeLineInfo _a, ChangeLineInfo _b)
    {
        return _a.LineID.CompareTo(_b.LineID);
    }
}
