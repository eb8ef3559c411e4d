using UnityEngine;
public class ActorMoveFSM : MonoBehaviour
{
}
