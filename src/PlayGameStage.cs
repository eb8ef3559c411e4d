/*
 * Runs the shared setup for a town or dungeon stage in a fixed order. Awake reads the scene id and
 * scene type from the main player's data. Start is a coroutine that waits for the configs, then
 * sets up the player, fly points, server notice, UI and camera, and only then calls
 * OnEnterSceneSucceed, so subclasses can rely on all of that being done. curCutScene is the one
 * piece of shared state: StartCutScene fills it, and ExitCutScene or UnRegistAll destroy and clear
 * it. The connection handler is attached only while the component is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 进入游戏世界后的阶段（城镇、副本）的基类。场景取主角所在的场景（轻量模式没有主角，场景为 0）；
/// 配置表都读完后建出主角（还没有时；已有的登记到本阶段）和本场景的传送点，告诉服务器进场景成功，切到主界面（小地图、任务栏和主战斗界面，如 MenuWnd.ReleaseMenu，上面打开新手引导层），再由子类把状态机推到运行状态（OnEnterSceneSucceed）。
/// 还负责开宝箱的奖励展示、过场动画、断线时打开自动重连界面和断线重连回到同一场景。
/// </summary>
public abstract class PlayGameStage : GameStage
{
    protected CutSceneCenter curCutScene = null;

    protected virtual void Awake()
    {
        // Without main player data, sceneID and sceneType keep their defaults. sceneType also
        // stays unchanged when the scene has no config row.
        if (GameCenter.mainPlayerMng != null && GameCenter.mainPlayerMng.MainPlayerInfo != null)
        {
            sceneID = GameCenter.mainPlayerMng.MainPlayerInfo.SceneID;
            SceneRef sceneRef = ConfigMng.Instance.GetSceneRef(sceneID);
            if (sceneRef != null)
            {
                sceneType = sceneRef.sort;
            }
        }
    }

    protected virtual IEnumerator Start()
    {
        // Everything below reads config tables, so this waits one frame at a time until ConfigMng
        // has no pending loads.
        while (ConfigMng.Instance.Pendings > 0)
        {
            yield return null;
        }
        if (GameCenter.curMainPlayer == null && GameCenter.mainPlayerMng != null && GameCenter.mainPlayerMng.MainPlayerInfo != null)
        {
            MainPlayer.CreateDummy(GameCenter.mainPlayerMng.MainPlayerInfo);
        }
        else if (GameCenter.curMainPlayer != null)
        {
            // 上个阶段留下的主角：登记到本阶段，站到新场景的位置
            AddObject(GameCenter.curMainPlayer);
            GameCenter.curMainPlayer.transform.position = GameCenter.curMainPlayer.actorInfo.ServerPos;
        }
        foreach (FlyPointRef flyRef in ConfigMng.Instance.GetFlyPointRefByScene(sceneID))
        {
            FlyPoint.Create(flyRef);
        }
        if (sceneMng != null)
        {
            // Sent only after the player and fly points exist, and skipped when there is no scene
            // manager.
            sceneMng.C2S_EnterSceneSucceed(true);
        }
        if (GameCenter.uIMng != null)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.LITTLEMAP, GUIType.NONE);
            GameCenter.uIMng.SwitchToUI(GUIType.TASK, GUIType.NONE);
            GameCenter.uIMng.SwitchToUI(GUIType.MAINFIGHT, GUIType.NONE);
            GameCenter.uIMng.GenGUI(GUIType.NEWBIEGUIDE, true);
        }
        if (GameCenter.cameraMng != null)
        {
            GameCenter.cameraMng.BlackCoverAll(false);
        }
        OnEnterSceneSucceed();
    }

    /// <summary>
    /// 场景准备好了：城镇转到 runCity，副本转到 runDungeon。
    /// </summary>
    protected abstract void OnEnterSceneSucceed();

    protected virtual void OnEnable()
    {
        // Paired with OnDisable, so a disabled stage stops reacting to connection changes. Removal
        // works because the same method is passed both times.
        GameCenter.OnConnectStateChange += OnConnectStateChange;
    }

    protected virtual void OnDisable()
    {
        GameCenter.OnConnectStateChange -= OnConnectStateChange;
    }

    /// <summary>
    /// 连接断了(不在重连中)：打开自动重连界面，同 ping 一直不回时
    /// </summary>
    void OnConnectStateChange(bool _isConnect)
    {
        if (!_isConnect && !GameCenter.instance.IsReConnecteding) GameCenter.uIMng.SwitchToUI(GUIType.AUTO_RECONNECT, GUIType.NONE);
    }

    /// <summary>
    /// 断线重连回到同一个场景：场景和物体都保留，重连结束，回到主界面。
    /// </summary>
    public void ExitReconnect()
    {
        // Clearing the flag lets the next disconnect open the reconnect UI again through
        // OnConnectStateChange.
        GameCenter.instance.IsReConnecteding = false;
        GameCenter.uIMng.SwitchToUI(GUIType.MAINFIGHT, GUIType.NONE);
    }

    /// <summary>
    /// 宝箱奖励展示：把得到的东西放进 inventoryMng.randomChestList，打开奖励弹窗（BOXREWARD），
    /// 弹窗按 inventoryMng.gifttype 选择效果。
    /// </summary>
    public void RandomBoxReward(List<EquipmentInfo> _rewardList)
    {
        // The list is copied, so the caller may reuse or change _rewardList afterwards.
        GameCenter.inventoryMng.randomChestList = new List<EquipmentInfo>(_rewardList);
        GameCenter.uIMng.GenGUI(GUIType.BOXREWARD, true);
    }

    /// <summary>
    /// 播放过场动画：加载 CutScene/ 下名为 _name 的动画物体，等它的内容都生成完（cutScenePendings 归零）再开始播放，
    /// 播完或点跳过（ExitCutScene）后销毁。
    /// </summary>
    public void StartCutScene(string _name)
    {
        // Only one cutscene runs at a time. A call while one is loaded, or a call with an empty
        // name, does nothing.
        if (curCutScene != null || string.IsNullOrEmpty(_name))
        {
            return;
        }
        AssetMng.instance.LoadAsset<GameObject>(AssetMng.GetPathWithExtension("CutScene/" + _name, AssetPathType.PersistentDataPath), (x, y) =>
        {
            // The callback can arrive after this stage is destroyed. Unity's overloaded == makes
            // this == null true in that case, so nothing is instantiated. A failed load leaves
            // curCutScene unchanged.
            if (y != EResult.Success || this == null)
            {
                return;
            }
            GameObject obj = Instantiate(x) as GameObject;
            obj.name = x.name;
            curCutScene = obj.GetComponent<CutSceneCenter>();
            // A prefab without a CutSceneCenter is destroyed at once, and curCutScene stays null
            // so a later call can try again.
            if (curCutScene == null)
            {
                Destroy(obj);
                return;
            }
            StartCoroutine(PlayCutScene(curCutScene));
        });
    }

    protected IEnumerator PlayCutScene(CutSceneCenter _cutScene)
    {
        _cutScene.RunInit();
        while (GameStageUtility.cutScenePendings > 0)
        {
            yield return null;
        }
        // The skip button appears only after loading finishes, just before RunStart.
        GameCenter.uIMng.GenGUI(GUIType.CGSKIP, true);
        _cutScene.RunStart();
        // The _cutScene != null check ends the wait if ExitCutScene destroyed the object
        // meanwhile, because Unity reports destroyed objects as null.
        while (_cutScene != null && _cutScene.mAnimtion != null && _cutScene.mAnimtion.isPlaying)
        {
            yield return null;
        }
        if (_cutScene == curCutScene)
        {
            ExitCutScene();
        }
    }

    public void ExitCutScene()
    {
        if (curCutScene != null)
        {
            curCutScene.StopAnim();
            Destroy(curCutScene.gameObject);
        }
        // Reset even when nothing was playing, so StartCutScene accepts a new name afterwards. The
        // skip UI is hidden and the main battle UI restored either way.
        curCutScene = null;
        GameCenter.uIMng.HideGUI(GUIType.CGSKIP);
        GameCenter.uIMng.SwitchToUI(GUIType.MAINFIGHT, GUIType.NONE);
    }

    public override void UnRegistAll()
    {
        // Leaving the stage also tears down a loaded or playing cutscene, but without the UI
        // switches that ExitCutScene makes.
        if (curCutScene != null)
        {
            Destroy(curCutScene.gameObject);
            curCutScene = null;
        }
        base.UnRegistAll();
    }
}
