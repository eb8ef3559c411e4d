/*
 * Pooled indicator that, on each spawn, activates itself if needed, restarts its effects via
 * FXCtrl and, after duration seconds, returns itself through GameCenter.spawner.
 */
using UnityEngine;

public class Indicator : PoolObject
{
    protected float duration = 0.5f;


    public Indicator()
    {
    }

    public override void OnSpawned()
    {
        // PoolObject 是从池子中取, 自定义逻辑放在了这里
        if (!gameObject.activeSelf)
        {
            LoadUtil.SetActive(gameObject, true);
        }
        FXCtrl.RePlay(gameObject, 0);
        base.OnSpawned();
        Object.DontDestroyOnLoad(this);
        // Invoke looks the method up by name, so renaming ReturnBySelf silently stops the
        // automatic return.
        Invoke("ReturnBySelf", duration);
    }

    public override void OnDespawned()
    {
        // PoolObject 是放回池子中, 自定义逻辑放在了这里
        FXCtrl.Stop(gameObject);
        base.OnDespawned();
    }

    public void ReturnBySelf()
    {
        if (GameCenter.spawner != null)
        {
            GameCenter.spawner.DespawnIndicator(this);
        }
    }
}
