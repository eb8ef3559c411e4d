/// <summary>
/// Camera connection modes with implicit values: FOCUS 0 and IGNORE 1.
/// </summary>
public enum ConnectCameraType
{
    FOCUS,
    IGNORE,
}
