/*
 * Tracks one flag that is true from the moment a phase-scene entry starts until the next
 * scene-state change. Entry starts either from a client request (C2S_ApplyTransLimbo) or from a
 * server load-scene message (C2C_TransToLimbo). Both set the lock and attach OnSceneStateChange to
 * sceneMng, and that handler detaches itself and clears the lock whether loading succeeded or
 * failed. CreateNew reuses the GameCenter instance, detaching the handler and resetting the lock.
 */
using System;
using st.net.NetBase;

/// <summary>
/// 位面(分线场景)：任务触发时申请进入，服务器让主角进入位面场景；从申请到进入场景之间锁住移动
/// </summary>
public class LimboMng
{
    protected bool isLockTrans = false;

    public static LimboMng CreateNew()
    {
        if (GameCenter.limboMng == null)
        {
            LimboMng limboMng = new LimboMng();
            limboMng.Init();
            return limboMng;
        }
        else
        {
            GameCenter.limboMng.UnRegist();
            GameCenter.limboMng.Init();
            return GameCenter.limboMng;
        }
    }

    protected void Init()
    {
        isLockTrans = false;
    }

    protected void UnRegist()
    {
        // Detaches the handler here so that a reused instance never gets a late callback from an
        // earlier request.
        if (GameCenter.sceneMng != null) GameCenter.sceneMng.SceneStateChange -= OnSceneStateChange;
        isLockTrans = false;
    }

    /// <summary>
    /// 申请进入位面后、进入场景前为真，此时不发移动消息
    /// </summary>
    public bool IsLockTrans
    {
        get { return isLockTrans; }
    }

    /// <summary>
    /// 申请进入位面(分线表的 id)；已在申请中或表里没有则不发
    /// </summary>
    public void C2S_ApplyTransLimbo(int _parallelID)
    {
        // While the lock is held, a second request is dropped, so only one entry is in flight at a
        // time.
        if (isLockTrans) return;
        if (ConfigMng.Instance.GetLimboRef(_parallelID) == null) return;
        isLockTrans = true;
        // Cached move messages are cleared before the request, so no queued movement is sent while
        // entry is pending.
        GameCenter.mainPlayerMng.C2C_CleanMoveMsgCatch();
        if (GameCenter.sceneMng != null)
        {
            // Removing before adding keeps exactly one subscription even if this runs twice.
            GameCenter.sceneMng.SceneStateChange -= OnSceneStateChange;
            GameCenter.sceneMng.SceneStateChange += OnSceneStateChange;
        }
        NetMsgMng.SendMsg(new pt_action_int_d003() { action = 4201, data = (ulong)_parallelID });
    }

    /// <summary>
    /// 进入场景的消息标明是位面：进入位面场景(与副本同样的流程)
    /// </summary>
    public void C2C_TransToLimbo(pt_req_load_scene_b104 _data)
    {
        // The lock is set even without a prior request, because the server can move the player
        // into a phase scene on its own.
        isLockTrans = true;
        if (GameCenter.sceneMng != null)
        {
            GameCenter.sceneMng.SceneStateChange -= OnSceneStateChange;
            GameCenter.sceneMng.SceneStateChange += OnSceneStateChange;
        }
        GameCenter.instance.GoInitDungeon();
    }

    /// <summary>
    /// 场景进入(成功或失败)后解锁
    /// </summary>
    protected void OnSceneStateChange(bool _succeed)
    {
        // A one-shot handler, so later scene changes do not touch the lock.
        GameCenter.sceneMng.SceneStateChange -= OnSceneStateChange;
        isLockTrans = false;
    }
}
