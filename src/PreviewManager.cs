/*
 * Tracks one viewed player and one preview model at a time. C2S_AskOPCPreview stores the player id
 * that every later Ask sends in a pt_action_int_d003. The S2C handlers registered in Init store
 * each reply and raise the matching event. Preview clears the old model, then loads a new one and
 * parents it under PreviewRoot. CreateNew reuses GameCenter.previewManager when one exists,
 * unregistering and clearing it before registering again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using st.net.NetBase;

/// <summary>
/// 预览管理:查看其他玩家(OPC)的信息,以及在界面贴图上预览玩家、坐骑、怪物、随从、装备的模型
/// </summary>
public class PreviewManager
{
    #region 请求码(pt_action_int_d003.action,data 为被查看玩家ID)
    public const int ASK_OPC_PREVIEW = 9701;    //装备与基础信息 -> d123
    public const int ASK_INFORMATION = 9702;    //详细信息 -> d123
    public const int ASK_ENTOURAGE = 9703;      //随从 -> d125
    public const int ASK_SKILL = 9704;          //技能 -> d401
    public const int ASK_RELIC = 9705;          //遗物 -> d126
    public const int ASK_PET = 9706;            //宠物 -> d177
    public const int ASK_MOUNT = 9707;          //坐骑 -> d176
    public const int ASK_SBWJ = 9708;           //神兵武具 -> d506
    #endregion

    #region 事件
    /// <summary> 收到被查看玩家的装备与基础信息 </summary>
    public Action OnGotCurAskPlayerInfo;
    /// <summary> 收到被查看玩家的分页信息(随从、技能、遗物、宠物、坐骑) </summary>
    public Action OnGotCurAskOpcInfo;
    /// <summary> 收到被查看玩家的神兵武具信息 </summary>
    public Action OnGotCurAskSBWJInfo;
    /// <summary> 预览模型加载完成(只保留一个接收者) </summary>
    public Action OnLoadModelFinished;
    #endregion

    #region 被查看玩家的数据
    /// <summary>
    /// Sent as data with every Ask. It is 0 until C2S_AskOPCPreview runs or a d123 reply arrives,
    /// and UnRegist resets it.
    /// </summary>
    protected ulong curAskPlayerID = 0;
    public PlayerBaseInfo CurAskPlayerInfo;
    public Dictionary<EquipSlot, EquipmentInfo> curAskEquipDictionary = new Dictionary<EquipSlot, EquipmentInfo>();
    public List<entourage_info_list> EntourageList = new List<entourage_info_list>();
    public List<other_usr_skill> SkillList = new List<other_usr_skill>();
    public lost_item_info otherPlayerEquipRelic;
    public PetInfo CurOpcPetInfo;
    public MountInfo CurOpcMountInfo;
    public int CurOpcAskMagicWeaponLevel;
    public int CurOpcAskDimensityId;
    public int CurOpcAskDimensityLevel;
    #endregion

    #region 预览模型
    protected GameObject previewRoot;
    protected GameObject curModel;
    /// <summary>
    /// Handle of the load in flight, kept so ClearModel can cancel it. It is null when nothing is
    /// loading.
    /// </summary>
    protected AssetMng.DownloadID curDownload;
    /// <summary> 显示当前预览的界面贴图 </summary>
    protected UITexture curTexture;
    #endregion

    public static PreviewManager CreateNew()
    {
        if (GameCenter.previewManager == null)
        {
            // CreateNew only returns the new instance and does not store it in
            // GameCenter.previewManager.
            PreviewManager mng = new PreviewManager();
            mng.Init();
            return mng;
        }
        // Running UnRegist then Init leaves one registration per message and wipes the previous
        // player's data and model.
        GameCenter.previewManager.UnRegist();
        GameCenter.previewManager.Init();
        return GameCenter.previewManager;
    }

    protected void Init()
    {
        // Each message number matches the d-suffix of the reply class cast in its handler and the
        // target listed beside the ASK constants.
        MsgHander.Regist(0xD123, S2C_GotOpcPreview);
        MsgHander.Regist(0xD125, S2C_GotEntourage);
        MsgHander.Regist(0xD126, S2C_GotRelic);
        MsgHander.Regist(0xD176, S2C_GotMount);
        MsgHander.Regist(0xD177, S2C_GotPet);
        MsgHander.Regist(0xD401, S2C_GotSkill);
        MsgHander.Regist(0xD506, S2C_GotSBWJ);
    }

    protected void UnRegist()
    {
        MsgHander.UnRegist(0xD123, S2C_GotOpcPreview);
        MsgHander.UnRegist(0xD125, S2C_GotEntourage);
        MsgHander.UnRegist(0xD126, S2C_GotRelic);
        MsgHander.UnRegist(0xD176, S2C_GotMount);
        MsgHander.UnRegist(0xD177, S2C_GotPet);
        MsgHander.UnRegist(0xD401, S2C_GotSkill);
        MsgHander.UnRegist(0xD506, S2C_GotSBWJ);
        // Besides removing the handlers, this resets the viewed player's data and the preview
        // model, so a reused manager starts empty.
        curAskPlayerID = 0;
        CurAskPlayerInfo = null;
        curAskEquipDictionary.Clear();
        EntourageList.Clear();
        SkillList.Clear();
        otherPlayerEquipRelic = null;
        CurOpcPetInfo = null;
        CurOpcMountInfo = null;
        ClearModel();
    }

    #region C2S
    protected void Ask(int _action)
    {
        // Every request uses one message type and changes only action. data is always the current
        // player id, so C2S_AskOPCPreview must run first.
        pt_action_int_d003 msg = new pt_action_int_d003();
        msg.action = _action;
        msg.data = curAskPlayerID;
        NetMsgMng.SendMsg(msg);
    }

    /// <summary>
    /// 查看玩家:记下玩家ID并请求其装备与基础信息,之后的分页请求都针对该玩家
    /// </summary>
    public void C2S_AskOPCPreview(ulong _playerID)
    {
        curAskPlayerID = _playerID;
        Ask(ASK_OPC_PREVIEW);
    }

    public void C2S_AskInformation() { Ask(ASK_INFORMATION); }
    public void C2S_AskEntourage() { Ask(ASK_ENTOURAGE); }
    public void C2S_AskSkill() { Ask(ASK_SKILL); }
    public void C2S_AskRelic() { Ask(ASK_RELIC); }
    public void C2S_AskPet() { Ask(ASK_PET); }
    public void C2S_AskMount() { Ask(ASK_MOUNT); }
    public void C2S_AskSBWJ() { Ask(ASK_SBWJ); }
    #endregion

    #region S2C
    protected void S2C_GotOpcPreview(Pt _pt)
    {
        pt_usr_info_equi_d123 msg = _pt as pt_usr_info_equi_d123;
        if (msg == null) return;
        // The id is taken from the reply, so later page requests follow the player the server
        // answered for.
        curAskPlayerID = msg.pid;
        CurAskPlayerInfo = new PlayerBaseInfo(new PlayerBaseData(msg));
        // This is the dictionary built from the reply's item list, or the info's own show
        // dictionary when that list is empty.
        curAskEquipDictionary = CurAskPlayerInfo.EquipmentDictionary;
        if (OnGotCurAskPlayerInfo != null) OnGotCurAskPlayerInfo();
        // Both events fire, so page views that listen only to OnGotCurAskOpcInfo refresh as well.
        if (OnGotCurAskOpcInfo != null) OnGotCurAskOpcInfo();
    }

    protected void S2C_GotEntourage(Pt _pt)
    {
        pt_usr_info_entourage_d125 msg = _pt as pt_usr_info_entourage_d125;
        if (msg == null) return;
        // Keeps the message's own list, which replaces the previous player's list.
        EntourageList = msg.entourage_info_list;
        if (OnGotCurAskOpcInfo != null) OnGotCurAskOpcInfo();
    }

    /// <summary>
    /// 遗物列表的第一项是装备中的遗物
    /// </summary>
    protected void S2C_GotRelic(Pt _pt)
    {
        pt_usr_info_lost_item_d126 msg = _pt as pt_usr_info_lost_item_d126;
        if (msg == null) return;
        // An empty list sets the relic to null instead of keeping the previous value.
        otherPlayerEquipRelic = msg.lost_item_info.Count > 0 ? msg.lost_item_info[0] : null;
        if (OnGotCurAskOpcInfo != null) OnGotCurAskOpcInfo();
    }

    protected void S2C_GotMount(Pt _pt)
    {
        pt_usr_info_mount_d176 msg = _pt as pt_usr_info_mount_d176;
        if (msg == null) return;
        CurOpcMountInfo = new MountInfo(new MountData(msg));
        if (OnGotCurAskOpcInfo != null) OnGotCurAskOpcInfo();
    }

    protected void S2C_GotPet(Pt _pt)
    {
        pt_usr_info_pet_d177 msg = _pt as pt_usr_info_pet_d177;
        if (msg == null) return;
        CurOpcPetInfo = new PetInfo(new PetMngData(msg), (int)msg.use_pet);
        if (OnGotCurAskOpcInfo != null) OnGotCurAskOpcInfo();
    }

    protected void S2C_GotSkill(Pt _pt)
    {
        pt_other_usr_skill_info_d401 msg = _pt as pt_other_usr_skill_info_d401;
        if (msg == null) return;
        SkillList = msg.other_usr_skill;
        if (OnGotCurAskOpcInfo != null) OnGotCurAskOpcInfo();
    }

    protected void S2C_GotSBWJ(Pt _pt)
    {
        pt_usr_magic_weapons_info_d506 msg = _pt as pt_usr_magic_weapons_info_d506;
        if (msg == null) return;
        CurOpcAskMagicWeaponLevel = (int)msg.magic_weapons_lev;
        CurOpcAskDimensityId = (int)msg.stone_id;
        CurOpcAskDimensityLevel = (int)msg.stone_lev;
        // Only this reply raises OnGotCurAskSBWJInfo. The other page handlers raise
        // OnGotCurAskOpcInfo.
        if (OnGotCurAskSBWJInfo != null) OnGotCurAskSBWJInfo();
    }
    #endregion

    #region 模型预览
    /// <summary>
    /// 预览模型放在远离场景的节点下
    /// </summary>
    protected Transform PreviewRoot
    {
        get
        {
            if (previewRoot == null)
            {
                previewRoot = new GameObject("PreviewRoot");
                previewRoot.transform.position = new Vector3(0, -1000, 0);
                // Created on first use and kept across scene loads, so later previews reuse the
                // same root.
                UnityEngine.Object.DontDestroyOnLoad(previewRoot);
            }
            return previewRoot.transform;
        }
    }

    /// <summary>
    /// 去掉当前预览的模型并取消未完成的加载
    /// </summary>
    public void ClearModel()
    {
        // Cancelling first stops a pending load from delivering a model after the clear.
        if (curDownload != null && AssetMng.instance != null) AssetMng.instance.CancelDownload(curDownload);
        curDownload = null;
        if (curModel != null) UnityEngine.Object.Destroy(curModel);
        curModel = null;
        // Also destroys anything else under the root, such as a tower from TryPreviewTower, which
        // curModel does not track.
        if (previewRoot != null) NGUITools.DestroyChildren(previewRoot.transform);
        // With curTexture cleared, a callback still running for an older request drops its asset.
        curTexture = null;
    }

    protected void Preview(UITexture _tex, Func<Action<GameObject, EResult>, AssetMng.DownloadID> _load)
    {
        ClearModel();
        // A null texture only clears the current preview.
        if (_tex == null) return;
        curTexture = _tex;
        // _load starts the load with this callback and returns its handle, which is stored so it
        // can be cancelled.
        curDownload = _load((_asset, _result) =>
        {
            curDownload = null;
            // The asset is dropped when the load failed, or when curTexture no longer refers to
            // this request's texture because of a ClearModel or a preview on another texture.
            if (_result != EResult.Success || _asset == null || curTexture != _tex) return;
            curModel = UnityEngine.Object.Instantiate(_asset) as GameObject;
            curModel.name = _asset.name;
            curModel.transform.parent = PreviewRoot;
            curModel.transform.localPosition = Vector3.zero;
            if (OnLoadModelFinished != null) OnLoadModelFinished();
        });
    }

    public void TryPreviewSinglePlayer(PlayerBaseInfo _info, UITexture _tex, Dictionary<EquipSlot, EquipmentInfo> _equips, ActorAnimFSM.EventType _event)
    {
        if (_info == null) return;
        // Loads the race model for the info's profession through exResources.
        Preview(_tex, cb => exResources.GetRace(_info.Prof, cb, true));
    }

    /// <summary>
    /// 穿着时装(_configID)预览玩家
    /// </summary>
    public void TryPreviewSinglePlayer(PlayerBaseInfo _info, UITexture _tex, int _configID)
    {
        TryPreviewSinglePlayer(_info, _tex, null, ActorAnimFSM.EventType.Idle);
    }

    public void TryPreviewMount(MountInfo _info, UITexture _tex, ActorAnimFSM.EventType _event = ActorAnimFSM.EventType.Idle)
    {
        if (_info == null) return;
        // The model path is the mount's AssetURL.
        Preview(_tex, cb => AssetMng.instance.LoadAsset<GameObject>(_info.AssetURL, cb));
    }

    public void TryPreviewSingelMonster(int _monsterID, UITexture _tex, PreviewConfigType _type, string _anim = "")
    {
        Preview(_tex, cb => exResources.GetMob(_monsterID, cb));
    }

    public void TryPreviewSingelMonster(MonsterInfo _info, UITexture _tex, PreviewConfigType _type)
    {
        if (_info == null || _info.RefData == null) return;
        // Previews by the monster's config id. Returns early when the info or its config row is
        // missing.
        TryPreviewSingelMonster(_info.RefData.id, _tex, _type);
    }

    public void TryPreviewSingelEntourage(EntourageInfo _info, UITexture _tex)
    {
        if (_info == null) return;
        // The path is Entourage/ followed by Assetname, under the persistent data path.
        Preview(_tex, cb => AssetMng.instance.LoadAsset<GameObject>(AssetMng.GetPathWithExtension("Entourage/" + _info.Assetname, AssetPathType.PersistentDataPath), cb));
    }

    public void TryPreviewSingelEntourage(int _entourageID, UITexture _tex)
    {
        EntourageRef entourageRef = ConfigMng.Instance.GetEntourageRef(_entourageID);
        // An unknown id does nothing. A known id builds an EntourageInfo only to reach its asset
        // name.
        if (entourageRef == null) return;
        TryPreviewSingelEntourage(new EntourageInfo(entourageRef), _tex);
    }

    public void TryPreviewSingleEquipment(EquipmentInfo _info, UITexture _tex)
    {
        if (_info == null) return;
        // Loads the equipment model by EID through exResources.
        Preview(_tex, cb => exResources.GetEquipment(_info.EID, cb));
    }

    /// <summary>
    /// 荣耀拳击的塔身预览
    /// </summary>
    public void TryPreviewTower(UITexture _tex, int _towerNum)
    {
        ClearModel();
        // The tower is built with PreviewRoot rather than through Preview, so no load handle is
        // stored and ClearModel removes it through DestroyChildren.
        curTexture = _tex;
        PreviewBoxTower.CreateNew(PreviewRoot, _towerNum);
    }
    #endregion
}
