using UnityEngine;

/// <summary>
/// 场景里的怪物：位置、移动、死亡由服务器同步。
/// </summary>
public class Monster : SmartActor
{
    public new MonsterInfo actorInfo
    {
        get { return base.actorInfo as MonsterInfo; }
        set { base.actorInfo = value; }
    }

    public bool IsBoss { get { return actorInfo != null && actorInfo.IsBoss; } }

    public static Monster CreateDummy(MonsterInfo _info)
    {
        GameObject obj = new GameObject("Dummy Mob[" + _info.ServerInstanceID + "]");
        obj.tag = "Monster";
        Monster mob = obj.AddComponent<Monster>();
        mob.actorInfo = _info;
        mob.id = _info.ServerInstanceID;
        mob.isDummy_ = true;
        mob.moveFSM = obj.AddComponent<ActorMoveFSM>();
        mob.CurRealSpeed = _info.StaticSpeed;
        mob.RegistMoveEvent(true);
        obj.transform.position = _info.ServerPos;
        obj.transform.localEulerAngles = new Vector3(0f, _info.Dir, 0f);
        if (!_info.IsAlive) mob.isDead = true;
        if (GameCenter.curGameStage != null) GameCenter.curGameStage.AddObject(mob);
        return mob;
    }

    protected new void Awake()
    {
        base.Awake();
        typeID = ObjectType.MOB;
    }

    protected override void Init()
    {
        base.Init();
        if (rendererCtrl != null) rendererCtrl.Init(actorInfo, fxCtrl);
        if (actorInfo != null && !actorInfo.IsAlive) Dead(false, false);
        InitAnimation();
        inited_ = true;
    }
}
