/*
 * Gives each ParticleSystemRenderer found under this object its own material copy, switched to a
 * clipping shader variant when one exists. UICustomClipBase writes the panel clip area into that
 * copy every frame and sets its render queue.
 */
using UnityEngine;
using System.Linq;

public class UIParticleInPanel : UICustomClipBase 
{
    public ParticleSystemRenderer[] pRenderers;

    protected override void Start()
    {
        base.Start();

        pRenderers = gameObject.GetComponentsInChildrenFast<ParticleSystemRenderer>(true).ToArray();
        if (pRenderers == null)
        {
            return;
        }

        dyMaterial = new Material[pRenderers.Length];

        for (int i = 0; i < pRenderers.Length; i++)
        {
            ParticleSystemRenderer pRender = pRenderers[i];
            Material mat = pRender.material;
            Shader clipShader = Shader.Find("Hidden/" + mat.shader.name + " Clip");

            if (clipShader == null)
            {
                clipShader = Shader.Find(mat.shader.name + " Clip");
            }

            if (clipShader == null)
            {
                clipShader = mat.shader;
            }

            // Reading pRender.material already returns a per-renderer instance in Unity. This
            // further copy is the material that the base class destroys in OnDestroy.
            dyMaterial[i] = new Material(pRender.material);

            dyMaterial[i].name = "[Clip ] " + pRender.material + "_" + i;
            dyMaterial[i].hideFlags = HideFlags.DontSave | HideFlags.NotEditable;
            dyMaterial[i].CopyPropertiesFromMaterial(pRender.material);
            dyMaterial[i].shader = clipShader;


            pRender.material = dyMaterial[i];
        }
    }
}
