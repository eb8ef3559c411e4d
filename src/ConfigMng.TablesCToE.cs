/*
 * Loads the game's configuration tables from files under the persistent-data Config folder and
 * answers lookups on them. Each Init method raises the shared pendings counter, clears its target
 * table or tables, and asks AssetMng to load one file. The load callback lowers pendings whether
 * or not the load worked, and fills the tables only when the result is Success. The Get methods
 * read those tables, either by key or by scanning every row for a matching field. They return null
 * or an empty result until the matching Init callback has filled the table, or when the load
 * failed.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
public partial class ConfigMng
{
#region dressConfig表
    /// <summary>
    /// The other Init methods below follow this same sequence. Raising pendings before the load and
    /// lowering it in the callback keeps the counter at the number of loads still in flight; a
    /// caller can wait for it to reach zero before reading tables. Clearing first means that after
    /// a failed load the table is empty rather than stale.
    /// </summary>
    public void InitCosmeticRefTable()
    {
        // Pairs with the decrement in the callback; removing either side leaves pendings
        // permanently off by one.
        pendings++;
        // Cleared before loading, so any lookup made after this call but before the callback runs
        // finds nothing.
        cosmeticRefTable.Clear();
        // The file path is built from the persistent-data Config directory, the table name and the
        // shared extension field, e.g. "Config/" root + "dressConfig" + extension.
        AssetMng.instance.LoadAsset<DressConfigRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "dressConfig" + extension, (DressConfigRefTable x, EResult y) =>
        {
            // Decremented before the result check, so a failed load still counts as finished and
            // does not stall whoever waits on pendings.
            pendings--;
            if (y == EResult.Success)
            {
                // Rows are indexed by id; when two rows share an id, the later row in infoList
                // overwrites the earlier one.
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    cosmeticRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }

    /// <summary>
    /// 通过id 获取DressConfigRef
    /// </summary>
    public DressConfigRef GetCosmeticRef(int _id)
    {
        // Returns null for unknown ids without logging. The as cast also yields null if the stored
        // object is not a DressConfigRef.
        if (cosmeticRefTable.ContainsKey(_id))
        {
            return cosmeticRefTable[_id] as DressConfigRef;
        }
        return null;
    }

    /// <summary>
    /// Linear scan over every row comparing dressItem, so cost grows with table size. The first
    /// match the enumeration reaches is returned; null when no row has that item id.
    /// </summary>
    public DressConfigRef GetCosmeticRefByItemID(int _itemID)
    {
        foreach (DressConfigRef _ref in cosmeticRefTable.Values)
        {
            if (_ref.dressItem == _itemID)
            {
                return _ref;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the live table instance, not a copy, so its contents change when
    /// InitCosmeticRefTable runs again.
    /// </summary>
    public FDictionary GetCosmeticRefTable()
    {
        return cosmeticRefTable;
    }

    #endregion


    #region campactivity 阵营活动表

    public void InitCampActRefTable()
    {
        pendings++;
        campActRefTable.Clear();
        AssetMng.instance.LoadAsset<CampActivityRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "campactivity" + extension, (CampActivityRefTable x, EResult y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by id; duplicate ids keep the last row.
                    campActRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }

    //通过阵营 获取 CampActivityRef列表
    public List<CampActivityRef> GetCampActRefList(int _camp)
    {
        // A fresh list is built on every call and is empty, never null, when no row belongs to the
        // camp.
        List<CampActivityRef> actRefList = new List<CampActivityRef>();
        // Full scan of the table, filtering on campId equality.
        foreach (CampActivityRef _ref in campActRefTable.Values)
        {
            if (_ref.campId == _camp)
            {
                actRefList.Add(_ref);
            }
        }
        return actRefList;
    }

    public FDictionary GetCampActRefTable()
    {
        return campActRefTable;
    }


    #endregion

    #region OpenServiceActivities 开服活动表

    //开服活动
    public void InitOpenServiceActRefTable()
    {
        pendings++;
        openServiceActRefTable.Clear();
        // Loads the "OpenServiceActivities" file into openServiceActRefTable, keyed by id.
        AssetMng.instance.LoadAsset<OpenServiceActRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "OpenServiceActivities" + extension, (OpenServiceActRefTable x, EResult y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    openServiceActRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }

    //通过id 获取  OpenServiceActRef
    public OpenServiceActRef GetOpenServiceActRef(int _id)
    {
        // Unknown ids log an error and return null, unlike the cosmetic lookup, which returns null
        // silently.
        if (!openServiceActRefTable.ContainsKey(_id))
        {
            Debug.LogError("carnivalLevelRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return openServiceActRefTable[_id] as OpenServiceActRef;
    }

    public FDictionary GetOpenServiceActRefTable()
    {
        return openServiceActRefTable;
    }
    #endregion


    #region 章节配置表
    //章节配置
    public void InitChapterRefTable()
    {
        pendings++;
        chapterRefTable.Clear();
        // Loads "ChapterConfig"; rows are keyed by id.
        AssetMng.instance.LoadAsset<ChapterRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "ChapterConfig" + extension, (ChapterRefTable x, EResult y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    chapterRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }

    //通过id 获取ChapterRef
    public ChapterRef GetChapterRefForId(int _id)
    {
        // Returns null silently for a missing id.
        if (!chapterRefTable.ContainsKey(_id))
        {
            return null;
        }
        return chapterRefTable[_id] as ChapterRef;
    }

    public FDictionary GetChapterRefTable(int _camp)
    {
        // Builds a new filtered table per call; callers can modify it without affecting
        // chapterRefTable.
        FDictionary tmpCampTable = new FDictionary();
        foreach (ChapterRef _ref in chapterRefTable.Values)
        {
            // A chapter with camp 0 is shared by every camp. For example, with _camp = 2, rows
            // with camp 0 or 2 are copied and rows with camp 1 are left out.
            if(_ref.camp == 0 || _ref.camp == _camp)
            {
                // A row with id 0 is never copied, even when its camp matches.
                if (_ref.id == 0)
                {
                    continue;
                }
                tmpCampTable[_ref.id] = _ref;
            }
        }
        return tmpCampTable;
    }
    #endregion

    #region cardrank 成就卡表

    //cardrank 成就卡
    public void InitCardTaskRefTable()
    {
        pendings++;
        cardTaskRefTable.Clear();
        // Loads "Cardrank" into cardTaskRefTable, keyed by id.
        AssetMng.instance.LoadAsset<CardrankRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Cardrank" + extension, (CardrankRefTable x, EResult y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    cardTaskRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }

    //获取 CardTaskRef
    public CardrankRef GetCardTaskRef(int _taskStep,int _state)
    {
        // Scans all rows and returns the first whose taskId equals _taskStep and whose step equals
        // _state; both fields must match.
        foreach (CardrankRef _ref in cardTaskRefTable.Values)
        {
            if (_ref.taskId == _taskStep && _ref.step == _state)
            {
                return _ref as CardrankRef;
            }
        }
        return null;
    }

    #endregion

    #region taskgroup 每日任务表
    //taskgroup 每日任务
    public void InitTaskgroupRefTable()
    {
        pendings++;
        dailyTaskRefTable.Clear();
        // Loads "Taskgroup" into dailyTaskRefTable, keyed by id.
        AssetMng.instance.LoadAsset<TaskgroupRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Taskgroup" + extension, (TaskgroupRefTable x, EResult y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    dailyTaskRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }

    //通过id获取TaskgroupRef
    public TaskgroupRef GetTaskgroupRef(int _id)
    {
        // Logs an error and returns null when the id is missing.
        if (!dailyTaskRefTable.ContainsKey(_id))
        {
            Debug.LogError("dailyTaskRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return dailyTaskRefTable[_id] as TaskgroupRef;
    }

    public FDictionary GetTaskgroupRefTable()
    {
        return dailyTaskRefTable;
    }

    #endregion

    #region crusade 远征Ref表
    //crusade 远征
    public void InitCrusadeRefTable()
    {
        pendings++;
        crusadeRefTable.Clear();
        // Loads "crusade" into crusadeRefTable, keyed by id.
        AssetMng.instance.LoadAsset<CrusadeRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "crusade" + extension, (CrusadeRefTable x, EResult y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    crusadeRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }
    //通过id 获取CrusadeRef
    public CrusadeRef GetCrusadeRef(int _id)
    {
        // Logs an error and returns null when the id is missing.
        if (!crusadeRefTable.ContainsKey(_id))
        {
            Debug.LogError("crusadeRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return crusadeRefTable[_id] as CrusadeRef;
    }

    public FDictionary GetCrusadeRefTable()
    {
        return crusadeRefTable;
    }


    #endregion

    #region 衣橱表
    //装扮衣橱
    public void InitFittingRoom()
    {
        pendings++;
        dressSuitTable.Clear();
        // Loads "dressSuit" into dressSuitTable, keyed by suit id.
        AssetMng.instance.LoadAsset<DressSuitRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "dressSuit" + extension, (DressSuitRefTable x, EResult y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    dressSuitTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }

    //通过套装id 获取DressSuitRef
    public DressSuitRef GetSuitIDData(int _id)
    {
        // Returns null silently for an unknown suit id.
        if (dressSuitTable.ContainsKey(_id))
        {
            return dressSuitTable[_id] as DressSuitRef;
        }
        return null;
    }

    //获取装扮衣橱表
    public FDictionary GetAllFittingData()
    {
        // Returns the live dressSuitTable, which InitFittingRoom clears and refills.
        return dressSuitTable;
    }

    #endregion

    #region 跨服战配置表
    //跨服战
    public void InitCrossServerRefTable()
    {
        pendings++;
        crossServerRefTable.Clear();
        // Loads "crossServer" into crossServerRefTable, keyed by id.
        AssetMng.instance.LoadAsset<CrossServerRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "crossServer" + extension, (CrossServerRefTable x, EResult y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    crossServerRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }

    //通过id获取CrossServerRef
    public CrossServerRef GetCrossServerRefForId(int _id)
    {
        // Returns null silently for an unknown id.
        if (!crossServerRefTable.ContainsKey(_id))
        {
            return null;
        }
        return crossServerRefTable[_id] as CrossServerRef;
    }

    #endregion

    #region dailyReward 每日签到表
    //初始化DailyRewardRef表
    public void InitDailyRewardRefTable()
    {
        pendings++;
        dailyRewardRefTable.Clear();
        AssetMng.instance.LoadAsset<DailyRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "dailyReward" + extension, (DailyRewardRefTable x, EResult y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by day rather than id, so GetDailyRewardRef takes a sign-in day count.
                    // Two rows with the same day keep the last one.
                    dailyRewardRefTable[x.infoList[i].day] = x.infoList[i];
                }
            }
        }, false);
    }

    //通过签到天数 _day 获取DailyRewardRef
    public DailyRewardRef GetDailyRewardRef(int _day)
    {
        // Logs an error and returns null for a day with no row.
        if (!dailyRewardRefTable.ContainsKey(_day))
        {
            Debug.LogError("dailyRewardRefTable 中找不到索引为" + _day + "的配置!");
            return null;
        }

        return dailyRewardRefTable[_day] as DailyRewardRef;
    }

    public FDictionary GetDailyRewardRefTable()
    {
        return dailyRewardRefTable;
    }
    #endregion

    #region diamond 星宫表
    //初始化 DiamondRef 星宫
    public void InitDiamondRefTable()
    {
        pendings++;
        // Both diamond tables are cleared together so the id index and the position grouping
        // always come from the same load.
        diamondRefTable.Clear();
        diamondLevRefTable.Clear();
        AssetMng.instance.LoadAsset<DiamondRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "diamond" + extension, (DiamondRefTable x, EResult y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Each row goes into two indexes: by id, and appended to the list for its
                    // diamondPosition.
                    diamondRefTable[x.infoList[i].id] = x.infoList[i];
                    // The list for a position is created on first sight. For example, rows with
                    // positions 3, 3, 5 produce a two-element list under 3 and a one-element list
                    // under 5, each in infoList order.
                    if (!diamondLevRefTable.ContainsKey(x.infoList[i].diamondPosition))
                    {
                        diamondLevRefTable[x.infoList[i].diamondPosition] = new List<DiamondRef>();
                    }

                    // configList is the same list stored in the table, so Add updates the stored
                    // grouping directly.
                    List<DiamondRef> configList = diamondLevRefTable[x.infoList[i].diamondPosition] as List<DiamondRef>;
                    configList.Add(x.infoList[i]);
                }
            }
        }, false);
    }

    //通过id 获取DiamondRef
    public DiamondRef GetDiamondRef(int _id)
    {
        // Logs an error and returns null when the id is missing.
        if (!diamondRefTable.ContainsKey(_id))
        {
            Debug.LogError("diamondRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return diamondRefTable[_id] as DiamondRef;
    }

    /// <summary>
    /// Returns the stored list itself, not a copy, so changes made by the caller alter the table.
    /// Null, not an empty list, for a position with no rows.
    /// </summary>
    public List<DiamondRef> GetLevDiamondList(int _pos)
    {
        if(diamondLevRefTable.ContainsKey(_pos))
        {
            return diamondLevRefTable[_pos] as List<DiamondRef>;
        }
        return null;
    }

    #endregion

    #region diamondExp星宫升级表
    //初始化 DiamondExpRef 星宫升级
    public void InitDiamondExpRefTable()
    {
        pendings++;
        diamondExpRefTable.Clear();
        AssetMng.instance.LoadAsset<DiamondExpRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "diamondExp" + extension, (DiamondExpRefTable x, EResult y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by diamondLv, so GetDiamondExpRef takes a level, not a row id.
                    diamondExpRefTable[x.infoList[i].diamondLv] = x.infoList[i];
                }
            }
        }, false);
    }

    //通过等级 获取DiamondExpRef
    public DiamondExpRef GetDiamondExpRef(int _lv)
    {
        // Logs an error and returns null for a level with no row.
        if (!diamondExpRefTable.ContainsKey(_lv))
        {
            Debug.LogError("diamondExpRefTable 中找不到索引为" + _lv + "的配置!");
            return null;
        }
        return diamondExpRefTable[_lv] as DiamondExpRef;
    }

    public FDictionary GetDiamondExpRefTable()
    {
        return diamondExpRefTable;
    }

    #endregion

    #region 副本表
    //初始化DungeonGroupRef表
    public void InitDungeonGroupRefTable()
    {
        pendings++;
        dungeonGroupRefTable.Clear();
        // Loads "dungenGroupConfig" into dungeonGroupRefTable, keyed by id.
        AssetMng.instance.LoadAsset<DungeonGroupRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "dungenGroupConfig" + extension, (DungeonGroupRefTable x, EResult y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    dungeonGroupRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }

    //通过id 获取DungeonGroupRef
    public DungeonGroupRef GetDungeonGroupRef(int _id)
    {
        // Logs an error and returns null when the id is missing.
        if (!dungeonGroupRefTable.ContainsKey(_id))
        {
            Debug.LogError("dungeonGroupRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return dungeonGroupRefTable[_id] as DungeonGroupRef;
    }

    public FDictionary GetDungeonGroupRefTable()
    {
        return dungeonGroupRefTable;
    }

    //初始化副本表
    public void InitDungeonRefTable()
    {
        pendings++;
        dungeonRefTable.Clear();
        // The scene index is cleared together with the id index because both are filled from the
        // same rows.
        dungeonSceneTypeTable.Clear();
        AssetMng.instance.LoadAsset<DungeonRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "dungenConfig" + extension, (DungeonRefTable x, EResult y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    dungeonRefTable[x.infoList[i].id] = x.infoList[i];
                    // Indexes the same row by its dungeonScene. When several dungeons share a
                    // scene, the last one in infoList wins, so GetDungeonSceneTypeRef returns only
                    // that one.
                    dungeonSceneTypeTable[x.infoList[i].dungeonScene] = x.infoList[i];
                }
            }
        }, false);
    }

    //通过id 获取表格 DungeonRef数据
    public DungeonRef GetDungeonRef(int _id)
    {
        if (!dungeonRefTable.ContainsKey(_id))
        {
            Debug.LogError("dungeonRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return dungeonRefTable[_id] as DungeonRef;
    }

    /// <summary>
    /// 副本场景对应的副本信息
    /// </summary>
    public DungeonRef GetDungeonSceneTypeRef(int _sceneID)
    {
        // Logs an error and returns null for a scene with no dungeon row.
        if (!dungeonSceneTypeTable.ContainsKey(_sceneID))
        {
            Debug.LogError("dungeonSceneTypeTable 中找不到索引为" + _sceneID + "的配置!");
            return null;
        }
        return dungeonSceneTypeTable[_sceneID] as DungeonRef;
    }

#endregion

    #region dungeonStage 副本细节表
    //初始化 dungeonStage 副本细节表
    public void InitDungeonStageRefTable()
    {
        pendings++;
        dungeonStageRefTable.Clear();
        AssetMng.instance.LoadAsset<DunGeonStageRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "dungenstage" + extension, (DunGeonStageRefTable x, EResult y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by list position i rather than by any row field. For example, three
                    // rows produce keys 0, 1 and 2. GetDungeonStageRef depends on these contiguous
                    // integer keys.
                    dungeonStageRefTable[i] = x.infoList[i];
                }
            }
        }, false);
    }

    /// <summary>
    /// 通过副本id及副本阶段获取DunGeonStageRef
    /// </summary>
    /// <param name="_scene">副本id</param>
    /// <param name="_step">副本阶段</param>
    public DunGeonStageRef GetDungeonStageRef(int _scene, int _step)
    {
        // Walks keys 0 to Count-1, which match the positions written by InitDungeonStageRefTable,
        // and returns the first row whose sceneId and stage both match.
        for (int i = 0; i < dungeonStageRefTable.Count; i++)
        {
            // Reads by integer key through the indexer, relying on the table holding exactly the
            // keys 0..Count-1.
            DunGeonStageRef _ref = dungeonStageRefTable[i] as DunGeonStageRef;
            if (_ref.sceneId == _scene && _ref.stage == _step)
            {
                return _ref;
            }

        }
        return null;
    }
#endregion

    #region 神器碎片表
    //初始化 debris神器碎片表
    public void InitDebrisRefTable()
    {
        pendings++;
        debrisRefTable.Clear();
        AssetMng.instance.LoadAsset<DebrisRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "debrisConfig" + extension, (DebrisRefTable x, EResult y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by debrisId. The two lookups below search on other fields, so neither
                    // can use this key directly.
                    debrisRefTable[x.infoList[i].debrisId] = x.infoList[i];
                }
            }
        }, false);
    }
     
    //通过碎片道具id debrisItemId 获取DebrisRef
    public DebrisRef GetDebrisRefById(int _id)
    {
        // Linear scan matching debrisItemId, not the debrisId key; returns the first match or
        // null.
        foreach (int debrisId in debrisRefTable.Keys)
        {
            DebrisRef _ref = debrisRefTable[debrisId] as DebrisRef;
            if (_ref.debrisItemId == _id)
            {
                return _ref;
            }
        }
        return null;
    }

    /// <summary>
    /// targetItemId
    /// </summary>
    public DebrisRef GetDebrisRefByItemId(int _itemID)
    {
        // Linear scan matching targetItemId; returns the first fragment row that produces the
        // given item, or null.
        foreach (int debrisId in debrisRefTable.Keys)
        {
            DebrisRef _ref = debrisRefTable[debrisId] as DebrisRef;
            if (_ref.targetItemId == _itemID)
            {
                return _ref;
            }
        }
        return null;
    }
   
    #endregion

    #region 军团捐献等级表
    //初始化DonationRef 军团捐献等级表
    public void InitGuildDonateRefTable()
    {
        pendings++;
        guildDonateRefTable.Clear();
        // Loads "Donation" into guildDonateRefTable, keyed by id.
        AssetMng.instance.LoadAsset<DonationRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Donation" + extension, (DonationRefTable x, EResult y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    guildDonateRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }

    //通过id 获取DonationRef
    public DonationRef GetDonationRef(int _id)
    {
        // Returns null silently for an unknown id.
        if (guildDonateRefTable.ContainsKey(_id))
        {
            return guildDonateRefTable[_id] as DonationRef;
        }
        return null;
    }


    //初始化DropContentRef 捐献物品表
    public void InitGuildDropContentRefTable()
    {
        pendings++;
        dropContentRefTable.Clear();
        // Loads "DropContentConfig" into dropContentRefTable, keyed by each row's own id. One drop
        // id can span many rows.
        AssetMng.instance.LoadAsset<DropContentRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "DropContentConfig" + extension, (DropContentRefTable x, EResult y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    dropContentRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }

    //通过掉落id 获取物品列表DropContentRefList
    public List<DropContentRef> GetDropItemListByDropId(int _dropId)
    {
        // Collects every row whose dropContentId equals _dropId into a new list; the result is
        // empty, never null, when nothing matches.
        List<DropContentRef> _RefList = new List<DropContentRef>();
        foreach (int id in dropContentRefTable.Keys)
        {
            DropContentRef _ref = dropContentRefTable[id] as DropContentRef;
            if (_ref.dropContentId == _dropId)
            {
                _RefList.Add(_ref);
            }
        }
        return _RefList;
    }
    #endregion

    #region 抽卡相关表格

    //draw 抽卡
    public void InitDrawRefTable()
    {
        pendings++;
        drawRefTable.Clear();
        // Loads "draw" into drawRefTable, keyed by id.
        AssetMng.instance.LoadAsset<DrawRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "draw" + extension, (DrawRefTable x, EResult y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    drawRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }

    /// <summary>
    /// 获取DrawRef
    /// </summary>
    public DrawRef GetDrawRef(int _id)
    {
        // Logs an error and returns null when the id is missing.
        if (!drawRefTable.ContainsKey(_id))
        {
            Debug.LogError("drawRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return drawRefTable[_id] as DrawRef;
    }

    public FDictionary GetDrawRefTable()
    {
        return drawRefTable;
    }

    #endregion


    #region 镖车活动表
    //镖车奖励表格
    public void InitDartActRewardRefTable()
    {
        pendings++;
        dartActRewardRefTable.Clear();
        // Loads "protectVehicle" into dartActRewardRefTable, keyed by id.
        AssetMng.instance.LoadAsset<ProtectVehicleRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "protectVehicle" + extension, (ProtectVehicleRefTable x, EResult y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    dartActRewardRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }

    public FDictionary GetDartActRewardRefTable()
    {
        return dartActRewardRefTable;
    }

    /// <summary>
    /// 通过ID获得镖车奖励信息
    /// </summary>
    public ProtectVehicleRef GetDartActRewardRef(int _id)
    {
        // Reports a missing id through GameSys.LogError and returns null.
        if(!dartActRewardRefTable.ContainsKey(_id))
        {
            GameSys.LogError("dartActRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return dartActRewardRefTable[_id] as ProtectVehicleRef;
    }

    //镖车活动表格
    public void InitDartActRefTable()
    {
        pendings++;
        dartActRefTable.Clear();
        // Loads "Newdart" into dartActRefTable.
        AssetMng.instance.LoadAsset<NewdartRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Newdart" + extension, (NewdartRefTable x, EResult y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by camp, so there is one row per camp and the last row for a camp
                    // wins.
                    dartActRefTable[x.infoList[i].camp] = x.infoList[i];
                }
            }
        }, false);
    }

    /// <summary>
    /// 通过镖车的阵营信息  获得阵营镖车信息
    /// </summary>
    public NewdartRef GetDartActRef(int _camp)
    {
        // The lookup key is a camp value, matching how InitDartActRefTable indexes the rows.
        if (!dartActRefTable.ContainsKey(_camp))
        {
            GameSys.LogError("dartActRefTable 中找不到索引为" + _camp + "的配置!");
            return null;
        }
        return dartActRefTable[_camp] as NewdartRef;
    }

    #endregion

    #region 魔物表
    public void InitDevilRefTable()
    {
        pendings++;
        devilRefTable.Clear();
        // Loads "Devil" into devilRefTable, keyed by id.
        AssetMng.instance.LoadAsset<DevilRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Devil" + extension, (DevilRefTable x, EResult y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    devilRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }

    /// <summary>
    /// 获取所有魔物表
    /// </summary>
    public FDictionary GetDevilRefTable()
    {
        return devilRefTable;
    }

    //通过ID 获取对应的魔物信息数据
    public DevilRef GetDevilRef(int _id)
    {
        // Reports a missing id through GameSys.LogError and returns null.
        if(!devilRefTable.ContainsKey(_id))
        {
            GameSys.LogError("devilRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return devilRefTable[_id] as DevilRef;
    }

    //通过等级 获取魔物信息
    public DevilRef GetDevilRefFormLev(int _lev)
    {
        // Returns the first row whose levelMin..levelMax range contains _lev, with both ends
        // inclusive. For example, _lev = 10 matches a row with min 1 and max 10. If ranges
        // overlap, the row the enumeration reaches first wins.
        foreach (DevilRef _ref in devilRefTable.Values)
        {
            if (_lev >= _ref.levelMin && _lev <= _ref.levelMax)
            {
                return _ref;
            }
        }
        return null;
    }
    #endregion

    #region 从者表
    //Entourage 从者
    public void InitEntourageRefTable()
    {
        pendings++;
        entourageRefTable.Clear();
        // Loads "Entourage" into entourageRefTable, keyed by id.
        AssetMng.instance.LoadAsset<EntourageRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Entourage" + extension, (EntourageRefTable x, EResult y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    entourageRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }

    //通过id 获取EntourageRef
    public EntourageRef GetEntourageRef(int _id)
    {
        // Returns null silently for an unknown id.
        if (entourageRefTable.ContainsKey(_id))
        {
            EntourageRef _ref = entourageRefTable[_id] as EntourageRef;
            return _ref;
        }
        return null;
    }

    /// <summary>
    /// Linear scan matching needSoulId; returns the first match, or null when no entourage uses
    /// that soul id.
    /// </summary>
    public EntourageRef GetEntourageRefBySoulId(int _soulId)
    {
        foreach (EntourageRef _ref in entourageRefTable.Values)
        {
            if(_ref.needSoulId == _soulId)
            {
                return _ref;
            }
        }
        return null;
    }

    //Entourage 从者经验升级表
    public void InitEntourageExpRefTable()
    {
        pendings++;
        entourageExpRefTable.Clear();
        AssetMng.instance.LoadAsset<EntourageExpRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "EntourageExp" + extension, (EntourageExpRefTable x, EResult y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by level, so GetEntourageExpRef takes a level value.
                    entourageExpRefTable[x.infoList[i].level] = x.infoList[i];
                }
            }
        }, false);
    }

    //通过等级获取EntourageExpRef
    public EntourageExpRef GetEntourageExpRef(int _lv)
    {
        // Returns null silently for a level with no row.
        if (entourageExpRefTable.ContainsKey(_lv))
        {
            EntourageExpRef _ref = entourageExpRefTable[_lv] as EntourageExpRef;
            return _ref;
        }
        return null;
    }

    //EntourageTalk  从者对话
    public void InitEntourageTalkRefTable()
    {
        pendings++;
        entourageTalkRefTable.Clear();
        AssetMng.instance.LoadAsset<EntourageTalkRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "EntourageTalk" + extension, (EntourageTalkRefTable x, EResult y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // InitData runs on each row before it is stored, so every row in the table has
                    // already had InitData called when GetEntourageTalkStepRef reaches it.
                    x.infoList[i].InitData();
                    entourageTalkRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }
    /// <summary>
    /// 从者id及对话类型获取EntourageTalkStepRef
    /// </summary>
    /// <param name="_id">从者ID</param>
    public EntourageTalkStepRef GetEntourageTalkStepRef(int _id,EntourageTalkType _type)
    {
        // Returns null when the id is missing or the stored object is not an EntourageTalkRef.
        // Otherwise the choice of step for _type is left to the row's own GetEntourageTalkStepRef.
        if (entourageTalkRefTable.ContainsKey(_id))
        {
            EntourageTalkRef _ref = entourageTalkRefTable[_id] as EntourageTalkRef;
            if(_ref != null)
            {
                return _ref.GetEntourageTalkStepRef(_type);
            }
            return null;
        }
        return null;
    }
    #endregion

    #region 物品表
    //Equipment 物品表
    public void InitEquipmentRefTable()
    {
        pendings++;
        equipmentRefTable.Clear();
        // resIDRefTable is a second index over the same rows, so it is cleared along with the id
        // table.
        resIDRefTable.Clear();
        AssetMng.instance.LoadAsset<EquipmentRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "ItemConfig" + extension, (EquipmentRefTable x, EResult y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Keyed by id; a duplicate id keeps the last row.
                    equipmentRefTable[x.infoList[i].id] = x.infoList[i];
                    // Unlike the id index, the serverResId index keeps the first row seen, because
                    // an existing key is not overwritten; serverResId 0 is never indexed. For
                    // example, rows A and B that both have serverResId 5 leave A under key 5.
                    if(!resIDRefTable.ContainsKey(x.infoList[i].serverResId) && x.infoList[i].serverResId != 0)
                    {
                        resIDRefTable[x.infoList[i].serverResId] = x.infoList[i];
                    }
                }
            }
        }, false);
    }

    //通过id 获取EquipmentRef
    public EquipmentRef GetEquipmentRef(int _id)
    {
        // Returns null silently for an unknown item id.
        if (!equipmentRefTable.ContainsKey(_id))
        {
            return null;
        }
        return equipmentRefTable[_id] as EquipmentRef;
    }

    //通过resid 获取EquipmentRef
    public EquipmentRef GetEquipByResIDRef(int _resID)
    {
        // Returns null for an unknown serverResId, including 0, which InitEquipmentRefTable never
        // indexes.
        if (!resIDRefTable.ContainsKey(_resID))
        {
            return null;
        }
        return resIDRefTable[_resID] as EquipmentRef;
    }
    #endregion

    #region 神器升阶表
    /// <summary>
    /// 神器升阶信息普通元素
    /// </summary>
    public void InitEquipImpRewardRefTable()
    {
        pendings++;
        equipImpRewardRefTable.Clear();
        // Loads "equipImpReward" into equipImpRewardRefTable, keyed by id.
        AssetMng.instance.LoadAsset<EquipImpRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "equipImpReward" + extension, (EquipImpRewardRefTable x, EResult y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    equipImpRewardRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }

    /// <summary>
    /// 通过ID获得神级升阶信息
    /// </summary>
    public EquipImpRewardRef GetEquipImpRewardRef(int _id)
    {
        // Logs an error and returns null when the id is missing.
        if (!equipImpRewardRefTable.ContainsKey(_id))
        {
            Debug.LogError("equipImpRewardRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return equipImpRewardRefTable[_id] as EquipImpRewardRef;
    }

    /// <summary>
    /// 获取神级升阶表
    /// </summary>
    public FDictionary GetEquipImpRewardRefTable()
    {
        // Returns the live table instance, which a later InitEquipImpRewardRefTable call clears
        // and refills.
        return equipImpRewardRefTable;
    }

    #endregion

    #region 国战恩泽
    //employ恩泽任命表格
    public void InitCountryEnRefTable()
    {
        pendings++;
        countryEnRefTable.Clear();
        // Loads the "employ" file into countryEnRefTable, keyed by id.
        AssetMng.instance.LoadAsset<EmployRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "employ" + extension, (EmployRefTable x, EResult y) =>
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    countryEnRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }

    /// <summary>
    /// 通过ID得到恩泽表项
    /// </summary>
    /// <param name="_id">ID</param>
    public EmployRef GetEmployRef(int _id)
    {
        // Returns null silently for an unknown id. The as cast also yields null if the stored
        // object is not an EmployRef.
        if (countryEnRefTable.ContainsKey(_id))
        {
            EmployRef _ref = countryEnRefTable[_id] as EmployRef;
            return _ref;
        }
        return null;
    }
    #endregion
}
