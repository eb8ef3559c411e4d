/*
 * Pooled effect that, on spawn, replays its effects plainly or at matching speed and may despawn
 * itself after a delay; isInPool is false only between spawn and despawn.
 */
using UnityEngine;

public class PoolEffecter : PoolObject
{
    protected float speed = 1f;
    public string effectName = string.Empty;

    public bool isInPool = true;

    public PoolEffecter()
    {
    }

    public void OnSpawned(float _duration, bool _matchingSpeed)
    {
        isInPool = false;
        // PoolObject 是从池子中取, 自定义逻辑放在了这里
        if (!gameObject.activeSelf)
        {
            LoadUtil.SetActive(gameObject, true);
        }
        if (_matchingSpeed)
        {
            FXCtrl.RePlayMatchingSpeed(gameObject, _duration, 0);
        }
        else
        {
            FXCtrl.RePlay(gameObject, 0);
        }

        base.OnSpawned();
        // A duration of zero or less schedules no return, so the caller must despawn the effect
        // itself.
        if (_duration > 0)
        {
            Invoke("ReturnBySelf", _duration);
        }
    }

    public override void OnDespawned()
    {
        isInPool = true;
        // PoolObject 是放回池子中, 自定义逻辑放在了这里
        FXCtrl.Stop(gameObject);
        base.OnDespawned();
    }

    public void SetSpeed(float _speed)
    {
        speed = _speed;
    }

    public void ReturnBySelf()
    {
        // Despawns only while beSpawnedNow is set and a spawner exists; otherwise the call does
        // nothing.
        if (beSpawnedNow && GameCenter.spawner != null)
        {
            GameCenter.spawner.DespawnEffecter(this);
        }
    }
}
