/*
 * Holds a monster's server state, copied from a scene_monster packet. It keeps the identity, the
 * type as prof, the position, direction, camp, owner and master ids and the name. Max HP goes into
 * the property dictionary, and current HP and level into the base dictionary.
 */
using UnityEngine;

public class MonsterData : ActorData
{
    public int sceneID;
    public ulong ownerID;
    public ulong masterID;

    public string serverMonsterName;

    public MonsterData(st.net.NetBase.scene_monster _info)
    {
        serverInstanceID = _info.mid;
        prof = (int)_info.type;
        startPosX = _info.x;
        startPosY = _info.y;
        startPosZ = _info.z;
        dir = (int)_info.dir;
        camp = _info.camp;

        ownerID = _info.ownerID;
        masterID = _info.master;
        serverMonsterName = _info.name;

        propertyValueDic[ActorPropertyTag.HPLIMIT] = (int)_info.max_hp;
        baseValueDic[ActorBaseTag.CurHP] = (int)_info.hp;
        baseValueDic[ActorBaseTag.Level] = (int)_info.level;
    }

    /// <summary>
    /// Leaves every field at its default.
    /// </summary>
    public MonsterData()
    {

    }

    /// <summary>
    /// Overwrites the same fields in place, so one instance can be refreshed from later packets.
    /// </summary>
    public void Update(st.net.NetBase.scene_monster _info)
    {
        serverInstanceID = _info.mid;
        baseValueDic[ActorBaseTag.Level] = (int)_info.level;
        prof = (int)_info.type;
        startPosX = _info.x;
        startPosY = _info.y;
        startPosZ = _info.z;
        dir = (int)_info.dir;
        camp = _info.camp;

        ownerID = _info.ownerID;
        masterID = _info.master;
        serverMonsterName = _info.name;

        propertyValueDic[ActorPropertyTag.HPLIMIT] = (int)_info.max_hp;
        baseValueDic[ActorBaseTag.CurHP] = (int)_info.hp;
    }
}
