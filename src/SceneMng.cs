using System;
using st.net.NetBase;
using UnityEngine;

/// <summary>
/// 场景管理：每个阶段一个(GameStage.sceneMng)。记着场景里其他玩家、怪物、NPC、宠物的数据(按实例 id)，
/// 处理场景里物体的增加(scene_add_c002)、掉落(scene_drop_c011)和删除(scene_dec_c003)并通知界面；告诉服务器场景加载完成、拾取掉落。
/// </summary>
public class SceneMng
{
    #region 事件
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
    /// <summary> 场景内获得东西 </summary>
    public Action OnGetEvent;
    /// <summary> 试炼副本拾取/能量变化 </summary>
    public Action OnGetTrialsItemsUpdate;
    #endregion

    #region 数据
    /// <summary> 试炼副本拾取数、能量数 </summary>
    public int PickupNum = 0;
    public int PowerNum = 0;
    protected bool enterSucceed = false;
    protected FDictionary opcInfoDic = new FDictionary();
    protected FDictionary mobInfoDic = new FDictionary();
    protected FDictionary npcInfoDic = new FDictionary();
    protected FDictionary petInfoDic = new FDictionary();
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
        if (GameCenter.sceneMng != null)
        {
            GameCenter.sceneMng.UnRegist();
        }
        if (OnCleanAll != null) OnCleanAll(true);
        SceneMng mng = new SceneMng();
        mng.Regist();
        return mng;
    }

    protected void Regist()
    {
        MsgHander.Regist(cmd_scene_c.pt_scene_add_c002, S2C_AddObjects);
        MsgHander.Regist(cmd_scene_c.pt_scene_dec_c003, S2C_DecObject);
        MsgHander.Regist(cmd_scene_c.pt_scene_drop_c011, S2C_AddDrops);
    }

    public void UnRegist()
    {
        MsgHander.UnRegist(cmd_scene_c.pt_scene_add_c002, S2C_AddObjects);
        MsgHander.UnRegist(cmd_scene_c.pt_scene_dec_c003, S2C_DecObject);
        MsgHander.UnRegist(cmd_scene_c.pt_scene_drop_c011, S2C_AddDrops);
    }

    public OtherPlayerInfo GetOPCInfo(ulong _id)
    {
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

    /// <summary> 按配置放入场景 _sceneID 的 NPC(NPC 由客户端配置决定，服务器不发) </summary>
    public void InitSceneNPCInstances(int _sceneID)
    {
        npcInfoDic.Clear();
        foreach (object key in ConfigMng.Instance.GetNpcRefTable().Keys)
        {
            NPCAIRef aiRef = ConfigMng.Instance.GetNPCAIRef((int)key);
            if (aiRef != null && aiRef.scene == _sceneID)
            {
                NPCInfo info = new NPCInfo(aiRef);
                npcInfoDic[info.ServerInstanceID] = info;
            }
        }
        if (OnNPCInfoListUpdate != null) OnNPCInfoListUpdate();
    }

    #region C2S
    /// <summary> 场景加载完成告诉服务器；_firstEnter 为 true(不是断线重连回同一场景)时还请求主角的各项数据 </summary>
    public void C2S_EnterSceneSucceed(bool _firstEnter)
    {
        NetMsgMng.SendMsg(new pt_load_scene_finish_b005());
        enterSucceed = true;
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
        msg.id = (uint)_id;
        NetMsgMng.SendMsg(msg);
    }
    #endregion

    #region S2C
    protected void S2C_AddObjects(Pt _pt)
    {
        pt_scene_add_c002 msg = _pt as pt_scene_add_c002;
        if (msg == null) return;
        ulong self = GameCenter.mainPlayerMng != null && GameCenter.mainPlayerMng.MainPlayerInfo != null ? GameCenter.mainPlayerMng.MainPlayerInfo.ServerInstanceID : 0;
        foreach (scene_ply ply in msg.plys)
        {
            OtherPlayerInfo info = new OtherPlayerInfo(new OtherPlayerData(ply));
            if (info.ServerInstanceID != self) opcInfoDic[info.ServerInstanceID] = info;
        }
        foreach (scene_monster mob in msg.monsters)
        {
            MonsterInfo info = new MonsterInfo(new MonsterData(mob));
            mobInfoDic[info.ServerInstanceID] = info;
        }
        foreach (scene_entourage ent in msg.entourages)
        {
            EntourageInfo info = new EntourageInfo(ent, false);
            entourageInfoDic[info.ServerInstanceID] = info;
        }
        if (msg.plys.Count > 0 && OnOPCInfoListUpdate != null) OnOPCInfoListUpdate();
        if (msg.monsters.Count > 0 && OnMobInfoListUpdate != null) OnMobInfoListUpdate();
    }

    protected void S2C_AddDrops(Pt _pt)
    {
        pt_scene_drop_c011 msg = _pt as pt_scene_drop_c011;
        if (msg == null) return;
        foreach (drop_des drop in msg.drops)
        {
            if (OnDropItemEvent != null) OnDropItemEvent(new DropItemInfo(drop));
        }
    }

    protected void S2C_DecObject(Pt _pt)
    {
        pt_scene_dec_c003 msg = _pt as pt_scene_dec_c003;
        if (msg == null) return;
        ObjectType type = (ObjectType)msg.obj_sort;
        switch (type)
        {
            case ObjectType.Player: opcInfoDic.Remove(msg.oid); break;
            case ObjectType.MOB: mobInfoDic.Remove(msg.oid); break;
            case ObjectType.NPC: npcInfoDic.Remove(msg.oid); break;
            case ObjectType.Entourage: entourageInfoDic.Remove(msg.oid); break;
            case ObjectType.Pet: petInfoDic.Remove(msg.oid); break;
        }
        if (OnDelInterObj != null) OnDelInterObj(type, msg.oid);
    }
    #endregion
}
