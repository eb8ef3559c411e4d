using UnityEngine;
public class InteractiveObject : MonoBehaviour
{
}
