using UnityEngine;

/// <summary>
/// 场景里的其他玩家：位置由服务器同步，按服务器路径移动。
/// </summary>
public class OtherPlayer : PlayerBase
{
    public new OtherPlayerInfo actorInfo
    {
        get { return base.actorInfo as OtherPlayerInfo; }
        set { base.actorInfo = value; }
    }

    /// <summary>
    /// 在场景里建一个其他玩家的占位物体（模型由外部加载后 Init）
    /// </summary>
    public static OtherPlayer CreateDummy(OtherPlayerInfo _info)
    {
        GameObject obj = new GameObject("Dummy OPC[" + _info.ServerInstanceID + "]");
        obj.tag = "Player";
        OtherPlayer opc = obj.AddComponent<OtherPlayer>();
        opc.actorInfo = _info;
        opc.id = _info.ServerInstanceID;
        opc.isDummy_ = true;
        opc.moveFSM = obj.AddComponent<ActorMoveFSM>();
        opc.CurRealSpeed = _info.StaticSpeed;
        opc.RegistMoveEvent(true);
        obj.transform.position = _info.ServerPos;
        obj.transform.localEulerAngles = new Vector3(0f, _info.Dir, 0f);
        if (GameCenter.curGameStage != null) GameCenter.curGameStage.AddObject(opc);
        return opc;
    }

    protected void Update()
    {
        stateMachine.Update();
    }
}
