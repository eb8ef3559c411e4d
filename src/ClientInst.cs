/// <summary>
/// Request action codes (the action field of pt_action_*). No caller shows the numbers; the group has its own block (9301-9302), members in order, so no two requests share a number on one message.
/// </summary>
public enum ClientInst
{
    CL_TRACE_SMALL_SABYSS_CHEST_SCENE = 9301,
    CL_FLY_TO_SMALL_SABYSS_SCENE = 9302,
}
