using UnityEngine;
public class PoolObject : MonoBehaviour
{
}
