/*
 * Replaces the material of each MeshRenderer found under this object with a private copy that uses
 * a clipping shader variant. UICustomClipBase can then write the panel clip area and render queue
 * into that copy.
 */
using System.Linq;
using UnityEngine;

public class UIMeshInPanel : UICustomClipBase 
{
    public MeshRenderer[] pRenderers;

    protected override void Start()
    {
        base.Start();

        pRenderers = gameObject.GetComponentsInChildrenFast<MeshRenderer>(true).ToArray();
        if (pRenderers == null)
        {
            return;
        }

        dyMaterial = new Material[pRenderers.Length];

        for (int i = 0; i < pRenderers.Length; i++)
        {
            MeshRenderer pRender = pRenderers[i];
            Material mat = pRender.material;
            // For a shader named Unlit/Texture, the lookups try Hidden/Unlit/Texture Clip, then
            // Unlit/Texture Clip. If neither exists, the copy keeps the original shader.
            Shader clipShader = Shader.Find("Hidden/" + mat.shader.name + " Clip");

            if (clipShader == null)
            {
                clipShader = Shader.Find(mat.shader.name + " Clip");
            }

            if (clipShader == null)
            {
                clipShader = mat.shader;
            }

            dyMaterial[i] = new Material(pRender.material);

            dyMaterial[i].name = "[Clip ] " + pRender.material + "_" + i;
            dyMaterial[i].hideFlags = HideFlags.DontSave | HideFlags.NotEditable;
            dyMaterial[i].CopyPropertiesFromMaterial(pRender.material);
            dyMaterial[i].shader = clipShader;


            pRender.material = dyMaterial[i];
        }
    }
}
