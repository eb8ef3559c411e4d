/// <summary>
/// Camera height presets 0–2; Count is 3, the number of presets.
/// </summary>
public enum CameraHigh
{
    Low,
    Normal,
    High,
    Count,
}
