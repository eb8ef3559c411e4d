public enum ActionType
{
    /// <summary>
    /// NONE is 0; values run 0 to 4 in declaration order.
    /// </summary>
    NONE,
    ONCE,
    RANDOM,
    LOOP,
    RANDOMINTERVAL,
}
