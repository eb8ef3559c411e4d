/// <summary>
/// Camp kinds: the unrestricted value is 0, None 1, Alliance 2, Tribe 3.
/// </summary>
public enum CampType
{
    CampType_Normal = 0,//不限阵营（任务）
    None=1,
    Alliance,
    Tribe
}
