/*
 * Keeps per-actor rendering state: Init gathers every Renderer under the object, including
 * inactive ones, with their shared materials in a parallel list, and Awake records the starting
 * layer. The virtual methods here only store flags, quality and this GameObject's layer; Show
 * returns true only when the visibility flag changes or _force is set, so overriding methods can
 * act on that result.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色模型的渲染控制：记着模型的渲染器、原始材质和层，负责显隐、换层、换材质。
/// </summary>
public class ActorRendererCtrl : MonoBehaviour
{
    protected List<Renderer> rendererList = new List<Renderer>();
    protected List<Material[]> originalMaterialsList = new List<Material[]>();
    protected int originalLayer = 0;
    protected bool isShow = true;
    protected bool castShadow = false;
    protected SettingsMng.RendererQuality curQuality;

    protected void Awake()
    {
        originalLayer = gameObject.layer;
    }

    /// <summary>
    /// 收集模型上的渲染器和它们的原始材质
    /// </summary>
    public virtual void Init()
    {
        rendererList.Clear();
        originalMaterialsList.Clear();
        Renderer[] renderers = GetComponentsInChildren<Renderer>(true);
        for (int i = 0; i < renderers.Length; i++)
        {
            rendererList.Add(renderers[i]);
            originalMaterialsList.Add(renderers[i].sharedMaterials);
        }
    }

    /// <summary>
    /// 显隐模型，状态没变且不强制时返回false
    /// </summary>
    public virtual bool Show(bool _show, bool _force = false)
    {
        if (isShow == _show && !_force) return false;
        isShow = _show;
        return true;
    }

    public virtual void OnUpdateRenderQuality(SettingsMng.RendererQuality _quality)
    {
        curQuality = _quality;
    }

    public void CastShadow(bool _cast)
    {
        castShadow = _cast;
    }

    public void ResetOriginalLayer(int _layer)
    {
        originalLayer = _layer;
    }

    public virtual void SetLayer(int _layer)
    {
        gameObject.layer = _layer;
    }

    /// <summary>
    /// Restores the layer captured in Awake, or the one last given to ResetOriginalLayer; child
    /// objects keep their own layers.
    /// </summary>
    public virtual void ResetLayer()
    {
        gameObject.layer = originalLayer;
    }
}
