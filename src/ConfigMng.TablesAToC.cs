/*
 * Loads game configuration tables through AssetMng from the Config folder under the persistent
 * data path, and answers lookups against the dictionaries it fills. Each Init method raises the
 * shared pendings counter, clears its FDictionary, and requests one file; the callback lowers
 * pendings whatever the result, and copies rows into the dictionary only on success, keyed by a
 * field of each row. A table stays empty from its Clear until its callback runs, so lookups made
 * in that window miss. Most single-row getters log an error and return null for an unknown key.
 * Others scan the values for a matching field and return null silently.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 文件读取管理器，用于加载xml配置文件，文件配置表实例，基类需要继承的接口抽象类
/// </summary>
public partial class ConfigMng  {

    /// <summary>
    /// 获取地图对象表数据
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public ArcheologyEnemyRef GetArcheologyEnemyRefTable(int _id)
    {
        // Checking the key first turns a missing id into a logged error and a null result. The as
        // cast also gives null if the stored row is of another type.
        if (archeologyEnemyRefTable.ContainsKey(_id))
        { return archeologyEnemyRefTable[_id] as ArcheologyEnemyRef; }
        UnityEngine.Debug.LogError("archeologyEnemyRefTable 中找不到索引为" + _id + "的配置!");
        return null;
    }
    /// <summary>
    /// 初始化成就表
    /// </summary>
    public void InitAchievementRefTable()
    {
        // pendings goes up before the request and the callback brings it back down, so while it is
        // above zero at least one table load has not called back yet.
        ++pendings;
        // Clearing first means a reload drops every old row; until the callback fills the table
        // again, GetAchievementRef misses and logs errors.
        achievementRefTable.Clear();
        // The path is the Config folder under the persistent data path, then the file name
        // "achievement", then the shared extension field.
        AssetMng.instance.LoadAsset<AchievementRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "achievement" + extension, delegate (AchievementRefTable x, EResult y)
        {
            // This decrement runs before the result is checked, so a failed load is counted as
            // finished just like a successful one.
            --pendings;
            // On any result other than Success the table is left empty, and every later lookup
            // logs a missing-index error.
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // Rows are stored by indexer assignment, so a repeated id keeps only the last
                    // row in file order; for example, two rows with id 5 leave one entry holding
                    // the second.
                    achievementRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }

    /// <summary>
    /// Returns the field itself, so callers can enumerate every loaded achievement row through the
    /// same dictionary the getters read.
    /// </summary>
    public FDictionary GetAchievementRefTable()
    {
        return achievementRefTable;
    }

    /// <summary>
    /// Counts distinct ids, not file rows; it is 0 before the load calls back or after a failed
    /// load.
    /// </summary>
    public int GetAchievementRefTablesLenth()
    {
        return achievementRefTable.Count;
    }
    /// <summary>
    /// 获取成就表数据
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public AchievementRef GetAchievementRef(int _id)
    {
        if (achievementRefTable.ContainsKey(_id))
        { return achievementRefTable[_id] as AchievementRef; }
        UnityEngine.Debug.LogError("achievementRefTable 中找不到索引为" + _id + "的配置!");
        return null;
    }
    /// <summary>
    /// 初始化成就类型奖励
    /// </summary>
    public void InitAchieveLevelRefTable()
    {
        ++pendings;
        achieveLevelRefTable.Clear();
        AssetMng.instance.LoadAsset<AchieveLevelRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "achieveLevel" + extension, delegate (AchieveLevelRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // This table is keyed by the row's level rather than an id, so the _id passed
                    // to GetAchieveLevelRef is matched against levels.
                    achieveLevelRefTable[x.infoList[i].level] = x.infoList[i];
                }
            }
        }, false);
    }

    /// <summary>
    /// 获取成就类型奖励表数据
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public AchieveLevelRef GetAchieveLevelRef(int _id)
    {
        // Values of zero or below return null without logging, so a 0 meaning "no level" stays
        // quiet while an unknown positive level is reported.
        if (_id > 0)
        {
            if (achieveLevelRefTable.ContainsKey(_id))
            { return achieveLevelRefTable[_id] as AchieveLevelRef; }
            UnityEngine.Debug.LogError("achieveLevelRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return null;
    }

    /// <summary>
    /// Number of distinct levels loaded; duplicate levels in the file collapse into one entry.
    /// </summary>
    public int GetAchieveLevelRefTableLenth()
    {
        return achieveLevelRefTable.Count;
    }

    /// <summary>
    /// 初始化成就类型表
    /// </summary>
    public void InitAchieveTypeRefTable()
    {
        ++pendings;
        achieveTypeRefTable.Clear();
        AssetMng.instance.LoadAsset<AchieveTypeRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "achieveType" + extension, delegate (AchieveTypeRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    achieveTypeRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }
    /// <summary>
    /// 获取成就类型数据
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public AchieveTypeRef GetAchieveTypeRef(int _id)
    {
        // As with achievement levels, non-positive ids return null silently and only unknown
        // positive ids are logged.
        if (_id > 0)
        {
            if (achieveTypeRefTable.ContainsKey(_id))
            { return achieveTypeRefTable[_id] as AchieveTypeRef; }
            UnityEngine.Debug.LogError("achieveTypeRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return null;
    }

    /// <summary>
    /// 初始化任务表
    /// </summary>
    public void InitAdventureRefTable()
    {
        ++pendings;
        adventureRefTable.Clear();
        // Loads the "adventure" file and keys each row by id; a repeated id keeps the later row.
        AssetMng.instance.LoadAsset<AdventureRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "adventure" + extension, delegate (AdventureRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for(int i=0;i<x.infoList.Count;i++)
                {
                    adventureRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }
    /// <summary>
    /// Counts distinct adventure ids currently held, 0 until the load succeeds.
    /// </summary>
    public int GetAdventureRefTableLenth()
    {
        return adventureRefTable.Count;
    }
    public FDictionary GetAdventureRefTable()
    {
        return adventureRefTable;
    }
    /// <summary>
    /// 获取任务表数据
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public AdventureRef GetAdventureRef(int _id)
    {
        if (adventureRefTable.ContainsKey(_id))
        { return adventureRefTable[_id] as AdventureRef; }
        UnityEngine.Debug.LogError("adventureRefTable 中找不到索引为" + _id + "的配置!");
        return null;
    }

	/// <summary>
	/// 初始化官方活动表表
	/// </summary>
    public void InitManyActivitiesRefTable()
	{
		++pendings;
		manyActivitiesRefTable.Clear();
		// Loads the "ManyActivities" file into manyActivitiesRefTable, following the same
		// pending-count and clear-then-fill order as the other tables.
		AssetMng.instance.LoadAsset<ManyActivitiesRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "ManyActivities" + extension, delegate (ManyActivitiesRefTable x, EResult y)
		                    {
			--pendings;
			if (y == EResult.Success)
			{
                for (int i = 0; i < x.infoList.Count; i++)
				{
                    manyActivitiesRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		}, false);
	}
    public int GetManyActivitiesRefTableLenth()
    {
        return manyActivitiesRefTable.Count;
    }
    public FDictionary GetManyActivitiesRefTable()
    {
        return manyActivitiesRefTable;
    }
	/// <summary>
	/// 获取官方活动数据
	/// </summary>
	/// <param name="_id"></param>
	/// <returns></returns>
    public ManyActivitiesRef GetManyActivitiesRef(int _id)
	{
        // A missing id is logged and yields null; a present id whose row is not a
        // ManyActivitiesRef yields null without a log.
        if (manyActivitiesRefTable.ContainsKey(_id))
		{ 
            return manyActivitiesRefTable[_id] as ManyActivitiesRef; 
        }
        UnityEngine.Debug.LogError("manyActivitiesRefTable 中找不到索引为" + _id + "的配置!");
        return null;
	}


    /// <summary>
    /// 初始化Arena奖励表
    /// </summary>
    public void InitArenaRewardRefTable()
    {
        ++pendings;
        arenaRewardRefTable.Clear();
        // Loads "arenaReward" keyed by id, though GetArenaRewardRef ignores the keys and searches
        // the rows by rank range.
        AssetMng.instance.LoadAsset<ArenaRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "arenaReward" + extension, delegate (ArenaRewardRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    arenaRewardRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }

    /// <summary>
    /// 获取Arena奖励数据
    /// </summary>
    /// <param name="_rank"></param>
    /// <returns></returns>
    public ArenaRewardRef GetArenaRewardRef(int _rank)
    {
        // Walks the rows in the dictionary's enumeration order and returns the first whose range
        // holds the rank; if none does, it returns null without logging.
        foreach (var v in arenaRewardRefTable.Values)
        {
            ArenaRewardRef info = v as ArenaRewardRef;

            // Ranks above this row's upper bound skip it at once.
            if (_rank > info.rankLeveTwelve)
            {
                continue;
            }
            else if ((_rank >= info.rankLeveEleven) && (_rank < info.rankLeveTwelve) )
            {
                return info;
            }
        }
        return null;
    }
    /// <summary>
    /// 初始化图标提示表
    /// </summary>
    public void InitActivereMinderRefTable()
    {
        ++pendings;
        activereMinderRefTable.Clear();
        // Loads the "Activereminder" file; rows are keyed by id.
        AssetMng.instance.LoadAsset<ActivereMinderRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Activereminder" + extension, delegate (ActivereMinderRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    activereMinderRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }
    /// <summary>
    /// 获得图标提示表
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public ActivereMinderRef GetActivereMinderRef(int _id)
    {
        // A missing id is logged and returns null; otherwise the row is cast, and a row of another
        // type gives null.
        if (!activereMinderRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("activereMinderRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return activereMinderRefTable[_id] as ActivereMinderRef; 
    }
    /// <summary>
    /// 得到活动图标提示整个表
    /// </summary>
    /// <returns></returns>
    public FDictionary GetActivereMinderRefTable()
    {
        return activereMinderRefTable;
    }

    /// <summary>
    /// 初始化冒险商店数据表
    /// </summary>
    public void InitAdventureStoreRefTable()
    {
        ++pendings;
        adventureStoreRefTable.Clear();
        // Rows from "adventureStore" are keyed by itemid, so the store getters take an item id
        // rather than a row id.
        AssetMng.instance.LoadAsset<AdventureStoreRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "adventureStore" + extension, delegate (AdventureStoreRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    adventureStoreRefTable[x.infoList[i].itemid] = x.infoList[i];
                }
            }
        }, false);
    }
	/// <summary>
	/// Looks up a store row by item id; if the file holds two rows for one item, only the later one
	/// is kept.
	/// </summary>
	public AdventureStoreRef GetAdventureStoreRef(int itemid)
	{
        if (!adventureStoreRefTable.ContainsKey(itemid))
		{
            UnityEngine.Debug.LogError("adventureStoreRefTable 中找不到索引为" + itemid + "的配置!");
			return null;
		}
        return adventureStoreRefTable[itemid] as AdventureStoreRef;
    }
    /// <summary>
    /// 获取冒险商店数据
    /// </summary>
    /// <returns>The adventure store table.</returns>
    public FDictionary GetAdventureStoreRefTable()
    {
        return adventureStoreRefTable;
    }



    /// <summary>
    /// 初始化精灵数据表
    /// </summary>
    public void InitAngelSwordRefTable()
    {
        ++pendings;
        angelSwordRefTable.Clear();
        // Rows from "AngelSword" are keyed by level, so GetAngelSwordRef takes a level.
        AssetMng.instance.LoadAsset<AngelSwordRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "AngelSword"  + extension, delegate (AngelSwordRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    angelSwordRefTable[x.infoList[i].level] = x.infoList[i];
                }
            }
        }, false);
    }
    /// <summary>
    /// An unknown level is logged and returns null.
    /// </summary>
    public AngelSwordRef GetAngelSwordRef(int level)
    {
        if (!angelSwordRefTable.ContainsKey(level))
        {
            UnityEngine.Debug.LogError("angelSwordRefTable 中找不到索引为" + level + "的配置!");
            return null;
        }
        return angelSwordRefTable[level] as AngelSwordRef;
    }
    /// <summary>
    /// 获取精灵数据
    /// </summary>
    /// <returns>The angel sword table.</returns>
    public FDictionary GetAngelSwordTable()
    {
        return angelSwordRefTable;
    }


    /// <summary>
    /// 初始化精灵模型数据表
    /// </summary>
    public void InitAngelSwordModelRefTable()
    {
        ++pendings;
        angelSwordModelRefTable.Clear();
        // This table is filled from the "res" file as ResRefTable rows keyed by id, and
        // GetAngelSwordModelRef returns those ResRef rows.
        AssetMng.instance.LoadAsset<ResRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "res" + extension, delegate (ResRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int count = 0; count < x.infoList.Count; count++)
                {
                    angelSwordModelRefTable[x.infoList[count].id] = x.infoList[count];
                }
            }
        }, false);
    }

    /// <summary>
    /// A missing id is logged and returns null; the row is returned as a ResRef.
    /// </summary>
    public ResRef GetAngelSwordModelRef(int id)
    {
        if (!angelSwordModelRefTable.ContainsKey(id))
        {
            UnityEngine.Debug.LogError("angelSwordModelRefTable 中找不到索引为" + id + "的配置!");
            return null;
        }
        return angelSwordModelRefTable[id] as ResRef;
    }
    /// <summary>
    /// 获取精灵模型数据
    /// </summary>
    /// <returns>The angel sword model table.</returns>
    public FDictionary GetAngelSwordModelTable()
    {
        return angelSwordModelRefTable;
    }



    /// <summary>
    /// 初始化精灵祭炼数据表
    /// </summary>
    public void InitAngelSwordCultureRefTable()
    {
        ++pendings;
        angelSwordCultureRefTable.Clear();
        // Loads "culture" rows of type AngelSwordcultureRefTable; each row is keyed by itemId.
        AssetMng.instance.LoadAsset<AngelSwordcultureRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "culture" + extension, delegate (AngelSwordcultureRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // InitData runs on each row before it is stored, so whatever it prepares is
                    // already in place for the level lookups below.
                    x.infoList[i].InitData();

                    angelSwordCultureRefTable[x.infoList[i].itemId] = x.infoList[i];
                }
            }
        }, false);
    }

    /// <summary>
    /// Returns the whole row for a weapon id, logging and returning null when the id is absent.
    /// </summary>
    public SwordcultureRef GetSwordcultureRef(int _weaponID)
    {
        if (!angelSwordCultureRefTable.ContainsKey(_weaponID))
        {
            UnityEngine.Debug.LogError("angelSwordCultureRefTable 中找不到索引为" + _weaponID + "的配置!");
            return null;
        }
        return angelSwordCultureRefTable[_weaponID] as SwordcultureRef;
    }

    /// <summary>
    /// 获取精灵祭炼数据（根据武器ID和等级获得信息）
    /// </summary>
    /// <param name="_weaponID"></param>
    /// <param name="_lev"></param>
    /// <returns></returns>
    public AngelSwordcultureRef GetAngelSwordcultureRef(int _weaponID,int _lev)
    {
        // The key check logs the missing weapon id; a present row that is not a SwordcultureRef is
        // handled by the null check below and returns null silently.
        if (!angelSwordCultureRefTable.ContainsKey(_weaponID))
        {
            UnityEngine.Debug.LogError("angelSwordCultureRefTable 中找不到索引为" + _weaponID + "的配置!");
            return null;
        }
        SwordcultureRef swordture = angelSwordCultureRefTable[_weaponID] as SwordcultureRef;

        // The per-level result comes from GetCultureLevAngelSwordRef on the row and is passed back
        // unchanged, so an unknown level yields whatever that method returns.
        if (swordture != null) return swordture.GetCultureLevAngelSwordRef(_lev);

        return null;
    }

    /// <summary>
    /// 获取总的祭炼等级
    /// </summary>
    /// <param name="_weaponID"></param>
    /// <returns></returns>
    public int GetAngelSwordcultureRefCount(int _weaponID)
    {
        // A missing weapon id is logged and reported as 0 levels.
        if (!angelSwordCultureRefTable.ContainsKey(_weaponID))
        {
            UnityEngine.Debug.LogError("angelSwordCultureRefTable 中找不到索引为" + _weaponID + "的配置!");
            return 0;
        }
        SwordcultureRef swordture = angelSwordCultureRefTable[_weaponID] as SwordcultureRef;
        // The level total is the length of the row's itemIdList; for example, a list of 10 entries
        // gives 10.
        if (swordture != null) return swordture.itemIdList.Count;

        return 0;
    }

    /// <summary>
    /// 初始化次元手镯
    /// </summary>
    public void InitDimensityRefTable()
    {
        ++pendings;
        dimensityRefTable.Clear();
        // Rows from "Dimensity" are keyed by level, so GetDimensityRef takes a level.
        AssetMng.instance.LoadAsset<DimensityRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Dimensity" + extension, delegate (DimensityRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    dimensityRefTable[x.infoList[i].level] = x.infoList[i];
                }
            }
        }, false);
    }
    public DimensityRef GetDimensityRef(int level)
    {
        if (!dimensityRefTable.ContainsKey(level))
        {
            UnityEngine.Debug.LogError("dimensityRefTable 中找不到索引为" + level + "的配置!");
            return null;
        }
        return dimensityRefTable[level] as DimensityRef;
    }
    /// <summary>
    /// 获取次元手镯数据
    /// </summary>
    /// <returns></returns>
    public FDictionary GetDimensityTable()
    {
        return dimensityRefTable;
    }


   

    //神器注灵数据表格
    public FDictionary ArtifactRefTable
    {
        // Exposes the same dictionary that GetArtifactRef and the list helpers read.
        get { return artifactRefTable; }
    }
    /// <summary>
    /// 初始化神器注灵数据表
    /// </summary>
    public void InitArtifactRefTable()
    {
        ++pendings;
        artifactRefTable.Clear();
        // Loads "artifactForging" rows keyed by id, and counts toggle groups as it goes.
        AssetMng.instance.LoadAsset<ArtiFactForgRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "artifactForging" + extension, delegate (ArtiFactForgRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                // _type holds the toggle value of the previous row, starting at 0.
                int _type = 0;

                // The count restarts only on a successful load; after a failed load it keeps its
                // earlier value.
                ArtifacrMaxToggleNum = 0;
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    artifactRefTable[x.infoList[i].id] = x.infoList[i];

                    // Each change of toggleValue between consecutive rows in file order adds one.
                    // Values 1,1,2,2,3 give 3, but 1,2,1 also gives 3, since a returning value
                    // counts again. A leading row with value 0 adds nothing.
                    if (x.infoList[i].toggleValue != _type)
                    {
                        _type = x.infoList[i].toggleValue;
                        ArtifacrMaxToggleNum++;
                    }
                }

            }
        }, false);
    }
    /// <summary>
    /// 获得神器数据
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public ArtiFactForgRef GetArtifactRef(int _id)
    {
        // A missing id is logged and returns null.
        if (!artifactRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("artifactRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return artifactRefTable[_id] as ArtiFactForgRef;
    }

    /// <summary>
    /// 根据type 查询
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public ArtiFactForgRef GetArtifactRefType(int type)
    {
        // Returns the first row in enumeration order whose toggleValue equals the type, or null
        // without logging if none match.
        foreach (ArtiFactForgRef info in artifactRefTable.Values)
        {
            if (info.toggleValue == type)
                return info;
        }

        return null;
    }

    /// <summary>
    /// 根据type 获得结节List表格
    /// </summary>
    /// <param name="_type"></param>
    /// <returns></returns>
    public List<ArtiFactForgRef> GetLocalLevList(int _type, bool _needAll)
    {
        // arrBol collects every matching row; arr keeps one row for each distinct levelrange.
        List<ArtiFactForgRef> arr = new List<ArtiFactForgRef>();
        List<ArtiFactForgRef> arrBol = new List<ArtiFactForgRef>();

        foreach (ArtiFactForgRef data in artifactRefTable.Values)
        {
            // Rows whose career equals the current main player's Prof, and rows with career 0,
            // pass; so GameCenter.curMainPlayer must be set before this is called.
            if (GameCenter.curMainPlayer.Prof == data.career || data.career == 0)
            {
                if (data.toggleValue == _type)
                {
                    arrBol.Add(data);
                    // A row goes into arr only if no row already in arr has its levelrange. For
                    // example, levelranges 10,10,20 give arr two rows and arrBol three.
                    if (arr.FindAll(info => info.levelrange == data.levelrange).Count <= 0)
                        arr.Add(data);
                }

            }

        }

        // _needAll picks between every matching row and the one-per-levelrange list.
        if (_needAll)
            return arrBol;

        return arr;
    }

    /// <summary>
    /// 根据type 获得 子项Item表格
    /// </summary>
    /// <param name="_lev"></param>
    /// <param name="_type"></param>
    /// <returns></returns>
    public List<ArtiFactForgRef> GetLocalItemList(int _lev, int _type)
    {
        // Applies the same career filter as GetLocalLevList, then keeps rows whose levelrange and
        // toggleValue both match; the result may be empty but is never null.
        List<ArtiFactForgRef> arr = new List<ArtiFactForgRef>();
        foreach (ArtiFactForgRef data in artifactRefTable.Values)
        {
            if (GameCenter.curMainPlayer.Prof == data.career || data.career == 0)
            {
                if (data.levelrange == _lev && data.toggleValue == _type)
                {
                    arr.Add(data);
                }
            }
        }

        return arr;
    }
    /// <summary>
    /// 初始化英雄挑战数据表
    /// </summary>
    public void InitHeroDekaronRefTable()
    {
        ++pendings;
        heroDekaronRefTable.Clear();
        AssetMng.instance.LoadAsset<HeroDekaronRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "HeroDekaron" + extension, delegate (HeroDekaronRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // InitData prepares each row before it is stored, so GetTrialsDiffStepRef and
                    // stepList can be used right after the load.
                    x.infoList[i].InitData();
                    heroDekaronRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }

    /// <summary>
    /// 获取id对应的挑战配置
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public HeroDekaron GetHeroDekaron(int id)
    {
        // A missing id is logged and returns null.
        if (!heroDekaronRefTable.ContainsKey(id))
        {
            UnityEngine.Debug.LogError("heroDekaronRefTable 中找不到索引为" + id + "的配置!");
            return null;
        }
        return heroDekaronRefTable[id] as HeroDekaron;
    }

    /// <summary>
    /// 获得对应难度的配置
    /// </summary>
    /// <param name="id">逐鹿id</param>
    /// <param name="level">第几难度</param>
    /// <returns></returns>
    public HeroDekaronRef GetHeroDekaronRef(int id,int level)
    {
        if (!heroDekaronRefTable.ContainsKey(id))
        {
            UnityEngine.Debug.LogError("heroDekaronRefTable 中找不到索引为" + id + "的配置!");
            return null;
        }
        HeroDekaron dekaron = heroDekaronRefTable[id] as HeroDekaron;

        if (dekaron != null) {

            // Picks the entry for the requested difficulty from the row; its result is returned
            // unchanged and may be null.
            HeroDekaronRef cishu = dekaron.GetTrialsDiffStepRef(level);

            return cishu;
        }
        return null;
    }

    /// <summary>
    /// 获取id的最大难度
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int GetHeroDekaronMaxLevel(int id)
    {
        if (!heroDekaronRefTable.ContainsKey(id))
        {
            UnityEngine.Debug.LogError("heroDekaronRefTable 中找不到索引为" + id + "的配置!");
            return 0;
        }
        HeroDekaron heroDekaron = heroDekaronRefTable[id] as HeroDekaron;
        // The highest difficulty is the number of entries in stepList; a missing id or a row of
        // another type gives 0.
        if (heroDekaron != null) return heroDekaron.stepList.Count;

        return 0;
    }

    /// <summary>
    /// 获取最大声望值
    /// </summary>
    /// <returns></returns>
    public int GetHeroMaxPoint()
    {
        // Returns the number of distinct ids in the hero challenge table, not a value read from
        // any row.
        return heroDekaronRefTable.Count;
    }
    
    /// <summary>
    /// 初始化下载表格
    /// </summary>
    public void InitBundleFileDataTable()
    {
        // The flag is lowered before loading and raised in the callback whatever the result, so it
        // marks that the load finished, not that it succeeded.
        hasInitBundleFileDataTable = false;
        ++pendings;
        bundleFileDataTable.Clear();
        // This file uses a fixed name with an .assetbundle suffix instead of the shared extension,
        // and its entries are keyed by file name strings.
        AssetMng.instance.LoadAsset<BundleFileData>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "bundlefilesasset.assetbundle", delegate (BundleFileData x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.files.Count; i++)
                {
                    // A repeated fileName keeps the later entry.
                    bundleFileDataTable[x.files[i].fileName] = x.files[i];
                }
            }
            hasInitBundleFileDataTable = true;
        }, false);
       
    }

    /// <summary>
    /// 获取对应bundle信息
    /// </summary>
    /// <param name="_url"></param>
    /// <returns></returns>
    public FileData GetFileData(string _url)
    {
        // Unlike most getters here, an unknown url returns null without logging.
        if (bundleFileDataTable.ContainsKey(_url))
        {
            return bundleFileDataTable[_url] as FileData;
        }
        return null;
    }
    /// <summary>
    /// 初始化战场配置表
    /// </summary>
    public void InitBattleFieldRefTable()
    {
        ++pendings;
        battleFieldRefTable.Clear();
        // Loads "BattleField" rows keyed by id; GetBattleRefBySceneId searches the same rows by
        // scene.
        AssetMng.instance.LoadAsset<BattleFieldRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "BattleField" + extension, delegate (BattleFieldRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    battleFieldRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }
    /// <summary>
    /// 获得对应战场配置情况
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public BattleFieldRef GetBattleFieldRef(int _id)
    {
        // A missing id is logged and returns null.
        if (!battleFieldRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("battleFieldRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return battleFieldRefTable[_id] as BattleFieldRef;
    }
    /// <summary>
    /// 根据场景ID获得战场配置
    /// </summary>
    /// <param name="_sceneID"></param>
    /// <returns></returns>
    public BattleFieldRef GetBattleRefBySceneId(int _sceneID)
    {
        // Returns the first row in enumeration order whose warScence equals the scene id; with no
        // match it returns null silently.
        foreach (var v in battleFieldRefTable.Values)
        {
            BattleFieldRef info = v as BattleFieldRef;

            if (info.warScence == _sceneID)
            {
                return info;
            }
            
        }
        return null;
    }

    /// <summary>
    /// 获得战场表
    /// </summary>
    /// <returns></returns>
    public FDictionary GetBattleFieldRefTable()
    {
        return battleFieldRefTable;
    }
    /// <summary>
    /// 初始化战场系位阶表
    /// </summary>
    public void InitBattleGradeRefTable()
    {
        ++pendings;
        battleGradeRefTable.Clear();
        // Rows from the "grade" file are keyed by id.
        AssetMng.instance.LoadAsset<BattleGradeRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "grade" + extension, delegate (BattleGradeRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    battleGradeRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }
    /// <summary>
    /// 获得战场位阶情况
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public BattleGradeRef GetBattleGradeRef(int _id)
    {
        if (!battleGradeRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("battleGradeRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return battleGradeRefTable[_id] as BattleGradeRef;
    }
    /// <summary>
    /// 初始化阵营战情报表
    /// </summary>
    public void InitNewCampActiveTable()
    {
        ++pendings;
        newCampActiveTable.Clear();
        // Rows from the "campwar" file are keyed by id.
        AssetMng.instance.LoadAsset<NewCampactivityRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "campwar" + extension, delegate (NewCampactivityRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    newCampActiveTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }
    /// <summary>
    /// 获得阵营战情报情况
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public NewCampactivityRef GetNewCampActiveRef(int _id)
    {
        if (!newCampActiveTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("newCampActiveTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return newCampActiveTable[_id] as NewCampactivityRef;
    }
    /// <summary>
    /// 初始化元宝兑换配置表
    /// </summary>
    public void InitBuyGoldRefTable()
    {
        ++pendings;
        buyGoldRefTable.Clear();
        // Rows from the "buyGold" file are keyed by id.
        AssetMng.instance.LoadAsset<BuyGoldRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "buyGold" + extension, delegate (BuyGoldRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    buyGoldRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }

    /// <summary>
    /// 得到对应配置表
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public BuyGoldRef GetBuyGoldRef(int _id)
    {
        if (!buyGoldRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("buyGoldRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return buyGoldRefTable[_id] as BuyGoldRef;
    }


    /// <summary>
    /// 初始化专属Boss配置表
    /// </summary>
    public void InitPrivateBossRefTable()
    {
        ++pendings;
        privateBossRefTable.Clear();
        // Rows from "bossdekaron" are keyed by id; GetPrivateBossRef reads them through keys
        // counted from 1.
        AssetMng.instance.LoadAsset<BossDekaronRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "bossdekaron" + extension, delegate (BossDekaronRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    privateBossRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }

    /// <summary>
    /// 获得专属Boss表
    /// </summary>
    /// <returns></returns>
    public FDictionary GetPrivateBoss()
    {
        return privateBossRefTable;
    }
    /// <summary>
    /// 得到对应配置表
    /// </summary>
    /// <param name="_itemId"></param>
    /// <returns></returns>
    public BossDekaronRef GetPrivateBossRef(int _itemId)
    {
        // Reads keys 1 through Count in order; with 3 rows it reads keys 1, 2 and 3, and returns
        // the first whose needitem equals the item id. Only rows with those keys are checked, and
        // the method returns null when none match.
        for (int i = 0; i < privateBossRefTable.Count; i++)
        {
            BossDekaronRef info = privateBossRefTable[i + 1] as BossDekaronRef;

            if (info.needitem == _itemId)
                return info;
        }

        return null;
    }

    /// <summary>
    /// 初始化大转盘配置表
    /// </summary>
    public void InitBigLuckWheelRefTable()
    {
        ++pendings;
        bigLuckWheelRefTable.Clear();
        // Rows from "luckWheel" are keyed by id.
        AssetMng.instance.LoadAsset<BigLuckWheelRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "luckWheel" + extension, delegate (BigLuckWheelRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    bigLuckWheelRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }
    /// <summary>
    /// 获得大转盘内容
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public BigLuckWheelRef GetBigLuckWheelRef(int _id)
    {
        if (!bigLuckWheelRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("bigLuckWheelRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }

        return bigLuckWheelRefTable[_id] as BigLuckWheelRef;
    }

    /// <summary>
    /// 根据类型返回大转盘内容
    /// </summary>
    /// <param name="_type"></param>
    /// <returns></returns>
    public List<BigLuckWheelRef> GetBigLuckWheelRefListByType(PlayCircleType _type)
    {
        // The result is a new list, empty if no row has the requested wheel type.
        List<BigLuckWheelRef> data = new List<BigLuckWheelRef>();

        foreach (BigLuckWheelRef info in bigLuckWheelRefTable.Values)
        {
            // The enum value is compared as its integer value with each row's wheelType.
            if (info.wheelType == (int)_type)

                data.Add(info);
        }
        // Sorting by id puts the list in ascending id order, whatever order the dictionary
        // enumerates in.
        data.Sort(BigLuckWheelRefSort);

        return data;
    }
    /// <summary>
    /// 排序
    /// </summary>
    /// <param name="_e1"></param>
    /// <param name="_e2"></param>
    /// <returns></returns>
    protected int BigLuckWheelRefSort(BigLuckWheelRef _e1, BigLuckWheelRef _e2)
    {
        // Returns a negative number when _e1 has the smaller id, zero for equal ids and a positive
        // number otherwise; for ids 3 and 7 it returns -4, so 3 sorts first.
        return _e1.id - _e2.id;
    }
    /// <summary>
    /// 初始化行为表
    /// </summary>
    public void InitBehaviorRefTable()
    {
        ++pendings;
        behaviorRefTable.Clear();
        // Rows from "behavior" are keyed by id.
        AssetMng.instance.LoadAsset<BehaviorRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "behavior" + extension, delegate (BehaviorRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    behaviorRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        }, false);
    }

    /// <summary>
    /// 获得行为表
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public BehaviorRef GetBehaviorRef(int _id)
    {
        if (!behaviorRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("behaviorRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return behaviorRefTable[_id] as BehaviorRef;
    }

    /// <summary>
    /// 初始化阵营配置表
    /// </summary>
    public void InitCampRefTable()
    {
        ++pendings;
        campRefTable.Clear();
        // Rows from "CampConfig" are keyed by campId, so GetCampRef's _id is a camp id.
        AssetMng.instance.LoadAsset<CampRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "CampConfig" + extension, delegate (CampRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    campRefTable[x.infoList[i].campId] = x.infoList[i];
                }
            }
        }, false);
    }
    /// <summary>
    /// 获得阵营配置
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public CampRef GetCampRef(int _id)
    {
        if (!campRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("campRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return campRefTable[_id] as CampRef;
    }

    /// <summary>
    /// 初始化创角配置表
    /// </summary>
    public void InitCreateSettingRefTable()
    {
        ++pendings;
        createSettingRefTable.Clear();
        // Rows from "createSetting" are keyed by id.
        AssetMng.instance.LoadAsset<CreateSettingRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "createSetting" + extension, delegate (CreateSettingRefTable x, EResult y)
        {
            --pendings;
            if (y == EResult.Success)
            {
                // This loop uses foreach but stores rows the same way as the indexed loops: keyed
                // by id, with a later duplicate replacing an earlier one.
                foreach(CreateSettingRef info in x.infoList)
                {
                    createSettingRefTable[info.id] = info;
                }
            }
        }, false);
    }

    /// <summary>
    /// 获得创角配置表
    /// </summary>
    /// <param name="_id"></param>
    /// <returns></returns>
    public CreateSettingRef GetCreateSettingRef(int _id)
    {
        if (!createSettingRefTable.ContainsKey(_id))
        {
            UnityEngine.Debug.LogError("createSettingRefTable 中找不到索引为" + _id + "的配置!");
            return null;
        }
        return createSettingRefTable[_id] as CreateSettingRef;
    }
}
