/// <summary>
/// Request action codes (the action field of pt_action_*). No caller shows the numbers; they are numbered in order.
/// </summary>
public enum C2G
{
    MAGICRING_INFO = 1,
    MAGIC_RING = 2,
    MAGIC_RING_CHALLENGE = 3,
    MAGICRING_LEVEL_UP1 = 4,
    MAGICRING_LEVEL_UP2 = 5,
}
