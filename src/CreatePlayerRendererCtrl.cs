/*
 * Fades a character body and its hung weapons in and out by writing the alpha of the "_TintColor"
 * shader color on their materials. When the base class reports a finished combine, InitColor hides
 * everything and starts a coroutine that raises alpha to 1. When a weapon is hung, its renderer is
 * recorded in weaponRdList and alpha is reset to 0. DisApear rebuilds that list from
 * weaponDictionary and runs a coroutine that lowers alpha to 0, with weapons lagging the body.
 * SetMohpyValue separately pushes one float property to every child renderer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class CreatePlayerRendererCtrl : PlayerRendererCtrl
{
    /// <summary>
    /// Time.time when the current fade began; both coroutines measure elapsed time against it, so
    /// it is set just before each StartCoroutine.
    /// </summary>
    protected float colorStartTime;
    /// <summary>
    /// Weapon renderers keyed by slot; every alpha write walks these alongside the skinned body.
    /// </summary>
    private Dictionary<EquipSlot, Renderer> weaponRdList = new Dictionary<EquipSlot, Renderer>();

    /// <summary>
    /// Length in seconds of the fade-in loop; colorLerpBackTime below is the fade-out length.
    /// </summary>
    protected float colorLerpTime = 1.0f;
    protected float colorLerpBackTime = 0.5f;
	/// <summary>
	/// Child renderers cached by SetMohpyValue on its first call.
	/// </summary>
	protected List<Renderer> createRendererList =new List<Renderer>();
    protected void Awake()
    {
        base.Awake();
        // A finished combine starts the fade-in, and each hung weapon is recorded and hidden.
        OnCombineSuceess = InitColor;
        OnHangSuceess = OnHangSucess;
    }

    public override void OnUpdateRenderQuality(SettingsMng.RendererQuality _quality)
    {
    }

    private void InitColor()
    {
        SetAlpha(0);
        colorStartTime = Time.time;
        StartCoroutine(StartLerpColor());
    }

    private void OnHangSucess(EquipSlot _slot)
    {
        if (!weaponDictionary.ContainsKey(_slot))
            return;
        // Halts any running fade, so a weapon hung mid-fade leaves the whole model at alpha 0
        // until another fade starts.
        StopAllCoroutines();
        var g = weaponDictionary[_slot] as GameObject;
        if (g != null)
        {

            var renderer = g.GetComponent<Renderer>();
            if (renderer == null)
            {
                // Falls back to a renderer in the weapon's children when the object itself has
                // none.
                renderer = g.GetComponentInChildrenFast<Renderer>();

            }

            if (renderer != null)
            {
                weaponRdList[_slot] = renderer;
            }

        }
        SetAlpha(0);
    }

    private IEnumerator StartLerpColor()
    {
        while (Time.time - colorStartTime <= colorLerpTime)
        {
            // Alpha climbs twice as fast as the loop runs: with colorLerpTime 1, alpha is 0.5 at
            // 0.25s and stays capped at 1 from 0.5s until the loop ends at 1s.
            float armorRate = Mathf.Min(1, (Time.time - colorStartTime) * 2 / colorLerpTime);
            if (skinnedMeshRenderer != null)
            {
                for (int i = 0; i < skinnedMeshRenderer.materials.Length; i++)
                {
                    Material mt = skinnedMeshRenderer.materials[i];
                    mt.SetColor("_TintColor", new Color(1, 1, 1, armorRate));
                }
            }

            var dic = weaponRdList.GetEnumerator();
            while (dic.MoveNext())
            {
                Material mt = dic.Current.Value.material;
                if (mt != null)
                {
                    mt.SetColor("_TintColor", new Color(1, 1, 1, armorRate));
                }
            }
            yield return SettingsMng.waitForFixedUpdate;
        }
        // Settles on full opacity whatever the last frame's step was.
        SetAlpha(1);
    }

    public void DisApear()
    {
        // Rebuilt from the current weaponDictionary, looking only at the renderer on each weapon
        // object itself, not its children.
        weaponRdList.Clear();
        foreach (EquipSlot key in weaponDictionary.Keys)
        {
            var g = weaponDictionary[key] as GameObject;
            if (g != null)
            {
                var renderer = g.GetComponent<Renderer>();
                if (renderer != null)
                {
                    weaponRdList.Add(key, renderer);
                }
            }
        }

        // Starts from fully visible so the fade-out begins at alpha 1.
        SetAlpha(1);
        colorStartTime = Time.time;
        StartCoroutine(StartLerpBackColor());
    }

    private IEnumerator StartLerpBackColor()
    {
        while (Time.time - colorStartTime <= colorLerpBackTime)
        {
            float armorRate = 1.0f - Mathf.Min(1, (Time.time - colorStartTime) * 2 / colorLerpBackTime);
            // Weapons lag the body: with colorLerpBackTime 0.5 the body reaches 0 at 0.25s, while
            // weapons start fading at 0.15s and reach 0 at 0.4s.
            float weaponRata= 1.0f - Mathf.Min(1, Mathf.Max(0.0f,(Time.time - colorStartTime) * 2 -0.3f )/ colorLerpBackTime);
            if (skinnedMeshRenderer != null) {

                for (int i = 0; i < skinnedMeshRenderer.materials.Length; i++)
                {
                    Material mt = skinnedMeshRenderer.materials[i];
                    mt.SetColor("_TintColor", new Color(1, 1, 1, armorRate));
                }
            }

            var dic = weaponRdList.GetEnumerator();
            while (dic.MoveNext())
            {
                Material mt = dic.Current.Value.material;
                if (mt != null)
                {
                    mt.SetColor("_TintColor", new Color(1, 1, 1, weaponRata));
                }
            }
            dic.Dispose();
            
            yield return SettingsMng.waitForFixedUpdate;
        }
        
        // Settles on fully hidden after the loop.
        SetAlpha(0);
    }


    /// <summary>
    /// Sets one tint alpha on every body material and every recorded weapon material; used to snap
    /// to the start or end of a fade.
    /// </summary>
    public void SetAlpha(float _alpha)
    {

        if (skinnedMeshRenderer != null)
        {
            for (int i = 0; i < skinnedMeshRenderer.materials.Length; i++)
            {
                Material mt = skinnedMeshRenderer.materials[i];
                mt.SetColor("_TintColor", new Color(1, 1, 1, _alpha));
            }
        }

        var dic = weaponRdList.GetEnumerator();
        while (dic.MoveNext())
        {
            Material mt = dic.Current.Value.material;
            if (mt != null)
            {
                mt.SetColor("_TintColor", new Color(1, 1, 1, _alpha));
            }
        }
        dic.Dispose();
    } 
   public void SetMohpyValue(string _propertyName,float _rate) {
        // Scans children only while the cache is empty, so renderers added after a successful
        // first scan are not included.
        if  (createRendererList.Count == 0)
        {
            createRendererList = gameObject.GetComponentsInChildrenFast<Renderer>();
        }
      for (int i = 0; i < createRendererList.Count; i++) {
            var tempRenderer = createRendererList[i];
            if  (tempRenderer != null ) {

                tempRenderer.material.SetFloat(_propertyName, _rate);
            }
        }
    }
}
