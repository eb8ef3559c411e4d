using UnityEngine;
public class ActorRendererCtrl : MonoBehaviour
{
}
