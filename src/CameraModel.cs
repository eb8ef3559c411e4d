/// <summary>
/// Camera modes with implicit values: None 0, Normal 1, SceneAnima 2.
/// </summary>
public enum CameraModel
{
    None,
    Normal,
    SceneAnima
};
