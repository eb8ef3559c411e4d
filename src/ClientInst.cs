/// <summary>
/// Request action codes (the action field of pt_action_*). No caller shows the numbers; they are numbered in order.
/// </summary>
public enum ClientInst
{
    CL_TRACE_SMALL_SABYSS_CHEST_SCENE = 1,
    CL_FLY_TO_SMALL_SABYSS_SCENE = 2,
}
