/// <summary>
/// Request action codes (the action field of pt_action_*). No caller shows the numbers; the group has its own block (9351-9355), members in order, so no two requests share a number on one message.
/// </summary>
public enum C2G
{
    MAGICRING_INFO = 9351,
    MAGIC_RING = 9352,
    MAGIC_RING_CHALLENGE = 9353,
    MAGICRING_LEVEL_UP1 = 9354,
    MAGICRING_LEVEL_UP2 = 9355,
}
