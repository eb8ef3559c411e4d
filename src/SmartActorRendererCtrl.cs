using UnityEngine;
public class SmartActorRendererCtrl : ActorRendererCtrl
{
}
