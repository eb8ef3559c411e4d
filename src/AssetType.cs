/// <summary>
/// Asset categories with implicit values: texture 0, material 1, shader 2.
/// </summary>
public enum AssetType
{
    texture,
    material,
    shader,
}
