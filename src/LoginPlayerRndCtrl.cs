/*
 * Login-screen renderer control that sets its original layer to "NGUI3D" and moves legacy
 * ParticleRenderer children onto that layer at Awake.
 */
using UnityEngine;

public class LoginPlayerRndCtrl : ActorRendererCtrl
{
    protected void Awake()
    {
        base.Awake();
        originalLayer = LayerMask.NameToLayer("NGUI3D");

        var temp = gameObject.GetComponentsInChildrenFast<Renderer>();
        for (int i = 0; i < temp.Count; i++) {
            if (temp[i] is ParticleRenderer) {
                temp[i].gameObject.layer = originalLayer;
            }
        }
    }
    public override void Init()
    {
        base.Init();
    }

     public void ActivateCollider(bool _activate) {
     }
}
