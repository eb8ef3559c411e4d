/// <summary>
/// Where an asset is loaded from: four local path kinds or Http, numbered 0–4.
/// </summary>
public enum AssetPathType
{
    StreamingAssetsPath,
    PersistentDataPath,
    DataPath,
    TemporaryCachePath,
    Http,
}
