/*
 * Scene trigger that turns the main player's touch into a fly request. The request is held back
 * until the player reaches the config's required level, and while another fly is already pending.
 */
using UnityEngine;

/// <summary>
/// 传送点：主角走到上面时请求传送到目标场景。
/// </summary>
public class FlyPoint : InteractiveObject
{
    protected FlyPointRef refData;

    public FlyPointRef RefData { get { return refData; } }

    protected void Awake()
    {
        typeID = ObjectType.FlyPoint;
    }

    /// <summary>
    /// 按配置建传送点（id 为配置 id），登记到当前阶段
    /// </summary>
    public static FlyPoint Create(FlyPointRef _ref)
    {
        // The config id is widened to ulong and used as the object id, and the config entry is
        // kept for the trigger check.
        FlyPoint point = Create<FlyPoint>((ulong)_ref.id, _ref.sceneVector);
        point.refData = _ref;
        return point;
    }

    /// <summary>
    /// 主角触发传送点：等级够就停下并请求传送
    /// </summary>
    public static void OnMainPlayerTriggerFlyPoint(MainPlayer _player, FlyPoint _point)
    {
        if (_player == null || _point == null || _point.RefData == null) return;
        // A player with no actorInfo skips the level check.
        if (_player.actorInfo != null && _player.actorInfo.Level < _point.RefData.needLv)
        {
            return;
        }
        if (GameCenter.mainPlayerMng.MainPlayerInfo.IsWaitingFly) return;
        // Movement is stopped before the fly request is sent.
        _player.StopMovingTo();
        GameCenter.mainPlayerMng.C2S_Fly(_point.RefData.id);
    }
}
