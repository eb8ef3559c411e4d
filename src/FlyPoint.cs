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
    /// 主角触发传送点：等级够就停下并请求传送
    /// </summary>
    public static void OnMainPlayerTriggerFlyPoint(MainPlayer _player, FlyPoint _point)
    {
        if (_player == null || _point == null || _point.RefData == null) return;
        if (_player.actorInfo != null && _player.actorInfo.Level < _point.RefData.needLv)
        {
            return;
        }
        if (GameCenter.mainPlayerMng.MainPlayerInfo.IsWaitingFly) return;
        _player.StopMovingTo();
        GameCenter.mainPlayerMng.C2S_Fly(_point.RefData.id);
    }
}
