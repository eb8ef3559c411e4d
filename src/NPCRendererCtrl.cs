/*
 * Shows, hides and relayers an NPC model. Awake keeps every child renderer for Show. It also keeps
 * the non-particle renderers, with their starting layers, for SetLayer and ResetLayer. Show acts
 * only when the base class accepts the change. It then switches every stored renderer and the
 * Animation component together.
 */
using UnityEngine;
using System.Collections.Generic;

public class NPCRendererCtrl : SmartActorRendererCtrl
{
    List<Renderer> outlineRenderers = new List<Renderer>();
    List<Renderer> renderers = new List<Renderer>();
    /// <summary>
    /// This list runs parallel to outlineRenderers. Entry i is the layer that renderer's object had
    /// in Awake, and ResetLayer puts it back by the same index.
    /// </summary>
    List<int> originalLayers = new List<int>();
    protected void Awake()
    {
        base.Awake();
        List<Renderer> temp = UnityEngineExtends.GetComponentsInChildrenFast<Renderer>(this.gameObject);
        renderers.AddRange(temp);
        for (int i = 0; i < temp.Count; i++)
        {
            Renderer renderer = temp[i];

            if (!(renderer is ParticleRenderer ||
                renderer is ParticleSystemRenderer))
            {
                outlineRenderers.Add(renderer);
                originalLayers.Add(renderer.gameObject.layer);
            }
        }
    }

    public override bool Show(bool _show, bool _force = false)
    {
        if (base.Show(_show, _force))
        {
            foreach (var render in renderers)
            {
                render.enabled = _show;
            }
            // Any Animation component is switched together with the renderers, so it is enabled or
            // disabled along with the visible model.
            if (GetComponent<Animation>() != null)
                GetComponent<Animation>().enabled = _show;

            return true;
        }

        return false;
    }

    public override void SetLayer(int _layer)
    {
        base.SetLayer(_layer);
        for (int i =0 ; i < outlineRenderers.Count; i++)
        {
            outlineRenderers[i].gameObject.layer = _layer;
        }
    }

    public override void ResetLayer()
    {
        base.ResetLayer();
        for (int i = 0; i<outlineRenderers.Count ; i ++)
        {
            // This relies on both lists being filled in step in Awake, so index i always pairs a
            // renderer with its own saved layer.
            outlineRenderers[i].gameObject.layer = originalLayers[i];
        }
    }
}
