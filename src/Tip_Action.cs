/// <summary>
/// Request action codes (the action field of pt_action_*). No caller shows the numbers; the group has its own block (9401-9403), members in order, so no two requests share a number on one message.
/// </summary>
public enum Tip_Action
{
    ACT_SIGN_REWARD = 9401,
    ACT_ASK_SIGN_INFO = 9402,
    ACT_SIGN_DAILY = 9403,
}
