/*
 * Per-stage registry of what the server reports in the current scene, keyed by server instance id
 * in one FDictionary per object kind. CreateNew unregisters the previous manager and clears
 * listeners before registering the new one, so the old manager stops handling scene messages. Add
 * messages create or refresh info and place actors on GameCenter.curGameStage. Removal messages
 * drop the info and destroy the object. Move, hit, buff and attribute messages only change actors
 * or infos that already exist. NPCs come from client config through InitSceneNPCInstances, not
 * from the server.
 */
using System;
using System.Collections.Generic;
using st.net.NetBase;
using UnityEngine;

/// <summary>
/// 场景管理：每个阶段一个(GameStage.sceneMng)。记着场景里其他玩家、怪物、NPC、宠物的数据(按实例 id)，
/// 处理场景里物体的增加(scene_add_c002)、掉落(scene_drop_c011)和删除(scene_dec_c003)：在当前阶段建出/销毁对应的物体并通知界面；
/// 其他角色的移动(c001)、命中后的血量(c006)、buff(c008/c009)、玩家属性(d01d，主角的也在内)改到角色信息上；告诉服务器场景加载完成、拾取掉落。
/// </summary>
public class SceneMng
{
    #region 事件
    /// <summary>
    /// The static events stay subscribed across managers. The player and monster events fire after
    /// add messages that carry those kinds, and the NPC event fires after InitSceneNPCInstances
    /// rebuilds the NPC map.
    /// </summary>
    public static Action OnOPCInfoListUpdate;
    public static Action OnMobInfoListUpdate;
    public static Action OnNPCInfoListUpdate;
    /// <summary> 物体离开场景(类型, 实例 id) </summary>
    public static Action<ObjectType, ulong> OnDelInterObj;
    /// <summary> 清空场景物体(是否包括客户端自己的物体) </summary>
    public static Action<bool> OnCleanAll;
    /// <summary> 场景里出现掉落 </summary>
    public static Action<DropItemInfo> OnDropItemEvent;
    /// <summary> 进入场景成功与否 </summary>
    public Action<bool> SceneStateChange;
    /// <summary> 场景内获得东西：背包物品变化(d008)、主角数值变化(d01d) </summary>
    public Action OnGetEvent;
    /// <summary> 试炼副本拾取/能量变化 </summary>
    public Action OnGetTrialsItemsUpdate;
    #endregion

    #region 数据
    /// <summary> 试炼副本拾取数、能量数 </summary>
    public int PickupNum = 0;
    public int PowerNum = 0;
    /// <summary>
    /// Set only by C2S_EnterSceneSucceed, so a fresh manager reports false until the scene load is
    /// confirmed.
    /// </summary>
    protected bool enterSucceed = false;
    /// <summary>
    /// Info maps keyed by server instance id. The main player is never stored in the player map,
    /// and GetActorInfo checks it separately.
    /// </summary>
    protected FDictionary opcInfoDic = new FDictionary();
    protected FDictionary mobInfoDic = new FDictionary();
    protected FDictionary npcInfoDic = new FDictionary();
    protected FDictionary petInfoDic = new FDictionary();
    /// <summary>
    /// Filled by add messages and emptied by removal messages, but its entries are never placed on
    /// the stage here.
    /// </summary>
    protected FDictionary entourageInfoDic = new FDictionary();

    public bool EnterSucceed
    {
        get { return enterSucceed; }
    }
    public FDictionary OPCInfoDictionary
    {
        get { return opcInfoDic; }
    }
    public FDictionary NPCInfoDictionary
    {
        get { return npcInfoDic; }
    }
    public FDictionary PetInfoDictionary
    {
        get { return petInfoDic; }
    }
    #endregion

    /// <summary> 新阶段的场景管理；旧的注销消息并通知界面清空 </summary>
    public static SceneMng CreateNew()
    {
        // Unregisters first so the outgoing manager no longer handles scene messages once the new
        // one registers.
        if (GameCenter.sceneMng != null)
        {
            GameCenter.sceneMng.UnRegist();
        }
        // Passing true asks listeners to clear every object, including client-side ones, before
        // the new manager exists.
        if (OnCleanAll != null) OnCleanAll(true);
        SceneMng mng = new SceneMng();
        mng.Regist();
        return mng;
    }

