/// <summary>
/// 职业需求,0为不限职业
/// </summary>
public enum JobType
{
    NORMAL = 0,
}
