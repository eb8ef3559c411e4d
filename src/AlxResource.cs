/// <summary>
/// Four explicit values, None through Three, each equal to its own number.
/// </summary>
public enum AlxResource
{
    None=0,
    One=1,
    Two=2,
    Three=3,

}
