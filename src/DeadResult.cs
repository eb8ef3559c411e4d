/// <summary>
/// What happens after death: DISPPEAR is 0 and REMAIN is 1.
/// </summary>
public enum DeadResult {
    DISPPEAR,
    REMAIN,
};
