/*
 * Builds and holds the queue of path steps (TaskSinglePath) that the main player follows to reach
 * a task target: a position, an NPC, a fly point or a point in another scene. Most entry points
 * clear the shared static list taskSinglePath and refill it. They queue either one step in the
 * current scene or a chain of fly-point steps found by a depth-first search over configured fly
 * points, with the final target last. Consumers take steps from the front with PopTaskPath and can
 * put the last one back with RePushCurTaskPath. Each step resolves its live scene object later
 * through TryGenTarget. For conditions not reached by walking, the trace methods open a UI window
 * or post a client message instead.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


/// <summary>
/// All state is static and shared by every caller. A new trace through any method that clears
/// taskSinglePath discards whatever route was queued before.
/// </summary>
public static class PathFindUtility
{
    public static System.Action OpenPathTipEvent;
    static MessageST.MessDel pendingMessageCallback;
    /// <summary>
    /// CurfocusNpc, CurfocusBoss, CurFocusScene and CurTargetMonsterID are written by TraceToNpc,
    /// TraceWildBoss, TraceToScene(int) and the kill branch of TraceToAction(TaskInfo,
    /// TaskConditionRef). None of them is reset when a later step of that trace fails.
    /// </summary>
    public static int  CurfocusNpc = 0;
    public static int  CurfocusBoss = 0;
    public static int CurFocusScene = 0;
    public static int CurTargetMonsterID = 0;
    /// <summary>
    /// Set by TraceToAction(TaskInfo, TaskConditionRef) for every non-null condition, including
    /// sorts for which that method then does nothing.
    /// </summary>
    public static TaskConditionType CurTaskConditionType = TaskConditionType.None;
	//当前要移动的路线
	public static List<TaskSinglePath> taskSinglePath= new List<TaskSinglePath>();
    //上次的任务目标
    public static TaskSinglePath lastTaskSinglePath = null;
    //pop出当前任务
    public static TaskSinglePath PopTaskPath()
    {
        // Steps are consumed from index 0, so the build order (fly points first, final target
        // last) is the walking order. On an empty queue this returns null and leaves
        // lastTaskSinglePath as it was.
        if (taskSinglePath == null || taskSinglePath.Count == 0)
        {
            return null;
        }

        // Kept so RePushCurTaskPath can restore the step if walking to it has to be retried.
        lastTaskSinglePath = taskSinglePath[0];
        taskSinglePath.RemoveAt(0);
        return lastTaskSinglePath;
    }

    //重置TaskPath
    public static bool RePushCurTaskPath()
    {
        // Puts the last popped step back at the front. lastTaskSinglePath is not cleared here, so
        // two calls without a pop in between queue the same object twice. After a new trace clears
        // the list, it still refers to a step of the old route.
        if (lastTaskSinglePath != null)
        {
            taskSinglePath.Insert(0, lastTaskSinglePath);
            return true;
        }

        return false;
    }

    //剩余路线
    public static int RestPathCount
    {
        // Counts steps still queued, not counting the one last popped.
        get { return taskSinglePath.Count; }
    }

    /// <summary>
    /// Clears first, so every false return leaves the queue empty. In the same scene it queues one
    /// position step carrying the after-reach action. Otherwise it queues the fly-point chain from
    /// GetPathFlyPointList, then that final step. Example: current scene A, target C, A has point
    /// 11 to B, B has point 22 to C: the queue becomes [FlyPoint 11, FlyPoint 22, (_type, _pos)].
    /// </summary>
    public static bool BuildCurFocusTaskPath(int _sceneID, Vector3 _pos, ActionTypeAfterReach _type)
    {
        taskSinglePath.Clear();
        if (_sceneID < 0)
        {
            return false;
        }

        // Only a PlayGameStage has the SceneID used below; any other stage returns false with the
        // queue empty.
        var stage = GameCenter.curGameStage as PlayGameStage;
        if (stage == null)
        {
            return false;
        }

        //在同一个场景
        if (_sceneID == stage.SceneID)
        {
            taskSinglePath.Add(new TaskSinglePath(_type, _pos));
            return true;
        }
        List<int> flyPoints = new List<int>();
        List<int> forbidPoints = new List<int>();
        //该场景传送点
        if (GetPathFlyPointList(stage.SceneID, _sceneID, ref flyPoints, ref forbidPoints))//有通往目标场景的传送点
        {
            foreach (var point in flyPoints)
            {
                taskSinglePath.Add(new TaskSinglePath(ObjectType.FlyPoint, point));
            }
            taskSinglePath.Add(new TaskSinglePath(_type, _pos));
            return true;
        }
       return false;
       
    }

    /// <summary>
    /// Picks a target from the task state. Untaken tasks go to the giver NPC and finished ones to
    /// the commit NPC. In-progress tasks go by content type. GOTO_SCENE uses TraceToScene(int),
    /// which may start a scene change but queues no step.
    /// </summary>
    public static void BuildCurFocusTaskPath(TaskInfo _taskInfo)
    {
        if (null == _taskInfo)
        {
            return;
        }

        switch (_taskInfo.TaskState)
        {
            case TaskStateType.Process: //进行中未完成的任务;
                {
                    switch (_taskInfo.ContentType)
                    {
                        case TaskContentType.NPC_FUNCTION: //npc功能，可以是传送，对话
                            {
                                TraceToNpc(_taskInfo.CommitNPCID);
                                break;
                            }

                        case TaskContentType.GOTO_SCENE:
                            {
                                TraceToScene(_taskInfo.ContentValue);
                                break;
                            }

                        case TaskContentType.DO_SOMETHING: //做一些事
                            {
                                bool useFirst = true;
                                // A condition counts as unfinished only if it has a progress entry
                                // below its required number; conditions with no entry yet are
                                // skipped. Example: numbers [5,3], progress [5,1] traces the
                                // second condition. Progress [5] with two conditions finds none,
                                // so useFirst stays true and the commit NPC is traced.
                                for (int nCondition = 0; nCondition < _taskInfo.ConditionCount; ++nCondition)
                                {
                                    if (_taskInfo.ProgressConditionList.Count > nCondition && _taskInfo.ProgressConditionList[nCondition] < _taskInfo.ConditionRefList[nCondition].number)
                                    {
                                        TraceToAction(_taskInfo, _taskInfo.ConditionRefList[nCondition]);
                                        useFirst = false;
                                        break;
                                    }
                                }

                                if (useFirst)
                                {
                                    TraceToNpc(_taskInfo.CommitNPCID);
                                }
                                break;
                            }
                        default:
                            break;
                    }
                    break;
                }

            case TaskStateType.UnTake: //未领取的任务                    
                {
                    TraceToNpc(_taskInfo.TakeFromNPCID);
                    break;
                }

            case TaskStateType.Finished: //完成的任务                    
                {
                    TraceToNpc(_taskInfo.CommitNPCID);
                    break;
                }

            default:
                {
                    break;
                }
        }
    }
    /// <summary>
    /// 点击应该跳转的位置，应该点击跳转之后根据任务进度来改变
    /// </summary>
    /// <param name="_info"></param>
    /// <param name="_ref"></param>
    public static void TraceToAction(TaskInfo _info, TaskConditionRef _ref)
    {
        // The queue is cleared before the null check, so a null condition still leaves it empty.
        taskSinglePath.Clear();
        if (null == _ref)
        {
            return;
        }

        int nData = _ref.data;
        CurTaskConditionType = _ref.sort;
        switch (_ref.sort)
        {
            case TaskConditionType.KillTheMoust://杀死XX
            case TaskConditionType.KillAnyKindMonsterAnyScene:
            case TaskConditionType.KillMonsterAboutFightTask:
            case TaskConditionType.KillZHidingMonster:
                {
                    // The monster id comes from the task info, not from the condition data. The
                    // path goes to the task's ContentValue scene and TargetPos.
                    CurTargetMonsterID = _info.TargetMosterID;
                    TraceToScene(_info.ContentValue,_info.TargetPos);
                    break;
                }
            case TaskConditionType.TongGUan://通关指定副本                
            case TaskConditionType.FinishOneKindMap://通关xx副本                
                {
                    SceneRef sc = null;
                    // For dungeon-clear conditions the condition data is a scene id. No step is
                    // queued: SceneJugement only posts a message, and only while the player is
                    // inside a dungeon.
                    if (nData >0)
                    {
                        sc = ConfigMng.Instance.GetSceneRef(nData);
                        if (sc!= null)
                        {
                            SceneJugement(sc);
                        }
                    }
                    break;
                }
            case TaskConditionType.UpPlayerLevel: // 角色等级达到在保存_DATA  
                {
                    // Finished level tasks walk to the task scene; in-progress ones open the
                    // GROWBOOK window; any other state does nothing.
                    if (_info.TaskState == TaskStateType.Finished)
                    {
                        TraceToScene(_info.ContentValue,_info.TargetPos);
                    }
                    else if (_info.TaskState == TaskStateType.Process)
                    {
                        GameCenter.uIMng.SwitchToUI(GUIType.GROWBOOK, GUIType.NONE);
                    }
                    break;
                }
            case TaskConditionType.Sports://竞技xx场（_DATA 指定场景的ID）                
                {
                    SceneRef sc = null;
                    if (nData > 0)
                    {
                        sc = ConfigMng.Instance.GetSceneRef(nData);
                        if (sc != null)
                        {
                            // An arena scene opens the ARENE window, a dungeon scene goes through
                            // SceneJugement, and any other scene sort does nothing.
                            if (sc.sort == SceneType.ARENA)
                            {
                                GameCenter.uIMng.SwitchToUI(GUIType.ARENE, GUIType.NONE);
                            }
                            else if (sc.sort == SceneType.DUNGEONS)
                            {
                                SceneJugement(sc);
                            }
                        }
                    }

                    break;
                }
            case TaskConditionType.CollectSceneItem://搜集场景道具（固定为XX物品）
            case TaskConditionType.GetZhiDingItme://获取指定物品（固定为XX物品）
            case TaskConditionType.Map://刷图任务
            case TaskConditionType.SubmitOneKindItem://提交xx道具（用于提交类任务）
                {
                    TraceToScene(_info.ContentValue,_info.TargetPos);
                    break;
                }
            case TaskConditionType.PostCrusadeDungeon: //行会讨伐
               {
                     // The condition data is looked up as a dungeon config. If one is found,
                     // client message 1065 is posted with two callbacks. Join requests entry into
                     // that dungeon's id; cancel does nothing.
                     DungeonRef dungeonRef = ConfigMng.Instance.GetDungeonSceneTypeRef(_ref.data);
                     if (dungeonRef != null)
                     {
                        MessageST.MessDel joinAction = delegate(object[] args)
                        {
                            GameCenter.dungeonMng.C2S_RequestSingleIntoDG(dungeonRef.id);
                            return;
                        };

                        MessageST.MessDel cancelAction = delegate(object[] args)
                        {

                            return;
                        };
                        GameCenter.messageMng.AddClientMsg(1065, joinAction, cancelAction);
                     }
                    
                     break;
                }
            default:
                {
                    break;
                }
        }
    }
    /// <summary>
    /// Acts only while the current stage's scene type is DUNGEONS. It posts message 134 if the
    /// target scene id equals the player's current scene id, otherwise 132. Outside a dungeon
    /// nothing happens.
    /// </summary>
    public static void SceneJugement(SceneRef _sceneRef)
    {
       int curSceneId = GameCenter.mainPlayerMng.MainPlayerInfo.SceneID;
       SceneType type = GameCenter.curGameStage.SceneType;
       if (type == SceneType.DUNGEONS)//当前场景为副本
       {
           if (_sceneRef.id == curSceneId)//同一个场景
           {
               GameCenter.messageMng.AddClientMsg(134);
               
           }
           else //不同场景
           {
               GameCenter.messageMng.AddClientMsg(132);
           }
       }
    }
    // 任务追踪，但不打开任务界面
    public static void TraceToActionWithoutWndAction(TaskInfo _info)
    {
        if (null == _info)
        {
            return;
        }

        GameCenter.uIMng.HideGUI(GUIType.MENU);
        LittleMapWnd tLittleMapWnd = GameCenter.uIMng.GetGui<LittleMapWnd>(string.Empty);
        if (null == tLittleMapWnd)
        {
            GameCenter.uIMng.SwitchToUI(GUIType.LITTLEMAP, GUIType.NONE);
        }

        //连接自己等级够不够,不够就返回
        if (GameCenter.mainPlayerMng.MainPlayerInfo.Level < _info.TaskNeedLv)
        {
            return;
        }
        
        // GoTraceTask is tried first. Only when it returns false are the unfinished DO_SOMETHING
        // conditions passed, in order, to TraceToAction(TaskConditionRef), stopping at the first
        // that returns true.
        if (!GameCenter.curMainPlayer.GoTraceTask(_info))
        {
            if (_info.ContentType == TaskContentType.DO_SOMETHING)
            {
                for (int nCondition = 0; nCondition < _info.ConditionCount; ++nCondition)
                {
                    if (_info.ProgressConditionList.Count > nCondition && _info.ProgressConditionList[nCondition] < _info.ConditionRefList[nCondition].number)
                    {
                        if (TraceToAction(_info.ConditionRefList[nCondition]))
                        {
                            break;
                        }
                    }
                }
            }

        }
    }
    // 任务追踪，打开任务界面
    public static void TraceToAction(TaskInfo _info)
    {
        // Opens the four windows in this order on every call before the level check. It then
        // follows the same GoTraceTask-then-conditions fallback as TraceToActionWithoutWndAction.
        if (null == _info)
        {
            return;
        }
        //界面顺序，主界面要跟在最后
        GameCenter.uIMng.SwitchToUI(GUIType.MAINFIGHT, GUIType.NONE);

        GameCenter.uIMng.SwitchToUI(GUIType.SKILLRELEASE, GUIType.NONE);
        GameCenter.uIMng.SwitchToUI(GUIType.TASK, GUIType.NONE);
        GameCenter.uIMng.SwitchToUI(GUIType.LITTLEMAP, GUIType.NONE);
        //繼續追蹤任務要移除菜單界面
        GameCenter.uIMng.HideGUI(GUIType.MENU);
        //連接自己等級
        if (GameCenter.mainPlayerMng.MainPlayerInfo.Level < _info.TaskNeedLv)
        {
            return;
        }
        
        if (!GameCenter.curMainPlayer.GoTraceTask(_info))
        {
            if (_info.ContentType == TaskContentType.DO_SOMETHING)
            {
                for (int nCondition = 0; nCondition < _info.ConditionCount; ++nCondition)
                {
                    if (_info.ProgressConditionList.Count > nCondition && _info.ProgressConditionList[nCondition] < _info.ConditionRefList[nCondition].number)
                    {
                        if (TraceToAction(_info.ConditionRefList[nCondition]))
                        {
                            break;
                        }
                    }
                }
            }
        }
    }
	
	
	/// <summary>
    /// 任务追踪，打开任务界面
    /// </summary>
    /// <param name="_ref">任务要求条件</param>
    /// <returns>true：已追踪至指定位置 false：还未追踪至指定位置</returns>
    public static bool TraceToAction(TaskConditionRef _ref)
    {
        // _ref is dereferenced at once, so callers must pass a non-null condition. Unlike the
        // TaskInfo overloads, this one never touches taskSinglePath; it mostly opens the window
        // where the condition is worked on.
        int nData = _ref.data;

        switch (_ref.sort)
        {
            case TaskConditionType.TongGUan://完成指定副本
                {
                    // For a dungeon-clear condition it only acts if the player is already in scene
                    // nData.
                    if (GameCenter.mainPlayerMng.MainPlayerInfo.SceneID == nData)
                    {
                        GameCenter.curMainPlayer.GoCompleteTask();
                    }
                    break;
                }
			#region 打造
            case TaskConditionType.QingHuaDaoDa://清花达到XX
			case TaskConditionType.StrenthenEquipment://强化XX装备
			case TaskConditionType.StrenthenNum://	强化XX装备XX等		
			case TaskConditionType.StrenthenAllNum://所有装备强化XX次
			case TaskConditionType.QingHua:
			case TaskConditionType.TotalStrengLv://强化XX装备
			{
                // Strengthening needs Forging function 1 and star-up needs Forging function 2.
                // When the function is not open, client message 163 is posted instead of opening
                // the window.
                if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Forging, 1))
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.STRENG, SubGUIType.STRENG, GUIType.NONE);
                }
                else 
                {
                    GameCenter.messageMng.AddClientMsg(163);
                }
			    break;
			}
			
			case TaskConditionType.UpStar://升星X次
			case TaskConditionType.UpStarNum://XX装备升星XX星
			case TaskConditionType.UpAllStarNum://所有已装备装备升星XX星	
			case TaskConditionType.ChongXing:
			case TaskConditionType.TotalStarNum://XX装备升星X次
			{
                if (GameCenter.mainPlayerMng.IsOpenFun(FunctionType.Forging, 2))
                {
                    GameCenter.uIMng.SwitchToUI(GUIType.STRENG, SubGUIType.STARUP, GUIType.NONE);
                }
                else
                {
                    GameCenter.messageMng.AddClientMsg(163);
                }
			    break;
			}

			case TaskConditionType.ArmyEquipment://装备XX军备
			// SubmitOneKindItem opens the backpack here, while TraceToAction(TaskInfo,
			// TaskConditionRef) traces the same sort to the task scene.
			case TaskConditionType.SubmitOneKindItem:
            {
                GameCenter.uIMng.SwitchToUI(GUIType.BACKPACK,GUIType.NONE);
                break;
            }
			#endregion

            #region 天使
            case TaskConditionType.AngelQingHuaDaoDa:
            case TaskConditionType.AngelWordUpOneLv:
            {
                GameCenter.uIMng.SwitchToUI(GUIType.ANGELSWORD, SubGUIType.Advanced, GUIType.NONE);
                break;
            }
            #endregion
            #region 侍从
                case TaskConditionType.OpenEntourage:
                GameCenter.uIMng.SwitchToUI(GUIType.ENTOURAGE_MAIN,GUIType.NONE);
                break;
            #endregion
                case TaskConditionType.OpenQiYuan:
                // The open type is set on randomChestMng before the window is switched to.
                GameCenter.randomChestMng.JacketPotOpenType = JacketPotType.RANDCHEST;
                GameCenter.uIMng.SwitchToUI(GUIType.RANDCHEST, SubGUIType.RANDBOX, GUIType.NONE);
                break;
            case TaskConditionType.EnterScenceCount://进入竞技场X次
            case TaskConditionType.OpenToppk://开启巅峰之战X次
            case TaskConditionType.GetRankWinCount://在巅峰之战中排名达XXX次
                GameCenter.uIMng.SwitchToUI(GUIType.TOPPK,GUIType.NONE);
                break;
            case TaskConditionType.OpenYongHenZhiTa:
            case TaskConditionType.OpenYongHenZhiTaNum:
                GameCenter.uIMng.SwitchToUI(GUIType.BOXINGCLUB, GUIType.NONE);
                break;
            case TaskConditionType.ZuoQiDaDao://“提升坐骑XX品阶”
                GameCenter.uIMng.SwitchToUI(GUIType.MOUNT, GUIType.NONE);
                break;
            case TaskConditionType.ChongWuDaDao://“宠物达到XX品阶”
                GameCenter.uIMng.SwitchToUI(GUIType.PET, SubGUIType.PETDEVOUR, GUIType.NONE);
                break;
            case TaskConditionType.YingLingTiaoZhan://通过英灵挑战
                GameCenter.uIMng.SwitchToUI(GUIType.HEROKILLER, GUIType.NONE);
                break;
            case TaskConditionType.ChiBangDaDao://X对翅膀达到X阶
                GameCenter.uIMng.SwitchToUI(GUIType.WINGWND, SubGUIType.WINGLEVEL, GUIType.NONE);
                break;
            case TaskConditionType.OpenDungeon:
            GameCenter.uIMng.SwitchToUI(GUIType.DUNGEON, GUIType.NONE);
                break;

            case TaskConditionType.OPenSkillWnd:
                GameCenter.uIMng.SwitchToUI(GUIType.SKILLUPGRADE, SubGUIType.SKILLUPGRUADE, GUIType.NONE);
                break;
            case TaskConditionType.OpenBattleWnd:
                GameCenter.uIMng.SwitchToUI(GUIType.BATTLEFIELD, GUIType.NONE);
                break;

            case TaskConditionType.OpenDevilWnd:
                // With no entries in devilPlayerList the team window opens; otherwise the player
                // window does.
                if(GameCenter.devilTeamMng.devilPlayerList.Count == 0)
                    GameCenter.uIMng.SwitchToUI(GUIType.DEVILTEAMWND, GUIType.NONE);
                else
                    GameCenter.uIMng.SwitchToUI(GUIType.DEVILPLAYERWND, GUIType.NONE);
                break;
            default: { break; }
        }
        return false;
    }

    public static bool TraceToNpc(int _npcID)
    {
        // Records CurfocusNpc, then looks for a live NPC whose info Type equals _npcID. The first
        // info that resolves in the current stage wins and becomes one step holding that object.
        taskSinglePath.Clear();
        if (_npcID < 0)
        {
            return false;
        }
        NPC npc = null;
        CurfocusNpc = _npcID;
        var dict = GameCenter.sceneMng.NPCInfoDictionary;
        if (dict != null)
        {
            foreach (NPCInfo info in dict.Values)
            {
                if (info.Type == _npcID)
                {
                    npc = GameStageUtility.GetNPC(GameCenter.curGameStage, info.ServerInstanceID);
                    if (null != npc)
                    {
                        break;
                    }
                }
            }
        }

        if (npc != null)
        {
            taskSinglePath.Add(new TaskSinglePath(npc));
            return true;
        }
        else
        {
            //判断NPC是否所在场景的
            NPCAIRef _ref = ConfigMng.Instance.GetNPCAIRefByType(_npcID);
            if (_ref != null)
            {
                TraceToScene(_ref.scene);
                taskSinglePath.Add(new TaskSinglePath(ObjectType.NPC, _npcID));
                //该场景是玩家主城且玩家不在主城 则需要等待主城加载完成
                if (_ref.scene == 5000001) 
                {
                    if (_ref.scene != GameCenter.mainPlayerMng.MainPlayerInfo.SceneID)
                    {
                        return false;
                    }
                }
                return true;
            }
        }
        return false;
    }

    //追踪野外BOSS
    public static void TraceWildBoss(int _bossID)
    { 
        // Boss id leads to a wild-boss config, then its distribution config, then a scene and
        // position. CurfocusBoss is set only when both lookups succeed; otherwise the queue is
        // left as it was.
        BossWildRef wildRef= ConfigMng.Instance.GetWildBossByBossIDRef(_bossID);
        if (wildRef != null)
        {
            int distributionId = wildRef.distributionId;
            MonsterDistributionRef disRef = ConfigMng.Instance.GetMonsterDistributionRef(distributionId);
            if (disRef != null)
            {
                CurfocusBoss = _bossID;
                TraceToScene(disRef.sceneId,disRef.position);
            }
        }
    }

    public static void TraceToScene(int _sceneID, Vector3 _pos)
    {
        // Every branch that passes the checks queues one position step with no object. Scene
        // 5000001 requested from another scene goes through C2S_AskIntoHomeland; any other scene
        // the player is not in goes through C2C_ReadTheArticle.
        taskSinglePath.Clear();
        if (_sceneID < 0)
        {
            return;
        }
        var stage = GameCenter.curGameStage as PlayGameStage;
        if (stage == null)
        {
            return;
        }
        //要追踪的是主城且不在主城
        if (_sceneID == 5000001 && _sceneID != stage.SceneID)
        {
            GameCenter.guildMng.C2S_AskIntoHomeland();
            taskSinglePath.Add(new TaskSinglePath( _pos));
            return;
        }
        //在同一个场景
        if (_sceneID == stage.SceneID)
        {
            taskSinglePath.Add(new TaskSinglePath(_pos));
            return;
        }
        if (GameCenter.mainPlayerMng.MainPlayerInfo.SceneID != _sceneID)
        {
            GameCenter.curMainPlayer.C2C_ReadTheArticle(_sceneID);
            taskSinglePath.Add(new TaskSinglePath(_pos));
        }
    }

    public static bool TraceToScene(int _sceneID)
    {
        // CurFocusScene is stored even when the id is rejected. The queue is cleared and left
        // empty in every branch, so callers that want a step must add it afterwards, as TraceToNpc
        // does.
        CurFocusScene = _sceneID;
        taskSinglePath.Clear();
        if (_sceneID < 0)
        {
            return false;
        }
        var stage = GameCenter.curGameStage as PlayGameStage;
        if (stage == null)
        {
            return false;
        }
        //要追踪的是主城且不在主城
        if (_sceneID == 5000001 && _sceneID != stage.SceneID)
        {
            GameCenter.guildMng.C2S_AskIntoHomeland();
            return false;
        }
        //在同一个场景
        if (_sceneID == stage.SceneID)
        {
            return false;
        }
        // Returns true only when C2C_ReadTheArticle was called; the homeland request and the
        // same-scene case return false.
        if (GameCenter.mainPlayerMng.MainPlayerInfo.SceneID != _sceneID)
        {
            GameCenter.curMainPlayer.C2C_ReadTheArticle(_sceneID);
            return true;
        }
        return false;
    }


    public static void TraceToFlyPoint(int _id)
    {
        // A fly point already present in the current stage becomes one step holding the object.
        // Otherwise its configured scene is routed to, and the fly point is queued last by id for
        // TryGenTarget to resolve. If no route exists, the queue stays empty.
        taskSinglePath.Clear();
        if (_id < 0)
        {
            return;
        }

        InteractiveObject fly = GameCenter.curGameStage.GetObject(ObjectType.FlyPoint, (ulong)_id);
        if (fly != null)
        {
            taskSinglePath.Add(new TaskSinglePath(fly));
        }
        else
        {
            var stage = GameCenter.curGameStage as PlayGameStage;
            if (stage == null)
            {
                return;
            }

            FlyPointRef flyRef = ConfigMng.Instance.GetFlyPointRef(_id);
            if (flyRef != null)
            {
                List<int> flyPoints = new List<int>();
                List<int> forbidPoints = new List<int>();
                if (GetPathFlyPointList(stage.SceneID, flyRef.scene, ref flyPoints, ref forbidPoints))
                {
                    foreach (var point in flyPoints)
                    {
                        taskSinglePath.Add(new TaskSinglePath(ObjectType.FlyPoint, point));
                    }
                    taskSinglePath.Add(new TaskSinglePath(ObjectType.FlyPoint, _id));
                }
            }
        }
    }

    /// <summary>
    /// Depth-first search from _curScene to _targetScene. _forbidPoints collects visited scene ids
    /// and is shared by every recursive call, so each scene is expanded at most once per search.
    /// Same scene returns true with nothing added. A scene with no fly points or no scene config
    /// returns false.
    /// </summary>
    public static bool GetPathFlyPointList(int _curScene, int _targetScene, ref List<int> _flyPoints, ref List<int> _forbidPoints)
    {
        if (_curScene == _targetScene) //是同一场景
        {
            return true;
        }

        _forbidPoints.Add(_curScene);
        List<FlyPointRef> flyPoints = ConfigMng.Instance.GetFlyPointRefByScene(_curScene);
        SceneRef currentScene = ConfigMng.Instance.GetSceneRef(_curScene);
        if (flyPoints.Count == 0 || currentScene == null)
        {
            return false;
        }

        //取通往目标场景的传送点
        foreach (var flyRef in flyPoints)
        {
            // Only fly points of sort targetScene or recall are followed, and only when the
            // relation between the player's camp and the point's camp in this scene type is
            // NO_ATTAK.
            if (flyRef.sort == FlyPointSort.targetScene || flyRef.sort == FlyPointSort.recall)
            {
                if (ConfigMng.Instance.GetRelationType(GameCenter.curMainPlayer.Camp, flyRef.camp, currentScene.sort) != RelationType.NO_ATTAK)
                {
                    continue;
                }
                // The first route found in config order is returned, not the shortest. Example: A
                // lists p1 to B then p2 to C, and B has p3 to C. Searching A to C visits p1 first
                // and returns [p1, p3], not [p2].
                if (flyRef.targetScene == _targetScene)
                {
                    _flyPoints.Add(flyRef.id);
                    return true;
                }
                if (_forbidPoints.Contains(flyRef.targetScene))
                {
                    continue;
                }
                // Each branch gets a fresh list. Its ids are appended after flyRef.id only when it
                // succeeds, keeping _flyPoints in travel order.
                List<int> tempFlyPoints = new List<int>();
                if (GetPathFlyPointList(flyRef.targetScene, _targetScene, ref tempFlyPoints, ref _forbidPoints))
                {
                    _flyPoints.Add(flyRef.id);
                    foreach (var point in tempFlyPoints)
                    {
                        _flyPoints.Add(point);
                    }
                    return true;
                }
            }
        }
        return false;
    }



}


/// <summary>
/// One step of a route, of three kinds. A position step is ready at once. A type-and-id step starts
/// with inited false and is resolved later. An object step holds the live target.
/// </summary>
public class TaskSinglePath
{
    public ObjectType targetType;
    public ulong targetID;  //假若是NPC，则是NPC类型ID，假如是传送点则是传送点ID
    public bool inited;
    public InteractiveObject target;
    public Vector3 targetPos;
    public ActionTypeAfterReach actionTypeAfterReach;

    public TaskSinglePath(Vector3 _targetPos)
    {      
        targetPos = _targetPos;
        inited = true;
    }

    public TaskSinglePath(ObjectType _type, int _id)
    {
        targetType = _type;
        targetID = (ulong)_id;
        inited = false;
    }

    /// <summary>
    /// A null object is logged and leaves inited false with type and id at their defaults.
    /// </summary>
    public TaskSinglePath(InteractiveObject _taget)
    {
        inited = true;
        target = _taget;
        if (_taget == null)
        {
            Debug.LogError("传入的目标对象为空！无法寻路！");
            inited = false;
            return;
        }
        targetType = _taget.typeID;
        targetID = _taget.id;
    }

    /// <summary>
    /// The only constructor that sets actionTypeAfterReach; BuildCurFocusTaskPath(int, Vector3,
    /// ActionTypeAfterReach) uses it for the final step.
    /// </summary>
    public TaskSinglePath(ActionTypeAfterReach _type, Vector3 _targetPos)
    {
        actionTypeAfterReach = _type;
        targetPos = _targetPos;
        inited = true;
    }

    //传送没有加载的类型
    public bool TryGenTarget()
    {
        // Any non-zero targetPos counts as ready without an object, so a position step at exactly
        // the origin falls through to the object lookup.
        if (targetPos != Vector3.zero)
        {
            return true;
        }

        // inited mirrors whether a target was found, so a failed call can be retried and searches
        // again next time.
        if (!inited || target == null)
        {
            if (targetType == ObjectType.NPC)
            {
                if (targetID < 0)
                {
                    return false;
                }
                NPC npc = null;
                var dict = GameCenter.sceneMng.NPCInfoDictionary;
                if (dict != null)
                {
                    foreach (NPCInfo info in dict.Values)
                    {
                        // NPC steps are resolved by type id, the same way TraceToNpc searches.
                        // Other types are fetched from the current stage by type and id.
                        if (info.Type == (long)targetID)
                        {
                            npc = GameStageUtility.GetNPC(GameCenter.curGameStage, info.ServerInstanceID);
                            if (null != npc)
                            {
                                break;
                            }
                        }
                    }
                }
                target = npc;
                inited = (target != null);
            }
            else
            {
                target = GameCenter.curGameStage.GetObject(targetType, targetID);
                inited = (target != null);
            }
        }

        return inited;
    }

}
