/*
 * Triggers the configured fly point for a main player and finishes in every case, including
 * missing config or an actor that is not a player.
 */
using UnityEngine;

public class Command_FlyPoint : ActorCommand
{ 
    public ulong type;
	public override bool Exec(Actor _actor)
	{
        FlyPointRef data = ConfigMng.Instance.GetFlyPointRef((int)type);
        if (data == null)
        {
            Debug.LogError("取不到传送点的配置信息！命令执行中断!");
            return true;
        }
		MainPlayer _owner = _actor as MainPlayer;
        if(_owner == null)
        {
            return true;
        }
        // The fly point object is looked up in the stage by the same id used for the config.
        FlyPoint flypoint = GameCenter.curGameStage.GetObject(ObjectType.FlyPoint, type) as FlyPoint;
		FlyPoint.OnMainPlayerTriggerFlyPoint(_owner, flypoint);
		return true;  
	}
}
