/// <summary>
/// UI kinds for an action: progress bar, life bar or two bubbles, numbered 0–3.
/// </summary>
public enum ActionUIType
{
    PROGRESSBAR,
    LIFEBAR,
    SELFBUBBLE,
    TARGETBUBBLE,
}
