/*
 * Monster renderer control that extends the base material and layer handling to every renderer in
 * rendererList. SetMaterial puts one material in every slot except on particle renderers, and
 * ResetMaterials restores shared materials by index from originalMaterialsList. SetLayer and
 * ResetLayer move renderer objects between a given layer and the "Monster" layer, skipping null
 * entries and legacy ParticleRenderer objects.
 */
using UnityEngine;

public class MobRendererCtrl : SmartActorRendererCtrl
{
    protected void Awake()
    {
        base.Awake();
        originalLayer = LayerMask.NameToLayer("Monster");
    }
    public override void Init()
    {
        base.Init();
    }

    public override void ResetMaterials()
    {

        base.ResetMaterials();

        for (int i = 0; i < rendererList.Count; i++)
        {
            var _tRenderer = rendererList[i];
            if (_tRenderer != null)
            {
                // Relies on originalMaterialsList being index-aligned with rendererList.
                _tRenderer.sharedMaterials = originalMaterialsList[i];
            }
            // Assigned inside the loop, so the body's materials are restored only when
            // rendererList has at least one entry.
            if (skinnedMeshRenderer != null) {
                skinnedMeshRenderer.sharedMaterials = originalMaterials;
            }
        }
    }
    public override void SetMaterial(Material _material)
    {
        base.SetMaterial(_material);

        for (int j = 0; j < rendererList.Count; j++)
        {
            var _tRenderer = rendererList[j];
            if (_tRenderer is ParticleRenderer || _tRenderer is ParticleSystemRenderer)
            {
                continue;
            }
            
            // One copy of the override per existing slot keeps the slot count unchanged.
            var _tMaterials = new Material[_tRenderer.sharedMaterials.Length];
            for (int i = 0; i < _tMaterials.Length; i++)
            {
                _tMaterials[i] = _material;
            }
            _tRenderer.materials = _tMaterials;
     
        }
    }

    public override void SetLayer(int _layer)
    {
        base.SetLayer(_layer);

        foreach (var _tRenderer in rendererList) {
            if (_tRenderer == null)
            { 
                continue;
            }
            // Only legacy ParticleRenderer objects keep their layer; ParticleSystemRenderer
            // objects are moved like any other.
            if (!(_tRenderer is ParticleRenderer)) {
                _tRenderer.gameObject.layer = _layer;
            }
        }
    }

    public override void ResetLayer()
    {
        base.ResetLayer();
        foreach (var _tRenderer in rendererList)
        {
            if (_tRenderer == null)
            {
                continue;
            }
            if (!(_tRenderer is ParticleRenderer))
            {
                _tRenderer.gameObject.layer = originalLayer;
            }

        }
    }


}
