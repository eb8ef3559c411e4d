/// <summary>
/// 场景格子：一格 1x1，列 c 对应世界坐标 x，行 r 对应 z。物体所在格子变化时通知小地图等。
/// </summary>
public class Sector
{
    public int c;
    public int r;

    public Sector(int _c, int _r)
    {
        c = _c;
        r = _r;
    }

    public static Sector FromPosition(UnityEngine.Vector3 _pos)
    {
        return new Sector(UnityEngine.Mathf.FloorToInt(_pos.x), UnityEngine.Mathf.FloorToInt(_pos.z));
    }

    public bool SameAs(Sector _other)
    {
        return _other != null && _other.c == c && _other.r == r;
    }
}
