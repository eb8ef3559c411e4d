/*
 * Builds an NPC's actor data from a scene placement row and a position, then serves display and
 * function data from the NPC type config. The placement id becomes the server instance ID, and
 * npcId is stored as prof, which Type reads back to find the type row. The type row is looked up
 * when first needed and cached.
 */
using UnityEngine;

/// <summary>
/// 场景NPC的实体数据：来自场景NPC配置(NPCAIRef)与NPC类型配置(NPCTypeRef)
/// </summary>
public class NPCInfo : ActorInfo
{
    protected NPCAIRef aiRef;
    protected NPCTypeRef typeRef;

    public NPCInfo(NPCAIRef _ref, Vector3 _pos)
    {
        actorType = ObjectType.NPC;
        aiRef = _ref;
        // Without a placement row the data keeps its defaults, so Type is 0 and only the position
        // is set.
        NpcData data = new NpcData();
        if (_ref != null)
        {
            data.serverInstanceID = (ulong)_ref.id;
            data.prof = _ref.npcId;
            data.camp = _ref.camp;
        }
        data.startPosX = _pos.x;
        data.startPosY = _pos.y;
        data.startPosZ = _pos.z;
        serverData = data;
    }

    public NPCTypeRef TypeRef
    {
        get
        {
            // Looks the row up again when the cached id differs from Type, such as cached 5 but
            // Type 7; if no row is found, every getter falls back to empty text or 0.
            if (typeRef == null || typeRef.id != Type) typeRef = ConfigMng.Instance.GetNPCTypeRef(Type);
            return typeRef;
        }
    }

    /// <summary>NPC类型ID</summary>
    public int Type { get { return Prof; } }
    public override string Name { get { return TypeRef == null ? string.Empty : TypeRef.name; } }
    public string IconName { get { return TypeRef == null ? string.Empty : TypeRef.res; } }
    public int Function { get { return TypeRef == null ? 0 : TypeRef.function1; } }
    public int FunctionNext { get { return TypeRef == null ? 0 : TypeRef.function2; } }
    /// <summary>对白、头顶提示图标、功能名称与开放等级（NPC类型配置）</summary>
    public string Talk { get { return TypeRef == null ? string.Empty : TypeRef.talk; } }
    public string Tip { get { return TypeRef == null ? string.Empty : TypeRef.tip; } }
    public string FunctionOneName { get { return TypeRef == null ? string.Empty : TypeRef.function1Name; } }
    public int FunctionOneLevel { get { return TypeRef == null ? 0 : TypeRef.function1Level; } }
    public int FunctionTwoLevel { get { return TypeRef == null ? 0 : TypeRef.function2Level; } }
}
