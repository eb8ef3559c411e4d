/*
 * Drives a minimap window. On open it sizes the scene's map texture and picks which sub-panels to
 * show for the scene type. After a 1.3-second delay it centres the map on the player's sector and
 * places markers for mobs, NPCs, teammates and fly points. Markers live in four dictionaries keyed
 * by object id, so repeated scene update events add only objects not yet shown, and delete events
 * remove them by id. Sector changes re-centre the map and rewrite the position label, while a
 * successful scene-state change clears every marker; a timer chain built from the wild boss
 * manager's nearest spawn time opens the boss alert and schedules the next one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
public class LittleMapWnd : GUIBase
{
    public Map1 map1;
    public Map2 map2;
    public Map3 map3;
    public UITexture maptexture;
    public GameObject tweenAnim;
    public GameObject openMapBtn;
    public UILabel localPos;
    public UILabel localLine;
    private SceneRef senceref;
    private MainPlayer mainPlayer;
    /// <summary>
    /// Marker tables keyed by object id. The mob, NPC and team tables hold SmartActorMapPoint
    /// values from the spawner and are returned through DespawnSmartActorMapPoint, while
    /// flyPointDic holds plain GameObjects that are destroyed directly.
    /// </summary>
    protected FDictionary mobPointDic = new FDictionary();
    protected FDictionary npcPointDic = new FDictionary();
    protected FDictionary teamPointDic = new FDictionary();
    protected FDictionary flyPointDic = new FDictionary();
    /// <summary>
    /// Local position of the map container as cached in OnOpen; every re-centre offsets from this
    /// value rather than from the current position, so moves never accumulate.
    /// </summary>
    protected Vector2 mapCtrlOriginPos;
    /// <summary>
    /// Visible size of mapFrame, halved when centring so the player's cell lands in the middle of
    /// the frame.
    /// </summary>
    protected Vector3 mapFrameScale;
    public UIPanel mapFrame;
    protected Transform mapCtrl;
    public UITexture mapTex2D;
    public Transform mainPlayerPoint;
    public GameObject mobPointInstance;
    public GameObject npcPointInstance;
    public GameObject teamPointInstance;
    public GameObject flyPointInstance;
    public DungeonMapUI dungeonMapUI;
    public OtherBtnUI otherBtnUI;
    public GameObject animationGo;
    /// <summary>
    /// The open-map click handler is bound here, once for the window's life, rather than on each
    /// open.
    /// </summary>
    private void Awake()
    {
        this.mutualExclusion = false;
        this.uiDontDestroy = true;
        this.layer = GUIZLayer.TOPWINDOW;
        if (this.openMapBtn != null)
        {
            UIEventListener.Get(this.openMapBtn).onClick = new UIEventListener.VoidDelegate(this.OpenBigMap);
        }
    }
    /// <summary>
    /// Every fifth frame counted by Time.frameCount, this turns the player marker to 180 minus the
    /// player's yaw about z; a yaw of 90 gives 90 degrees, and a yaw of 0 gives 180.
    /// </summary>
    private void FixedUpdate()
    {
        if (this.localPos != null && Time.frameCount % 5 == 0)
        {
            this.mainPlayerPoint.localEulerAngles = new Vector3(0f, 0f, 180f - this.mainPlayer.transform.localEulerAngles.y);
        }
    }
    protected override void OnOpen()
    {
        // All three sub-maps are switched on first; BtnRefresh below narrows them by scene type.
        this.ContentHide(true, true, true);
        GameCenter.rechargeRewardMng.C2S_RequestRecharge();
        GameCenter.rechargeRewardMng.C2S_AskGetRewardInfo();
        this.mapTex2D.mainTexture = GameCenter.cameraMng.curLogicMapTex2D;
        Vector3 localScale = Vector3.zero;
        if (this.mapTex2D.mainTexture != null)
        {
            // Each texel is scaled by 1.57079637, so a 256 by 128 texture becomes about 402.1 by
            // 201.1 units; a missing texture leaves the scale at zero and the map invisible.
            localScale = new Vector3((float)this.mapTex2D.mainTexture.width * 1.57079637f, (float)this.mapTex2D.mainTexture.height * 1.57079637f, 1f);
        }
        this.mapTex2D.transform.localScale = localScale;
        // Shifting by half the scale puts the texture's lower-left corner at the container origin,
        // which matches marker positions that grow from zero with sector column and row.
        this.mapTex2D.transform.localPosition = new Vector3(localScale.x / 2f, localScale.y / 2f, 0f);
        // The container, its starting position and the frame size are cached here because InitMap
        // and OnMainPlayerPositionChange compute every offset from them.
        this.mapCtrl = this.mapTex2D.transform.parent;
        this.mapCtrlOriginPos = this.mapCtrl.localPosition;
        this.mapFrameScale = this.mapFrame.GetViewSize();
        this.senceref = ConfigMng.Instance.GetSceneRef(GameCenter.curGameStage.SceneID);
        this.mainPlayer = GameCenter.curMainPlayer;
        base.OnOpen();
        this.BtnRefresh();
        this.RefreshWildBoss();
        GameCenter.guildMng.C2S_AskGuildDrungenInfo();
        // The label's first values are the player's world x and z truncated to int; later updates
        // from OnMainPlayerPositionChange use sector column and row instead.
        int x = (int)this.mainPlayer.transform.position.x;
        int y = (int)this.mainPlayer.transform.position.z;
        if (this.senceref != null)
        {
            this.RefreshPos(this.senceref.name, x, y);
        }
        if (this.mainPlayer.CurTarget != null && GameCenter.curGameStage.SceneType != SceneType.ARENA && GameCenter.curGameStage.SceneType != SceneType.SKYLADDER)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.MONSTERHEAD, GUIType.NONE);
        }
        // Map centring and marker placement wait 1.3 seconds; until InitMap runs, mapCtrl sits at
        // its cached origin with no markers.
        base.Invoke("InitMap", 1.3f);
        this.SetTweenSize();
    }
    private void SetTweenSize()
    {
        if (this.tweenAnim != null)
        {
            TweenPosition component = this.tweenAnim.GetComponent<TweenPosition>();
            if (component != null)
            {
                // The tween's end height is twice the map texture's height, for example 256 for a
                // texture 128 high.
                component.to.y = (float)(this.maptexture.mainTexture.height * 2);
            }
        }
    }
    protected override void OnClose()
    {
        base.OnClose();
        GameCenter.uIMng.HideGUI(GUIType.MONSTERHEAD);
    }
    /// <summary>
    /// Binding and unbinding must stay symmetric. Each handler added when _bind is true is removed
    /// with the same delegate when it is false, otherwise scene or manager events would keep
    /// calling into a closed window.
    /// </summary>
    protected override void HandEvent(bool _bind)
    {
        base.HandEvent(_bind);
        if (_bind)
        {
            // mainPlayer may still be null if binding happens before OnOpen assigns it, so it is
            // fetched directly here.
            if (this.mainPlayer == null)
            {
                this.mainPlayer = GameCenter.curMainPlayer;
            }
            this.mainPlayer.OnTargetChange += new Action(this.ChangeTarget);
            this.mainPlayer.onSectorChanged += new Action<Sector, Sector>(this.OnMainPlayerPositionChange);
            SceneMng.OnMobInfoListUpdate += new Action(this.OnAddMonster);
            SceneMng.OnNPCInfoListUpdate += new Action(this.OnAddNpcs);
            SceneMng.OnOPCInfoListUpdate += new Action(this.OnAddTeamMate);
            // Both OPC list updates and team manager updates feed OnAddTeamMate, which also drops
            // markers for players who left the team.
            GameCenter.teamMng.onTeammateUpdateEvent += new Action(this.OnAddTeamMate);
            SceneMng.OnDelInterObj += new Action<ObjectType, ulong>(this.OnDeleteObj);
            SceneMng.OnCleanAll += new Action<bool>(this.OnCleanAll);
            GameCenter.changeLineMng.OnLineInfoUpdate += new Action(this.RefCurLocalLine);
            GameCenter.wildBossMng.OnWildBossBlackListEvent += new Action(this.RefreshWildBoss);
            GameCenter.sceneMng.SceneStateChange += new Action<bool>(this.OnSceneStateChange);
            return;
        }
        this.mainPlayer.OnTargetChange -= new Action(this.ChangeTarget);
        this.mainPlayer.onSectorChanged -= new Action<Sector, Sector>(this.OnMainPlayerPositionChange);
        SceneMng.OnMobInfoListUpdate -= new Action(this.OnAddMonster);
        SceneMng.OnNPCInfoListUpdate -= new Action(this.OnAddNpcs);
        SceneMng.OnOPCInfoListUpdate -= new Action(this.OnAddTeamMate);
        GameCenter.teamMng.onTeammateUpdateEvent -= new Action(this.OnAddTeamMate);
        SceneMng.OnDelInterObj -= new Action<ObjectType, ulong>(this.OnDeleteObj);
        SceneMng.OnCleanAll -= new Action<bool>(this.OnCleanAll);
        GameCenter.changeLineMng.OnLineInfoUpdate -= new Action(this.RefCurLocalLine);
        GameCenter.wildBossMng.OnWildBossBlackListEvent -= new Action(this.RefreshWildBoss);
        GameCenter.sceneMng.SceneStateChange -= new Action<bool>(this.OnSceneStateChange);
    }
    /// <summary>
    /// The head panel is hidden on every target change and regenerated only for players, mobs and
    /// NPCs; other types, or no target, leave it hidden.
    /// </summary>
    private void ChangeTarget()
    {
        GameCenter.uIMng.HideGUI(GUIType.MONSTERHEAD);
        if (this.mainPlayer.CurTarget != null)
        {
            switch (this.mainPlayer.CurTarget.typeID)
            {
                case ObjectType.Unknown:
                case ObjectType.DropItem:
                case ObjectType.Pet:
                    break;
                case ObjectType.Player:
                case ObjectType.MOB:
                case ObjectType.NPC:
                    this.MonHeadRefresh();
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// Arena and sky ladder scenes never show the target head panel, matching the check in OnOpen.
    /// </summary>
    public void MonHeadRefresh()
    {
        if (this.mainPlayer.CurTarget != null && GameCenter.curGameStage.SceneType != SceneType.ARENA && GameCenter.curGameStage.SceneType != SceneType.SKYLADDER)
        {
            GameCenter.uIMng.GenGUI(GUIType.MONSTERHEAD, true, SubGUIType.NONE, GUIType.NONE, null);
        }
    }
    private void OpenBigMap(GameObject gg)
    {
        SceneRef sceneRef = ConfigMng.Instance.GetSceneRef(GameCenter.mainPlayerMng.MainPlayerInfo.SceneID);
        if (sceneRef != null)
        {
            // The large map opens only outside dungeon, arena, battlefield and country war scenes;
            // the scene is looked up from the main player info, not from curGameStage.
            if (sceneRef.sort != SceneType.DUNGEONS && sceneRef.sort != SceneType.ARENA && sceneRef.sort != SceneType.BATTLEFIELD && sceneRef.sort != SceneType.COUNTRYWARFIELD)
            {
                GameCenter.uIMng.SwitchToUI(GUIType.LARGEMAP, GUIType.NONE);
            }
        }
    }
    private void RefCurLocalLine()
    {
        if (this.localLine != null)
        {
            // The current line number is prefixed with the [b] markup that the labels use.
            this.localLine.text = "[b]" + GameCenter.changeLineMng.GotCurMainPlayerLocalLine().ToString();
        }
    }
    /// <summary>
    /// Dungeon, arena and sky ladder scenes, and battlefield and country war scenes, all show only
    /// map2 with the dungeon panel. Other scenes show all three maps and the other-button panel,
    /// with the dungeon panel shown only in scene 5000001. The animation object is turned on in
    /// every branch.
    /// </summary>
    private void BtnRefresh()
    {
        SceneType sceneType = GameCenter.curGameStage.SceneType;
        if (sceneType == SceneType.DUNGEONS || sceneType == SceneType.ARENA || sceneType == SceneType.SKYLADDER)
        {
            this.ContentHide(false, true, false);
            if (this.dungeonMapUI != null)
            {
                this.dungeonMapUI.gameObject.SetActive(true);
            }
            if (this.otherBtnUI != null)
            {
                this.otherBtnUI.gameObject.SetActive(false);
            }
            if (this.animationGo != null)
            {
                this.animationGo.SetActive(true);
                return;
            }
        }
        else if (sceneType == SceneType.BATTLEFIELD || sceneType == SceneType.COUNTRYWARFIELD)
        {
            this.ContentHide(false, true, false);
            if (this.dungeonMapUI != null)
            {
                this.dungeonMapUI.gameObject.SetActive(true);
            }
            if (this.otherBtnUI != null)
            {
                this.otherBtnUI.gameObject.SetActive(false);
            }
            if (this.animationGo != null)
            {
                this.animationGo.SetActive(true);
            }
        }
        else
        {
            this.ContentHide(true, true, true);
            if (this.dungeonMapUI != null)
            {
                this.dungeonMapUI.gameObject.SetActive(GameCenter.curGameStage.SceneID == 5000001);
            }
            if (this.otherBtnUI != null)
            {
                this.otherBtnUI.gameObject.SetActive(true);
            }
            if (this.animationGo != null)
            {
                this.animationGo.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Each flag sets one sub-map active or inactive; a null reference is skipped.
    /// </summary>
    public void ContentHide(bool state1, bool state2, bool state3)
    {
        if (this.map1 != null)
        {
            this.map1.gameObject.SetActive(state1);
        }
        if (this.map2 != null)
        {
            this.map2.gameObject.SetActive(state2);
        }
        if (this.map3 != null)
        {
            this.map3.gameObject.SetActive(state3);
        }
    }
    protected void InitMap()
    {
        // Centres the player's sector. With origin x 0, column 10 and a frame 200 wide, x becomes
        // 0 - 31.416 + 100 = 68.584, so a marker at 31.416 sits at the frame centre, 100.
        this.mapCtrl.localPosition = new Vector3(this.mapCtrlOriginPos.x - (float)this.mainPlayer.curSector.c * 3.1415927f + this.mapFrameScale.x / 2f, this.mapCtrlOriginPos.y - (float)this.mainPlayer.curSector.r * 3.1415927f + this.mapFrameScale.y / 2f, 0f);
        this.OnAddMonster();
        this.OnAddNpcs();
        this.OnAddTeamMate();
        // Fly points already in the table are skipped, so a later call adds only new ones; each
        // marker is a plain instance of flyPointInstance parented to the map container.
        List<FlyPoint> flypoints = GameStageUtility.GetFlypoints(GameCenter.curGameStage);
        for (int i = 0; i < flypoints.Count; i++)
        {
            FlyPoint flyPoint = flypoints[i];
            if (this.flyPointDic.ContainsKey(flyPoint.id))
            {
                continue;
            }
            GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(this.flyPointInstance);
            gameObject.transform.parent = this.mapCtrl;
            // Assigning parent keeps world scale, so localScale is reset to make the marker take
            // the container's scale like the spawned markers.
            gameObject.transform.localScale = Vector3.one;
            gameObject.transform.localPosition = new Vector3((float)flyPoint.curSector.c * 3.1415927f, (float)flyPoint.curSector.r * 3.1415927f, 0f);
            this.flyPointDic.Add(flyPoint.id, gameObject);
        }
    }
    /// <summary>
    /// Adds one marker for each living mob that has a known sector and no marker yet. Dead mobs are
    /// skipped, but an existing marker is not removed here; only OnDeleteObj or OnCleanAll remove
    /// it.
    /// </summary>
    protected void OnAddMonster()
    {
        List<Monster> mobs = GameStageUtility.GetMobs(GameCenter.curGameStage);
        for (int i = 0; i < mobs.Count; i++)
        {
            Monster monster = mobs[i];
            if (!this.mobPointDic.ContainsKey(monster.id) && !monster.isDead && monster.curSector != null)
            {
                this.mobPointDic.Add(monster.id, GameCenter.spawner.SpawnSmartActorMapPoint(monster, this.mapCtrl, new Vector3((float)monster.curSector.c * 3.1415927f, (float)monster.curSector.r * 3.1415927f, 0f)));
            }
        }
    }
    /// <summary>
    /// Same rule as OnAddMonster, applied to NPCs: markers are keyed by id, so repeated list
    /// updates never add a second marker.
    /// </summary>
    protected void OnAddNpcs()
    {
        List<NPC> nPCs = GameStageUtility.GetNPCs(GameCenter.curGameStage);
        for (int i = 0; i < nPCs.Count; i++)
        {
            NPC nPC = nPCs[i];
            if (!this.npcPointDic.ContainsKey(nPC.id) && !nPC.isDead)
            {
                this.npcPointDic.Add(nPC.id, GameCenter.spawner.SpawnSmartActorMapPoint(nPC, this.mapCtrl, new Vector3((float)nPC.curSector.c * 3.1415927f, (float)nPC.curSector.r * 3.1415927f, 0f)));
            }
        }
    }
    protected void OnAddTeamMate()
    {
        List<OtherPlayer> teammates = GameStageUtility.GetTeammates(GameCenter.curGameStage);
        for (int i = 0; i < teammates.Count; i++)
        {
            OtherPlayer otherPlayer = teammates[i];
            if (!this.teamPointDic.ContainsKey(otherPlayer.id) && !otherPlayer.isDead)
            {
                this.teamPointDic.Add(otherPlayer.id, GameCenter.spawner.SpawnSmartActorMapPoint(otherPlayer, this.mapCtrl, new Vector3((float)otherPlayer.curSector.c * 3.1415927f, (float)otherPlayer.curSector.r * 3.1415927f, 0f)));
            }
        }
        // Stale markers are looked for only when the table holds more entries than the current
        // teammate list; whether to remove one is decided by the team manager's TeammatesDic, not
        // by that list.
        if (this.teamPointDic.Count > teammates.Count)
        {
            // Keys are collected first because removing from teamPointDic while enumerating its
            // Keys would break the enumeration.
            List<ulong> list = new List<ulong>();
            foreach (ulong key in this.teamPointDic.Keys)
            {
                if (!GameCenter.teamMng.TeammatesDic.ContainsKey(key))
                {
                    list.Add(key);
                }
            }
            for (int j = 0; j < list.Count; j++)
            {
                GameCenter.spawner.DespawnSmartActorMapPoint(this.teamPointDic[list[j]] as SmartActorMapPoint);
                this.teamPointDic.Remove(list[j]);
            }
        }
    }
    /// <summary>
    /// Removes the marker for a deleted player, mob or NPC. Ids not in the table and fly points are
    /// ignored, since fly points are cleared only by OnCleanAll.
    /// </summary>
    protected void OnDeleteObj(ObjectType _type, ulong _instanceID)
    {
        switch (_type)
        {
            case ObjectType.Player:
                if (this.teamPointDic.ContainsKey(_instanceID))
                {
                    GameCenter.spawner.DespawnSmartActorMapPoint(this.teamPointDic[_instanceID] as SmartActorMapPoint);
                    this.teamPointDic.Remove(_instanceID);
                    return;
                }
                break;
            case ObjectType.MOB:
                if (this.mobPointDic.ContainsKey(_instanceID))
                {
                    GameCenter.spawner.DespawnSmartActorMapPoint(this.mobPointDic[_instanceID] as SmartActorMapPoint);
                    this.mobPointDic.Remove(_instanceID);
                    return;
                }
                break;
            case ObjectType.NPC:
                if (this.npcPointDic.ContainsKey(_instanceID))
                {
                    GameCenter.spawner.DespawnSmartActorMapPoint(this.npcPointDic[_instanceID] as SmartActorMapPoint);
                    this.npcPointDic.Remove(_instanceID);
                    return;
                }
                break;
            case ObjectType.FlyPoint:
                break;
            default:
                return;
        }
    }
    /// <summary>
    /// Despawns every team and mob marker; NPC markers and fly points go only when _includeClient
    /// is true. Each table is cleared after its loop rather than inside it, so enumeration stays
    /// valid.
    /// </summary>
    protected void OnCleanAll(bool _includeClient)
    {
        foreach (ulong current in this.teamPointDic.Keys)
        {
            GameCenter.spawner.DespawnSmartActorMapPoint(this.teamPointDic[current] as SmartActorMapPoint);
        }
        this.teamPointDic.Clear();
        foreach (ulong current2 in this.mobPointDic.Keys)
        {
            GameCenter.spawner.DespawnSmartActorMapPoint(this.mobPointDic[current2] as SmartActorMapPoint);
        }
        this.mobPointDic.Clear();
        if (_includeClient)
        {
            foreach (ulong current3 in this.npcPointDic.Keys)
            {
                GameCenter.spawner.DespawnSmartActorMapPoint(this.npcPointDic[current3] as SmartActorMapPoint);
            }
            this.npcPointDic.Clear();
            foreach (ulong current4 in this.flyPointDic.Keys)
            {
                GameObject gameObject = this.flyPointDic[current4] as GameObject;
                UnityEngine.Object.Destroy(gameObject);
            }
            this.flyPointDic.Clear();
        }
    }
    /// <summary>
    /// Uses the same centring formula as InitMap with the new sector; the null check covers sector
    /// events that arrive before OnOpen has cached mapCtrl.
    /// </summary>
    protected void OnMainPlayerPositionChange(Sector _old, Sector _new)
    {
        if (this.mapCtrl != null)
        {
            this.mapCtrl.localPosition = new Vector3(this.mapCtrlOriginPos.x - (float)_new.c * 3.1415927f + this.mapFrameScale.x / 2f, this.mapCtrlOriginPos.y - (float)_new.r * 3.1415927f + this.mapFrameScale.y / 2f, 0f);
        }
        if (this.senceref != null)
        {
            this.RefreshPos(this.senceref.name, _new.c, _new.r);
        }
    }
    /// <summary>
    /// Builds label text as [b], the name, a space, then (x,z); x 12 and z 34 give (12,34) after
    /// the name.
    /// </summary>
    private void RefreshPos(string sceneName, int x, int z)
    {
        StringBuilder stringBuilder = new StringBuilder(32);
        stringBuilder.Append("[b]" + sceneName + " ");
        stringBuilder.Append("(");
        stringBuilder.Append(x);
        stringBuilder.Append(",");
        stringBuilder.Append(z);
        stringBuilder.Append(")");
        this.localPos.text = stringBuilder.ToString();
    }
    /// <summary>
    /// Schedules the field-boss alert from the nearest spawn time, read as nearTime[0] hours and
    /// nearTime[1] minutes. Fewer than two entries, or a time already passed today, leaves
    /// delaySeconds at -1 and nothing is scheduled. Seconds are not counted, so the delay is whole minutes.
    /// </summary>
    private void RefreshWildBoss()
    {
        int delaySeconds = -1;
        List<int> nearTime = GameCenter.wildBossMng.GetNearTime();
        if (nearTime.Count > 1)
        {
            DateTime timeDate = GameCenter.mainPlayerMng.TimeDate;
            // Same hour: at 15:05 with a 15:20 spawn, the delay is (20 - 5) * 60 = 900 seconds.
            if (timeDate.Hour == nearTime[0] && timeDate.Minute < nearTime[1])
            {
                delaySeconds = (nearTime[1] - timeDate.Minute) * 60;
            }
            else if (timeDate.Hour < nearTime[0])
            {
                // One hour ahead, minutes wrap through 60: at 14:50 for 15:10 the delay is (10 +
                // 60 - 50) * 60 = 1200, and at 14:05 for 15:30 it is (30 + 60 - 5) * 60 = 5100.
                if (nearTime[0] - timeDate.Hour == 1)
                {
                    delaySeconds = (nearTime[1] + 60 - timeDate.Minute) * 60;
                }
                else if (nearTime[1] > timeDate.Minute)
                {
                    // Two or more hours ahead with a later spawn minute: at 13:05 for 15:10, the
                    // delay is 2 * 3600 + 5 * 60 = 7500 seconds.
                    delaySeconds = (nearTime[0] - timeDate.Hour) * 60 * 60 + (nearTime[1] - timeDate.Minute) * 60;
                }
                else
                {
                    // One hour is borrowed when the spawn minute is not later: at 13:50 for 15:10,
                    // the delay is (15 - 13 - 1) * 3600 + (10 + 60 - 50) * 60 = 4800 seconds.
                    delaySeconds = (nearTime[0] - timeDate.Hour - 1) * 60 * 60 + (nearTime[1] + 60 - timeDate.Minute) * 60;
                }
            }
        }
        if (delaySeconds >= 0)
        {
            // Cancelling first keeps only one pending alert when the black list event or
            // BossTipWnd reschedules.
            base.CancelInvoke("BossTipWnd");
            base.Invoke("BossTipWnd", (float)delaySeconds);
        }
    }
    /// <summary>
    /// Shows the alert unless the scene is sky ladder or arena, then reschedules from the next
    /// nearest time, so each alert sets up the following one.
    /// </summary>
    private void BossTipWnd()
    {
        if (GameCenter.curGameStage.SceneType != SceneType.SKYLADDER && GameCenter.curGameStage.SceneType != SceneType.ARENA)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.WILDBOSSATTENTION, GUIType.NONE);
        }
        this.RefreshWildBoss();
    }
    /// <summary>
    /// Only a successful scene change clears all markers, including NPCs and fly points, and
    /// notifies each sub-panel; a failed one leaves everything as it is.
    /// </summary>
    protected void OnSceneStateChange(bool _succeed)
    {
        if (_succeed)
        {
            this.OnCleanAll(true);
            if (this.map1 != null)
            {
                this.map1.OnSceneStateChange();
            }
            if (this.map2 != null)
            {
                this.map2.OnSceneStateChange();
            }
            if (this.map3 != null)
            {
                this.map3.OnSceneStateChange();
            }
            if (this.otherBtnUI != null)
            {
                this.otherBtnUI.OnSceneStateChange();
            }
        }
    }
}
