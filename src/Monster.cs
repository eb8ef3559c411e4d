/*
 * Monster actor that narrows actorInfo to MonsterInfo and marks itself as MOB; Init sets up
 * rendering and, when the data says the monster is not alive, plays death before the animation is
 * set up.
 */
using UnityEngine;

/// <summary>
/// 场景里的怪物：位置、移动、死亡由服务器同步。
/// </summary>
public class Monster : SmartActor
{
    public new MonsterInfo actorInfo
    {
        // Null when the stored info is not a MonsterInfo.
        get { return base.actorInfo as MonsterInfo; }
        set { base.actorInfo = value; }
    }

    public bool IsBoss { get { return actorInfo != null && actorInfo.IsBoss; } }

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
        // Set last, after rendering, the death state and animation are ready.
        inited_ = true;
    }
}
