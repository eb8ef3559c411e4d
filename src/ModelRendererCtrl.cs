/*
 * Player renderer control whose combine-success step does nothing.
 */
using UnityEngine;

public class ModelRendererCtrl : PlayerRendererCtrl
{

    protected override void CombineSuceess()
    {

    }
}
