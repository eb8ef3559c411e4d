/*
 * Once the player model has been combined, reapplies the render quality currently chosen in system
 * settings.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class PlayerRendererCtrl : SmartActorRendererCtrl
{
    protected override void CombineSuceess()
    {
        OnUpdateRenderQuality(GameCenter.systemSettingMng.CurRendererQuality);
    }
}
