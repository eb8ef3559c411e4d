/*
 * Builds and adjusts an actor's look on top of ActorRendererCtrl. Init(info, fx) runs the base
 * setup and picks the body renderer. It then hangs one object per shown equipment slot, applies
 * bone effects, calls the CombineSuceess hook and raises OnCombineSuceess. The material and shader
 * methods work only on that body renderer, and the shared materials captured at Init are kept for
 * ResetMaterials.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色模型的渲染控制：按角色信息的显示装备挂上武器等部件（合并完成后通知），
/// 挂骨骼特效，换材质/换层/投影。
/// </summary>
public class SmartActorRendererCtrl : ActorRendererCtrl
{
    protected ActorInfo actorInfo;
    protected FXCtrl fxCtrl;
    /// <summary>角色主体的蒙皮渲染器</summary>
    protected Renderer skinnedMeshRenderer;
    protected Material[] originalMaterials;
    /// <summary>挂在身上的部件（武器、翅膀……）</summary>
    protected Dictionary<EquipSlot, GameObject> weaponDictionary = new Dictionary<EquipSlot, GameObject>();
    protected bool showBoneEffects = true;
    protected int curMagicId = 0;

    /// <summary>模型合并完成</summary>
    public Action OnCombineSuceess;
    /// <summary>某个部位的部件挂好了</summary>
    public Action<EquipSlot> OnHangSuceess;

    public bool ShowBoneEffects
    {
        get { return showBoneEffects; }
        set
        {
            showBoneEffects = value;
            if (fxCtrl != null) fxCtrl.ShowBoneEffect(value);
        }
    }

    public override void Init()
    {
        base.Init();
        skinnedMeshRenderer = null;
        for (int i = 0; i < rendererList.Count; i++)
        {
            Renderer r = rendererList[i];
            // The first renderer in the list that is not a particle renderer counts as the body.
            if (r != null && !(r is ParticleRenderer || r is ParticleSystemRenderer))
            {
                skinnedMeshRenderer = r;
                break;
            }
        }
        // Captured at Init so later material swaps can be undone.
        originalMaterials = skinnedMeshRenderer == null ? new Material[0] : skinnedMeshRenderer.sharedMaterials;
    }

    /// <summary>
    /// 按角色信息生成外观：挂部件、挂特效，完成后通知
    /// </summary>
    public void Init(ActorInfo _info, FXCtrl _fxCtrl)
    {
        actorInfo = _info;
        fxCtrl = _fxCtrl;
        Init();
        if (actorInfo != null)
        {
            foreach (KeyValuePair<EquipSlot, EquipmentInfo> item in actorInfo.CurShowDictionary)
            {
                HangEquipment(item.Key, item.Value);
            }
        }
        InitEffects();
        CombineSuceess();
        // The notice comes only after parts, effects and the hook are done.
        if (OnCombineSuceess != null) OnCombineSuceess();
    }

    /// <summary>
    /// 在部位上挂一个部件的占位物体
    /// </summary>
    protected void HangEquipment(EquipSlot _slot, EquipmentInfo _eq)
    {
        if (_eq == null) return;
        GameObject old;
        // Any object already on the slot is destroyed first, so each slot holds one object.
        if (weaponDictionary.TryGetValue(_slot, out old) && old != null) Destroy(old);
        // The new empty object is named from the slot and equipment id, parented to this model and
        // given its layer.
        GameObject go = new GameObject(_slot + "_" + _eq.EID);
        go.transform.parent = transform;
        go.layer = gameObject.layer;
        weaponDictionary[_slot] = go;
        if (OnHangSuceess != null) OnHangSuceess(_slot);
    }

    protected virtual void CombineSuceess()
    {
    }

    protected virtual void InitEffects()
    {
        if (fxCtrl == null || actorInfo == null) return;
        // Old bone effects are cleared so reapplying them does not stack.
        fxCtrl.ClearBoneEffect();
        foreach (EquipmentInfo eq in actorInfo.CurShowDictionary.Values)
        {
            if (eq == null || eq.BoneEffectList == null) continue;
            for (int i = 0; i < eq.BoneEffectList.Count; i++)
            {
                // Every bone effect of every shown item is scaled by the actor's model scale.
                fxCtrl.SetBoneEffect(eq.BoneEffectList[i].boneName, eq.BoneEffectList[i].effectName, actorInfo.ModelScale);
            }
        }
        UpdateMagicStoneEffect(actorInfo.MagicId);
    }

    /// <summary>
    /// 魔法水晶特效（按水晶id）
    /// </summary>
    public void UpdateMagicStoneEffect(int _magicId)
    {
        // Only records the id here.
        curMagicId = _magicId;
    }

    public virtual void SetMaterial(Material _material)
    {
        if (skinnedMeshRenderer == null) return;
        Material[] mats = new Material[skinnedMeshRenderer.sharedMaterials.Length];
        for (int i = 0; i < mats.Length; i++) mats[i] = _material;
        // Every material slot gets the same material; assigning materials gives this renderer its
        // own instances.
        skinnedMeshRenderer.materials = mats;
    }

    public virtual void ResetMaterials()
    {
        if (skinnedMeshRenderer != null && originalMaterials != null) skinnedMeshRenderer.sharedMaterials = originalMaterials;
    }

    /// <summary>
    /// 换主体材质的着色器，null 表示保持原样
    /// </summary>
    public void SetSkinnedMeshShader(Shader _shader)
    {
        if (_shader == null || skinnedMeshRenderer == null) return;
        // Reading materials returns this renderer's own material instances, so the shader change
        // stays off shared assets; null slots are skipped.
        Material[] mats = skinnedMeshRenderer.materials;
        for (int i = 0; i < mats.Length; i++)
        {
            if (mats[i] != null) mats[i].shader = _shader;
        }
    }
}