    protected void Regist()
    {
        // Each registration here has a matching line in UnRegist, and the two lists must stay in
        // step or a replaced manager keeps receiving messages.
        MsgHander.Regist(cmd_scene_c.pt_scene_add_c002, S2C_AddObjects);
        MsgHander.Regist(cmd_scene_c.pt_scene_dec_c003, S2C_DecObject);
        MsgHander.Regist(cmd_scene_c.pt_scene_drop_c011, S2C_AddDrops);
        MsgHander.Regist(cmd_scene_c.pt_scene_move_c001, S2C_MoveObject);
        MsgHander.Regist(cmd_scene_c.pt_scene_skill_effect_c006, S2C_SkillEffect);
        MsgHander.Regist(cmd_scene_c.pt_scene_chg_buff_c008, S2C_ChangeBuff);
        MsgHander.Regist(cmd_scene_c.pt_scene_remove_buff_c009, S2C_RemoveBuff);
        MsgHander.Regist(cmd_action_d.pt_update_base_d01d, S2C_UpdateBase);
    }

    public void UnRegist()
    {
        MsgHander.UnRegist(cmd_scene_c.pt_scene_add_c002, S2C_AddObjects);
        MsgHander.UnRegist(cmd_scene_c.pt_scene_dec_c003, S2C_DecObject);
        MsgHander.UnRegist(cmd_scene_c.pt_scene_drop_c011, S2C_AddDrops);
        MsgHander.UnRegist(cmd_scene_c.pt_scene_move_c001, S2C_MoveObject);
        MsgHander.UnRegist(cmd_scene_c.pt_scene_skill_effect_c006, S2C_SkillEffect);
        MsgHander.UnRegist(cmd_scene_c.pt_scene_chg_buff_c008, S2C_ChangeBuff);
        MsgHander.UnRegist(cmd_scene_c.pt_scene_remove_buff_c009, S2C_RemoveBuff);
        MsgHander.UnRegist(cmd_action_d.pt_update_base_d01d, S2C_UpdateBase);
    }

    public OtherPlayerInfo GetOPCInfo(ulong _id)
    {
        // Unknown ids give null, and the as cast also gives null if the stored value is of another
        // type.
        return opcInfoDic.ContainsKey(_id) ? opcInfoDic[_id] as OtherPlayerInfo : null;
    }

    public MonsterInfo GetMobInfo(ulong _id)
    {
        return mobInfoDic.ContainsKey(_id) ? mobInfoDic[_id] as MonsterInfo : null;
    }

    public NPCInfo GetNPCInfo(ulong _id)
    {
        return npcInfoDic.ContainsKey(_id) ? npcInfoDic[_id] as NPCInfo : null;
    }

    /// <summary> 场景里的角色信息(按类型和实例 id)，主角的也在内 </summary>
    protected ActorInfo GetActorInfo(ObjectType _type, ulong _id)
    {
        // The main player is looked up first because add messages skip its id, so the player map
        // never holds it.
        MainPlayerInfo self = GameCenter.mainPlayerMng == null ? null : GameCenter.mainPlayerMng.MainPlayerInfo;
        if (_type == ObjectType.Player && self != null && self.ServerInstanceID == _id) return self;
        FDictionary dic = InfoDic(_type);
        return dic != null && dic.ContainsKey(_id) ? dic[_id] as ActorInfo : null;
    }

    /// <summary>
    /// Types without a map give null, and callers treat null as nothing to update or remove.
    /// </summary>
    protected FDictionary InfoDic(ObjectType _type)
    {
        switch (_type)
        {
            case ObjectType.Player: return opcInfoDic;
            case ObjectType.MOB: return mobInfoDic;
            case ObjectType.NPC: return npcInfoDic;
            case ObjectType.Entourage: return entourageInfoDic;
            case ObjectType.Pet: return petInfoDic;
        }
        return null;
    }

    /// <summary> 当前阶段里该信息的角色：没有就建出来，已有就换上这份信息、站到服务器位置 </summary>
    protected void PlaceActor<T>(ActorInfo _info) where T : SmartActor
    {
        // Without a stage the info stays in its map but no object is created or moved.
        if (GameCenter.curGameStage == null) return;
        SmartActor actor = GameCenter.curGameStage.GetObject(_info.ActorType, _info.ServerInstanceID) as SmartActor;
        if (actor == null)
        {
            SmartActor.CreateDummy<T>(_info);
            return;
        }
        // An existing actor takes the new info and stops any move in progress before snapping to
        // ServerPos.
        actor.actorInfo = _info;
        actor.StopMovingTo();
        actor.transform.position = _info.ServerPos;
    }

