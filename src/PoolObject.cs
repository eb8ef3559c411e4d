/*
 * Marks a pooled object as in use or free. Despawning also cancels its pending Invoke calls, so
 * none fire after recycling.
 */
using UnityEngine;

/// <summary>
/// 可以放回对象池反复使用的物体（物品格子、特效、小地图点……），由 Spawner 取出和回收。
/// </summary>
public class PoolObject : MonoBehaviour
{
    /// <summary>当前是否已被取出使用</summary>
    protected bool beSpawnedNow = false;

    public bool BeSpawnedNow { get { return beSpawnedNow; } }

    public virtual void OnSpawned()
    {
        beSpawnedNow = true;
    }

    public virtual void OnDespawned()
    {
        beSpawnedNow = false;
        CancelInvoke();
    }
}
