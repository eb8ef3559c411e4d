/*
 * ScriptableObject asset for a scene, holding an instance id, a name, a SceneAsset, string lists
 * of material, shader and texture names, and a MaterialAsset list. MaterialRelationship ties a
 * material name and shader name to PropertyTexturePair entries. Each entry carries a property name
 * with a texture name, float, Color and Vector4 alongside an int type.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class SceneConfigData : ScriptableObject
{
    public int instanceID;
    public string Name;
    public SceneAsset sceneAsset;
    public List<string> materialDataList = new List<string>();
    public List<string> shaderDataList = new List<string>();
    public List<string> textureDataList = new List<string>();
    public List<MaterialAsset> materialAssetList = new List<MaterialAsset> ();
}

[System.Serializable]
public class MaterialRelationship
{
    public string matName;
    public string sdName;
    public List<PropertyTexturePair> propertyPairList = new List<PropertyTexturePair>();

}

[System.Serializable]
public class PropertyTexturePair
{
    public int type;
    public string propertyName;
    public string texName;
    public float value;
    public Color color;
    public Vector4 v4;
}