    /// <summary> 按配置放入场景 _sceneID 的 NPC，站在场景 NPC 表的位置(NPC 由客户端配置决定，服务器不发) </summary>
    public void InitSceneNPCInstances(int _sceneID)
    {
        // Clears the map first so the previous scene's NPC infos are dropped; their stage objects
        // are not destroyed here.
        npcInfoDic.Clear();
        foreach (object key in ConfigMng.Instance.GetNpcRefTable().Keys)
        {
            NPCAIRef aiRef = ConfigMng.Instance.GetNPCAIRef((int)key);
            // NPC table keys with no AI config, or whose AI config names another scene, are
            // skipped; the position comes from the same key's SceneNPCRef.
            if (aiRef != null && aiRef.scene == _sceneID)
            {
                NPCInfo info = new NPCInfo(aiRef, (ConfigMng.Instance.GetNpcRefTable()[key] as SceneNPCRef).sceneVector);
                npcInfoDic[info.ServerInstanceID] = info;
                PlaceActor<NPC>(info);
            }
        }
        if (OnNPCInfoListUpdate != null) OnNPCInfoListUpdate();
    }

    #region C2S
    /// <summary> 场景加载完成告诉服务器；_firstEnter 为 true(不是断线重连回同一场景)时还请求主角的各项数据 </summary>
    public void C2S_EnterSceneSucceed(bool _firstEnter)
    {
        // The load-finished message goes out before enterSucceed is set and before listeners are
        // told.
        NetMsgMng.SendMsg(new pt_load_scene_finish_b005());
        enterSucceed = true;
        if (GameCenter.mainPlayerMng != null) GameCenter.mainPlayerMng.IsFlying = false;
        // HasApplySubData keeps a later first entry from requesting the main player's data a
        // second time.
        if (_firstEnter && GameCenter.mainPlayerMng != null && !GameCenter.mainPlayerMng.HasApplySubData)
        {
            GameCenter.mainPlayerMng.ApplySubData();
        }
        if (SceneStateChange != null) SceneStateChange(true);
    }

    /// <summary> 拾取掉落；_pickUp 为 false 时不拾取 </summary>
    public void C2S_PickUpDropItem(ulong _id, bool _pickUp)
    {
        if (!_pickUp) return;
        pt_scene_pickup_c012 msg = new pt_scene_pickup_c012();
        // Only the low 32 bits of the instance id go into the message field.
        msg.id = (uint)_id;
        NetMsgMng.SendMsg(msg);
    }
    #endregion

    #region S2C
    protected void S2C_AddObjects(Pt _pt)
    {
        pt_scene_add_c002 msg = _pt as pt_scene_add_c002;
        if (msg == null) return;
        // self is 0 when no main player info exists yet.
        ulong self = GameCenter.mainPlayerMng != null && GameCenter.mainPlayerMng.MainPlayerInfo != null ? GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID : 0;
        // 已在场景里的再次到来时更新原信息
        foreach (scene_ply ply in msg.plys)
        {
            OtherPlayerData data = new OtherPlayerData(ply);
            // The main player's own entry is skipped, so it is never stored in the player map.
            if (data.serverInstanceID == self) continue;
            OtherPlayerInfo info = GetOPCInfo(data.serverInstanceID);
            // A known id is updated in place, so code holding that info object sees the new data;
            // for example, a player seen again is refreshed and snapped to its new position.
            if (info != null) info.Update(data);
            else opcInfoDic[data.serverInstanceID] = info = new OtherPlayerInfo(data);
            PlaceActor<OtherPlayer>(info);
        }
        foreach (scene_monster mob in msg.monsters)
        {
            MonsterData data = new MonsterData(mob);
            MonsterInfo info = GetMobInfo(data.serverInstanceID);
            if (info != null) info.Update(data);
            else mobInfoDic[data.serverInstanceID] = info = new MonsterInfo(data);
            PlaceActor<Monster>(info);
        }
        foreach (scene_entourage ent in msg.entourages)
        {
            // Entourage entries are always replaced, never updated.
            EntourageInfo info = new EntourageInfo(ent, false);
            entourageInfoDic[info.ServerInstanceID] = info;
        }
        // Each list event fires only when the message carried that kind; a monsters-only message
        // does not raise the player event.
        if (msg.plys.Count > 0 && OnOPCInfoListUpdate != null) OnOPCInfoListUpdate();
        if (msg.monsters.Count > 0 && OnMobInfoListUpdate != null) OnMobInfoListUpdate();
    }

    protected void S2C_AddDrops(Pt _pt)
    {
        pt_scene_drop_c011 msg = _pt as pt_scene_drop_c011;
        if (msg == null) return;
        foreach (drop_des drop in msg.drops)
        {
            DropItemInfo info = new DropItemInfo(drop);
            // Drops are not kept in any map. Without a stage no object is made, but listeners
            // still receive the info.
            if (GameCenter.curGameStage != null) InteractiveObject.Create<DropItem>(info.ServerInstanceID, info.ServerPos);
            if (OnDropItemEvent != null) OnDropItemEvent(info);
        }
    }

