/// <summary>
/// Request action codes (the action field of pt_action_*). No caller shows the numbers; they are numbered in order.
/// </summary>
public enum Tip_Action
{
    ACT_SIGN_REWARD = 1,
    ACT_ASK_SIGN_INFO = 2,
    ACT_SIGN_DAILY = 3,
}
