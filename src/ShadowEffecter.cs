/*
 * Pool object type that adds nothing beyond PoolObject's own behavior.
 */
using UnityEngine;

public class ShadowEffecter : PoolObject
{
    public ShadowEffecter()
    {
    }
}
