/// <summary>
/// Request action codes (the action field of pt_action_*). No caller shows the numbers; the group has its own block (9151-9153), members in order, so no two requests share a number on one message.
/// </summary>
public enum OPERATE_TYPE
{
    REFRESH = 9151,
    MASTER_REFRESHGHOME = 9152,
    HERO_CHALLENGE = 9153,
}
