/// <summary>
/// Operation result codes: Unknown is -1, Success 0, then other outcomes 1–5.
/// </summary>
public enum EResult
{
    Unknown = -1,
    Success = 0,
    Failed,
    TimeOut,
    Error404,
    Cancelled,
    NotFound
};
