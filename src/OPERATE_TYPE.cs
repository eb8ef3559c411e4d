/// <summary>
/// Request action codes (the action field of pt_action_*). No caller shows the numbers; they are numbered in order.
/// </summary>
public enum OPERATE_TYPE
{
    REFRESH = 1,
    MASTER_REFRESHGHOME = 2,
    HERO_CHALLENGE = 3,
}
