/// <summary>
/// Action repeat modes 0–4, plus request codes: the 9601 run ends at RIFINE_UP_WEAPONS = 9606,
/// separate from 1340.
/// </summary>
public enum ActionType
{
    NONE,
    ONCE,
    RANDOM,
    LOOP,
    RANDOMINTERVAL,
    // 神兵（天使之剑）请求码：调用方没给编号，自 9601 起一段，依次顺延
    REFLUSH_MAGIC_WEAPONS = 9601,
    UP_MAGIC_WEAPONS,
    GET_MAGIC_STONE,
    EOUIP_MAGIC_STONE,
    UP_MAGIC_STONE,
    RIFINE_UP_WEAPONS,
    fogingArtifact_1340 = 1340,//神器锻造
}
