/// <summary>
/// 场景配置里登记的材质资源(SceneConfigData.materialAssetList 的元素)
/// </summary>
[System.Serializable]
public class MaterialAsset
{
}
