/*
 * Pooled ring effect recolored on each spawn: every material of the first MeshRenderer in its
 * hierarchy gets the given color, then its effects replay; it has no timed self-return.
 */
using UnityEngine;

public class RingEffecter : PoolObject
{
    public RingEffecter()
    {
    }

    public void OnSpawned(Color _color)
    {
        if (!gameObject.activeSelf)
        {
            LoadUtil.SetActive(gameObject, true);
        }

        MeshRenderer rend = GetComponentInChildren<MeshRenderer>();
        if (rend != null)
        {
            // Renderer.materials returns per-renderer instances, so tinting here leaves shared
            // material assets unchanged.
            Material[] materials = rend.materials;
            foreach (Material item in materials)
            {
                if (item.HasProperty("_TintColor"))
                {
                    item.SetColor("_TintColor", _color);     
                }
                else
                {
                    item.color = _color;
                }
            }
        }

        FXCtrl.RePlay(gameObject, 0);
        base.OnSpawned();
    }

    public override void OnDespawned()
    {
        FXCtrl.Stop(gameObject);
        base.OnDespawned();
    }
}
