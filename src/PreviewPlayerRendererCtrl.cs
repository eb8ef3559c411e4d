/*
 * Builds the bone effects for a player preview in which some equipment slots show a try-on item
 * instead of the equipped one. Entries come from SetCurTryShowEquip. InitEffects uses the base
 * behaviour while there are no entries. Otherwise, for each equipped item, it uses the try-on
 * item's effects when one is stored for that slot, and afterwards updates the magic stone effect.
 */
using System.Collections.Generic;
using UnityEngine;

public class PreviewPlayerRendererCtrl : PlayerRendererCtrl
{
    protected Dictionary<EquipSlot, EquipmentInfo> tryShowEquipments = new Dictionary<EquipSlot, EquipmentInfo>();

    protected override void InitEffects()
    {
        if (fxCtrl == null)
            return;

        if (tryShowEquipments.Count == 0)
        {
            base.InitEffects();
            return;
        }

        // Only slots that appear in CurShowDictionary are visited, so a try-on item for a slot
        // with nothing equipped adds no effects.
        foreach (var equipmentInfo in actorInfo.CurShowDictionary.Values)
        {
            if (equipmentInfo != null
                && tryShowEquipments.ContainsKey(equipmentInfo.Slot))
            {
                // If null was stored for this slot, the slot gets no effects at all. The equipped
                // item's effects are skipped as well, since the key exists.
                var tryShoweq = tryShowEquipments[equipmentInfo.Slot];
                if (tryShoweq != null && tryShoweq.BoneEffectList.Count > 0)
                {
                    for (var i = 0; i < tryShoweq.BoneEffectList.Count; i++)
                    {
                        fxCtrl.SetBoneEffect(tryShoweq.BoneEffectList[i].boneName, tryShoweq.BoneEffectList[i].effectName, actorInfo.ModelScale);
                    }
                }
            }
            else if (equipmentInfo != null && equipmentInfo.BoneEffectList.Count > 0)
            {
                for (var i = 0; i < equipmentInfo.BoneEffectList.Count; i++)
                {
                    fxCtrl.SetBoneEffect(equipmentInfo.BoneEffectList[i].boneName, equipmentInfo.BoneEffectList[i].effectName, actorInfo.ModelScale);
                }
            }
        }
        
        if (actorInfo != null)
        {
            UpdateMagicStoneEffect(actorInfo.MagicId);
        }
    }

    /// <summary>
    /// This replaces any earlier entry for the slot. In this class entries are only overwritten,
    /// never removed.
    /// </summary>
    public void SetCurTryShowEquip(EquipSlot _slot, EquipmentInfo _eq)
    {
        tryShowEquipments[_slot] = _eq;
    }
}
