/// <summary>
/// Cast anchor: self or target, as a coordinate (0, 1) or a role (2, 3).
/// </summary>
public enum CastPoint
{
    SELFCOORDINATE = 0,
    TARGETCOORDINATE = 1,
    SELFROLE = 2,
    TARGETROLE = 3,
}