    protected void S2C_DecObject(Pt _pt)
    {
        pt_scene_dec_c003 msg = _pt as pt_scene_dec_c003;
        if (msg == null) return;
        // obj_sort picks both the info map and the stage lookup; types without a map only lose
        // their stage object.
        ObjectType type = (ObjectType)msg.obj_sort;
        FDictionary dic = InfoDic(type);
        if (dic != null) dic.Remove(msg.oid);
        InteractiveObject obj = GameCenter.curGameStage == null ? null : GameCenter.curGameStage.GetObject(type, msg.oid);
        // The main player's object is never destroyed here, even if the server sends its id.
        if (obj != null && obj != GameCenter.curMainPlayer) UnityEngine.Object.Destroy(obj.gameObject);
        // Listeners hear of the removal even when no info or object existed.
        if (OnDelInterObj != null) OnDelInterObj(type, msg.oid);
    }

    /// <summary> 其他角色沿路径走(is_path_move 为 1)，或停在所给的点上 </summary>
    protected void S2C_MoveObject(Pt _pt)
    {
        pt_scene_move_c001 msg = _pt as pt_scene_move_c001;
        // Messages with an empty point list are dropped, so path[0] below always exists.
        if (msg == null || msg.point_list.Count == 0 || GameCenter.curGameStage == null) return;
        SmartActor actor = GameCenter.curGameStage.GetObject((ObjectType)msg.obj_sort, msg.oid) as SmartActor;
        // The main player, dead actors and actors without a move state machine ignore server
        // moves.
        if (actor == null || actor == GameCenter.curMainPlayer || actor.isDead || actor.GetMoveFSM() == null) return;
        List<Vector3> path = new List<Vector3>();
        foreach (point3 point in msg.point_list) path.Add(new Vector3(point.x, point.y, point.z));
        // With is_path_move 1, three points walk the whole path. Any other value snaps the actor
        // to the first point and turns it to dir, ignoring the rest.
        if (msg.is_path_move == 1)
        {
            actor.GetMoveFSM().MoveAlong(path);
            return;
        }
        actor.StopMovingTo();
        actor.transform.position = path[0];
        actor.GetMoveFSM().FaceTo(msg.dir);
    }

    /// <summary> 技能命中后目标剩下的血量 </summary>
    protected void S2C_SkillEffect(Pt _pt)
    {
        pt_scene_skill_effect_c006 msg = _pt as pt_scene_skill_effect_c006;
        ActorInfo info = msg == null ? null : GetActorInfo((ObjectType)msg.target_sort, msg.target_id);
        // HP is set to the server's remaining value; no damage is subtracted here.
        if (info != null) info.UpdateBaseValue(ActorBaseTag.CurHP, (int)msg.target_hp);
    }

    protected void S2C_ChangeBuff(Pt _pt)
    {
        pt_scene_chg_buff_c008 msg = _pt as pt_scene_chg_buff_c008;
        ActorInfo info = msg == null ? null : GetActorInfo((ObjectType)msg.obj_sort, msg.oid);
        if (info == null) return;
        // The caster may be absent from the stage, and then BuffInfo gets a null user.
        SmartActor user = GameCenter.curGameStage == null ? null : GameCenter.curGameStage.GetObject((ObjectType)msg.user_sort, msg.user_id) as SmartActor;
        info.UpdateBuff(new BuffInfo(msg, user));
    }

    protected void S2C_RemoveBuff(Pt _pt)
    {
        pt_scene_remove_buff_c009 msg = _pt as pt_scene_remove_buff_c009;
        ActorInfo info = msg == null ? null : GetActorInfo((ObjectType)msg.obj_sort, msg.oid);
        if (info != null) info.RemoveBuff((int)msg.buff_type);
    }

    /// <summary> 玩家(主角或场景里的其他玩家)的属性变化 </summary>
    protected void S2C_UpdateBase(Pt _pt)
    {
        pt_update_base_d01d msg = _pt as pt_update_base_d01d;
        // GetActorInfo matches the main player first and otherwise looks in the other-player map;
        // non-player infos fail the cast and are ignored.
        PlayerBaseInfo info = msg == null ? null : GetActorInfo(ObjectType.Player, msg.uid) as PlayerBaseInfo;
        if (info == null) return;
        foreach (property value in msg.property_list) info.ChangeValue(value);
        // Only the main player's changes raise OnGetEvent.
        if (info is MainPlayerInfo && OnGetEvent != null) OnGetEvent();
    }
    #endregion
}
