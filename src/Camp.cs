/// <summary>
/// 阵营(MainPlayerInfo.Camp 的取值)
/// </summary>
public enum Camp
{
    FSK = 1,
}
