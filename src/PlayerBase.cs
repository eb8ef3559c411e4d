/*
 * Base scene actor for players, which views actorInfo as PlayerBaseInfo. Init adds the name label,
 * sets up renderers, puts a dead player into the dead state and prepares animation before marking
 * itself initialized.
 */
using UnityEngine;

/// <summary>
/// 玩家角色（主角与其他玩家）共有的部分：玩家信息、职业、等级。
/// </summary>
public class PlayerBase : SmartActor
{
    public new PlayerBaseInfo actorInfo
    {
        get { return base.actorInfo as PlayerBaseInfo; }
        set { base.actorInfo = value; }
    }

    /// <summary>
    /// Both getters give zero until an info object is set.
    /// </summary>
    public int Prof { get { return actorInfo == null ? 0 : actorInfo.Prof; } }
    public int Level { get { return actorInfo == null ? 0 : actorInfo.Level; } }

    protected new void Awake()
    {
        base.Awake();
        typeID = ObjectType.Player;
    }

    protected override void Init()
    {
        base.Init();
        if (headTextCtrl == null) headTextCtrl = gameObject.AddComponent<HeadTextCtrl>();
        if (actorInfo != null) headTextCtrl.SetName(actorInfo.Name);
        if (rendererCtrl != null) rendererCtrl.Init(actorInfo, fxCtrl);
        if (actorInfo != null && !actorInfo.IsAlive) Dead(false, false);
        InitAnimation();
        inited_ = true;
    }
}
