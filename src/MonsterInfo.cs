/*
 * Monster data built either from server MonsterData or, for previews, from a MonsterRef alone;
 * both store it in the base sc field through serverData. RefData looks up the config lazily by
 * Prof. Name and MaxHP fall back to config when the server gives none.
 */
using UnityEngine;

/// <summary>
/// 怪物的实体数据：服务器数据加上怪物配置
/// </summary>
public class MonsterInfo : ActorInfo
{
    protected MonsterRef refData;
    protected MonsterType monsterType = MonsterType.Normal;

    public MonsterInfo(MonsterData _data)
    {
        actorType = ObjectType.MOB;
        serverData = _data;
        ProcessServerData(serverData);
    }

    /// <summary>
    /// 只有配置的怪物（预览用）：数值取自配置
    /// </summary>
    public MonsterInfo(MonsterRef _ref)
    {
        actorType = ObjectType.MOB;
        refData = _ref;
        MonsterData data = new MonsterData();
        if (_ref != null)
        {
            // prof carries the config id, so RefData later resolves to this same ref.
            data.prof = _ref.id;
            data.camp = _ref.camp;
            data.baseValueDic[ActorBaseTag.Level] = _ref.lv;
            data.baseValueDic[ActorBaseTag.CurHP] = _ref.hpMax;
            data.propertyValueDic[ActorPropertyTag.HPLIMIT] = _ref.hpMax;
        }
        // With a null ref, the data is empty and Prof is whatever MonsterData defaults to.
        serverData = data;
    }

    protected new MonsterData serverData
    {
        get { return sc as MonsterData; }
        set { sc = value; }
    }

    public void Update(MonsterData _data)
    {
        serverData = _data;
        // The whole data set is replaced; alive state follows the new CurHP, and listeners then
        // get a CurHP update.
        UpdateAlive(CurHP > 0);
        if (OnBaseUpdate != null) OnBaseUpdate(ActorBaseTag.CurHP, CurHP, false);
    }

    public MonsterRef RefData
    {
        get
        {
            // Looked up again when Prof changes, e.g. a cached ref with id 2000 after data with
            // Prof 2001 arrives; a Prof of 0 or less keeps whatever is cached.
            if ((refData == null || refData.id != Prof) && Prof > 0) refData = ConfigMng.Instance.GetMonsterRef(Prof);
            return refData;
        }
    }

    public override string Name
    {
        get
        {
            if (serverData != null && !string.IsNullOrEmpty(serverData.serverMonsterName)) return serverData.serverMonsterName;
            return RefData == null ? string.Empty : RefData.name;
        }
    }
    /// <summary>
    /// A server HP limit of 0 or less falls back to the config's hpMax.
    /// </summary>
    public override int MaxHP { get { int hp = base.MaxHP; return (hp <= 0 && RefData != null) ? RefData.hpMax : hp; } }
    public string IconName { get { return RefData == null ? string.Empty : RefData.res; } }
    public MonsterType MonsterType { get { return monsterType; } set { monsterType = value; } }
    /// <summary>
    /// Depends only on monsterType, which both constructors leave at Normal until it is set.
    /// </summary>
    public bool IsBoss { get { return monsterType == MonsterType.Leader || monsterType == MonsterType.ServerVest; } }
}
