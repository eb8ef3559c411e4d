/*
 * Prepares a mount model's renderers and shows or hides it. Awake sorts the child renderers into
 * meshes and particles, saves the mesh renderers' original layer and shared materials, and reloads
 * each shader by name. Init stores the mount data and applies the current render quality. Show
 * toggles every child renderer and the bone effects, but only when the base class accepts the
 * change.
 */
using UnityEngine;
using System.Collections.Generic;

public class MountRendererCtrl : ActorRendererCtrl
{
    protected FXCtrl fxCtrl;
    protected MountInfo actorInfo;

    /// <summary>
    /// Stores the mount data, then applies the quality level currently chosen in system settings.
    /// </summary>
    public void Init(MountInfo _actorInfo)
    {
        actorInfo = _actorInfo;
        OnUpdateRenderQuality(GameCenter.systemSettingMng.CurRendererQuality);
    }

    protected void Awake()
    {
        List<Renderer> rendererCombined = UnityEngineExtends.GetComponentsInChildrenFast<Renderer>(this.gameObject);
        List<Renderer> particleList = new List<Renderer>();

        for (int i = 0; i < rendererCombined.Count; i++)
        {
            var renderer = rendererCombined[i];
            if (!(renderer is ParticleRenderer || renderer is ParticleSystemRenderer))
                rendererList.Add(renderer);
            else
                particleList.Add(renderer);
        }

        // originalLayer ends up holding the layer of the last non-null renderer. The shared
        // materials are saved in this loop, before the next loop reads Renderer.material, which
        // gives each renderer its own material instance.
        for (int i = 0; i < rendererList.Count; i++)
        {
            if (rendererList[i] == null)
                continue;

            if (!(rendererList[i] is ParticleRenderer))
            {
                originalLayer = rendererList[i].gameObject.layer;
            }
            originalMaterialsList.Add(rendererList[i].sharedMaterials);
        }
        for (int i = 0; i < rendererList.Count; i++)
        {
            var combinedRenderer = rendererList[i];
            combinedRenderer.material.shader = Shader.Find(combinedRenderer.material.shader.name);     //reset shader to same shader. for int pipeline
            // The white tint goes on the per-renderer instance, so the shared materials saved
            // above keep their own colours.
            combinedRenderer.material.color = Color.white;
        }

        for (int i = 0; i < particleList.Count; i++)
        {
            var particleRenderer = particleList[i];
            particleRenderer.material.shader = Shader.Find(particleRenderer.material.shader.name);     //reset shader to same shader. for int pipeline
        }
    }

    public override bool Show(bool _show, bool _force = false)
    {
        if (base.Show(_show, _force))
        {
            // The renderers are fetched again rather than taken from the lists built in Awake, so
            // particle renderers are switched too.
            Renderer[] renderers = this.gameObject.GetComponentsInChildren<Renderer>();

            for (int i = 0; i < renderers.Length; i++)
            {
                renderers[i].enabled = _show;
            }

            if (fxCtrl != null)
                fxCtrl.ShowBoneEffect(_show);

            return true;
        }

        return false;
    }
}
