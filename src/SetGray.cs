/*
 * Switches every UISpriteEx under this object, inactive ones included, between the Gray and normal
 * material types in one call.
 */
using UnityEngine;

/// <summary> 把物体及子物体上的 UISpriteEx 整体置灰或恢复 </summary>
public class SetGray : MonoBehaviour
{
    public void SetUIGray(bool _gray)
    {
        UISpriteEx[] sprites = GetComponentsInChildren<UISpriteEx>(true);
        for (int i = 0; i < sprites.Length; i++)
        {
            sprites[i].CurMaterialType = _gray ? UISpriteEx.MaterialType.Gray : UISpriteEx.MaterialType.normal;
        }
    }
}
