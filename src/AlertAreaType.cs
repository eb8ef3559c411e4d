/// <summary>
/// Alert shapes: sector angles, a rectangle or a relative point; NONE is 0, RECT 9, DES_POINT 10.
/// </summary>
public enum AlertAreaType
{
    NONE,
    SECTOR30,
    SECTOR45,
    SECTOR60,
    SECTOR90,
    SECTOR135,
    SECTOR180,
    SECTOR270,
    SECTOR360,
    RECT,

    DES_POINT,  //中心点相对坐标 ！！关联point
};
