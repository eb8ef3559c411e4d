using UnityEngine;
public class ActorAnimFSM : MonoBehaviour
{
}
