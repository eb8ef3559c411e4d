/*
 * Loads a series of configuration tables from files under the persistent data path and exposes
 * lookups over them. Each Init method raises the shared pendings counter, clears its own table and
 * asks AssetMng to load one asset. The load callback lowers pendings whether or not the load
 * succeeded. On success it copies every row into a dictionary keyed by one row field. Getters then
 * read those dictionaries and cast the stored object back to its row type, returning null
 * (sometimes with a logged error) when the key is absent. Loading is callback-driven, so lookups
 * only see data after the matching callback has run; before that, or after a failed load, the
 * table is empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class ConfigMng
{
	#region flyPointRefTable
	/// <summary>
	/// Builds two views of the fly-point rows: flyPointRefTable keyed by id, and
	/// sceneFlyPointRefTable holding one list of rows per scene. Both are cleared first, so a
	/// repeated call rebuilds them instead of appending to old data.
	/// </summary>
	public void InitFlyPointRefTable()
	{
		// Raised before the load starts and lowered in the callback, so pendings counts this asset
		// as outstanding until AssetMng answers. Every Init method below follows the same pairing.
		pendings++;
		
		flyPointRefTable.Clear();
		sceneFlyPointRefTable.Clear();
		
		// The path is the Config/ folder under the persistent data path, plus the file name and
		// the shared extension field. The lambda runs later, when the asset finishes loading.
		AssetMng.instance.LoadAsset<FlyPointRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "FlyPointConfig" + extension, (FlyPointRefTable x, EResult y) => {
			// Lowered before the result is checked, so a failed load still releases its pending
			// count. The table then stays empty after the Clear above.
			pendings--;
			if (y == EResult.Success)
			{
				// The indexer is used instead of Add, so a duplicate id does not throw and the
				// later row wins. For example, two rows with id 7 leave only the second one in the
				// table.
				for (int i = 0; i < x.infoList.Count; i++)
				{
					flyPointRefTable[x.infoList[i].id] = x.infoList[i];
				}

                // Grouping runs over the id table after duplicates have collapsed, so each
                // surviving row goes into exactly one scene list.
                foreach (FlyPointRef _flyPointRef in flyPointRefTable.Values)
                {
                    List<FlyPointRef> _refList = null;
                    // The first row seen for a scene creates that scene's empty list in the
                    // dictionary.
                    if (!sceneFlyPointRefTable.ContainsKey(_flyPointRef.scene))
                    {
                        _refList = new List<FlyPointRef>();
                        sceneFlyPointRefTable[_flyPointRef.scene] = new List<FlyPointRef>();
                    }
                    // Reads the list back from the dictionary, so the row is appended to the
                    // stored list. For example, rows 1 and 2 with scene 100 both end up in
                    // sceneFlyPointRefTable[100].
                    _refList = sceneFlyPointRefTable[_flyPointRef.scene] as List<FlyPointRef>;
                    _refList.Add(_flyPointRef);
                }
			}
		});
	}
	
	/// <summary>
	/// An unknown id logs an error and returns null, so callers must null-check the result.
	/// </summary>
	public FlyPointRef GetFlyPointRef(int _id)
	{
		if (!flyPointRefTable.ContainsKey(_id))
		{
			UnityEngine.Debug.LogError("flyPointRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}

		return flyPointRefTable[_id] as FlyPointRef;
	}

    /// <summary>
    /// Unlike GetFlyPointRef, this never returns null: an unknown scene yields a new empty list. A
    /// known scene returns the stored list itself, so a caller that adds to it changes the table.
    /// </summary>
    public List<FlyPointRef> GetFlyPointRefByScene(int _sceneID)
    {
        if (sceneFlyPointRefTable.ContainsKey(_sceneID))
        {
            return sceneFlyPointRefTable[_sceneID] as List<FlyPointRef>;
        }
        return new List<FlyPointRef>();
    }
	#endregion

    #region fettersRefTable
    /// <summary>
    /// Loads the filiation asset into fettersRefTable, keyed by each row's id.
    /// </summary>
    public void InitFettersRefTable()
    {
        pendings++;

        fettersRefTable.Clear();

        AssetMng.instance.LoadAsset<FiliationRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "filiation" + extension, delegate(FiliationRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    fettersRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// Scans every filiation row and collects those whose entourageId equals _id. The cost grows
    /// with the table size. The result is always a new list, which is empty when nothing matches or
    /// the table has not loaded yet.
    /// </summary>
    public List<FiliationRef> GetFiliationListRef(int _id)
    {
        List<FiliationRef> list = new List<FiliationRef>();
        foreach (int id in fettersRefTable.Keys)
        {
            FiliationRef fr = fettersRefTable[id] as FiliationRef;
            if (fr.entourageId == _id)
            {
                list.Add(fr);
            }
        }

        return list;
    }

    /// <summary>
    /// A missing key returns null without logging, unlike the fly-point lookup.
    /// </summary>
    public FiliationRef GetFiliationRef(int _fetterID)
    {
        if (fettersRefTable.ContainsKey(_fetterID))
        {
            return fettersRefTable[_fetterID] as FiliationRef;
        }

        return null;
    }
    
    #endregion

    #region fettersLvRefTable
    /// <summary>
    /// Level rows are keyed by filiationId, not by their own id, so only one level row is kept per
    /// filiation. A second row with the same filiationId replaces the first.
    /// </summary>
    public void InitFettersLvRefTable()
    {
        pendings++;

        fettersLvRefTable.Clear();

        AssetMng.instance.LoadAsset<FiliationLevelRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "filiationLevel" + extension, delegate(FiliationLevelRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    // InitData runs on each row before it is stored, so the row is prepared before
                    // GetFiliationLvRef asks it for step data.
                    x.infoList[i].InitData();

                    fettersLvRefTable[x.infoList[i].filiationId] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// Two-step lookup: find the filiation's level row, then ask that row for the step at _lv.
    /// Returns null if the filiation is unknown or the stored object is not a FiliationLevelRef;
    /// otherwise it returns whatever GetFiliationLevelStepRef gives back.
    /// </summary>
    public FiliationLevelStepRef GetFiliationLvRef(int _id, int _lv)
    {
        if (fettersLvRefTable.ContainsKey(_id))
        {
            FiliationLevelRef lvRef = fettersLvRefTable[_id] as FiliationLevelRef;
            if (lvRef != null)
            {
                return lvRef.GetFiliationLevelStepRef(_lv);
            }
        }

        return null;
    }
    #endregion

    #region fortressRefTable
    public void InitFortressRefTable()
    {
        pendings++;

        fortressRefTable.Clear();

        // Fortress rows are read from the welfare asset and keyed by id.
        AssetMng.instance.LoadAsset<FortressRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "welfare" + extension, delegate(FortressRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    fortressRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    public FortressRef GetFortressRef(int _id)
    {
        if (fortressRefTable.ContainsKey(_id))
        {
            return fortressRefTable[_id] as FortressRef;
        }

        return null;
    }

    /// <summary>
    /// Returns the live table field, not a copy, so changes made by a caller are seen by
    /// GetFortressRef. The other table getters in this file behave the same way.
    /// </summary>
    public FDictionary GetFortressRefTable()
    {
        return fortressRefTable;
    }
    #endregion

    #region GuildDungeonTeamRefTable
    public void InitGuildDungeonTeamRefTable()
    {
        pendings++;

        guildDungeonTeamRefTable.Clear();

        AssetMng.instance.LoadAsset<GuildDungeonRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "guildCopy" + extension, delegate(GuildDungeonRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    guildDungeonTeamRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// The _lev argument is used directly as the key, and rows were stored under their id field.
    /// </summary>
    public GuildDungeonRef GetGuildDungeonTeamRef(int _lev)
    {
        if (guildDungeonTeamRefTable.ContainsKey(_lev))
        {
            return guildDungeonTeamRefTable[_lev] as GuildDungeonRef;
        }

        return null;
    }

    public FDictionary GetGuildDungeonTeamRefTable()
    {
        return guildDungeonTeamRefTable;
    }
    #endregion

    #region GuildFunctionRefTable
    public void InitGuildFunctionRefTable()
    {
        pendings++;

        guildFunctionRefTable.Clear();

        AssetMng.instance.LoadAsset<GuildFunctionRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "guildFunction" + extension, delegate(GuildFunctionRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    guildFunctionRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// The argument is matched against the id keys set in InitGuildFunctionRefTable. A miss returns
    /// null without logging.
    /// </summary>
    public GuildFunctionRef GetGuildFunctionRef(int _lev)
    {
        if (guildFunctionRefTable.ContainsKey(_lev))
        {
            return guildFunctionRefTable[_lev] as GuildFunctionRef;
        }

        return null;
    }

    //公会功能配置表
    public FDictionary GetGuildFunctionRefTable()
    {
        return guildFunctionRefTable;
    }
    #endregion

    #region GuildRankRefTable
    public void InitGuildRankRefTable()
    {
        pendings++;

        guildRankRefTable.Clear();

        AssetMng.instance.LoadAsset<GuildRankRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "guildRanking" + extension, delegate(GuildRankRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    guildRankRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// The argument is matched against row ids. A miss returns null without logging.
    /// </summary>
    public GuildRankRef GetGuildRankRef(int _lev)
    {
        if (guildRankRefTable.ContainsKey(_lev))
        {
            return guildRankRefTable[_lev] as GuildRankRef;
        }

        return null;
    }

    public FDictionary GetGuildRankRefTable()
    {
        return guildRankRefTable;
    }
    #endregion

    #region GuildRedBoxRefTable
    /// <summary>
    /// Each red-box row is indexed twice: by id in guildRedBoxRefTable and by its spend value in
    /// guildRedBoxDiamondRefTable. This lets callers find a row either way.
    /// </summary>
    public void InitGuildRedBoxRefTable()
    {
        pendings++;

        guildRedBoxRefTable.Clear();

        AssetMng.instance.LoadAsset<GuildRedBoxRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "guildRedBox" + extension, delegate(GuildRedBoxRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    guildRedBoxRefTable[x.infoList[i].id] = x.infoList[i];
                    // Keyed by spend, so rows with the same spend collapse to the later one. For
                    // example, rows with id 1 and id 2 that both have spend 100 leave only row 2
                    // under key 100.
                    guildRedBoxDiamondRefTable[x.infoList[i].spend] = x.infoList[i];
                }
            }
        });
    }

    public GuildRedBoxRef GetGuildRedBoxRef(int _lev)
    {
        if (guildRedBoxRefTable.ContainsKey(_lev))
        {
            return guildRedBoxRefTable[_lev] as GuildRedBoxRef;
        }

        return null;
    }

    /// <summary>
    /// Looks up by spend amount rather than by id, using the second index filled in
    /// InitGuildRedBoxRefTable.
    /// </summary>
    public GuildRedBoxRef GetGuildRedBoxDiamondRef(int _lev)
    {
        if (guildRedBoxDiamondRefTable.ContainsKey(_lev))
        {
            return guildRedBoxDiamondRefTable[_lev] as GuildRedBoxRef;
        }

        return null;
    }

    public FDictionary GetGuildRedBoxRefTable()
    {
        return guildRedBoxRefTable;
    }
    #endregion

    #region rechargeRedEnvelopeRefTable
    public void InitRechargeRedEnvelopeRefTable()
    {
        pendings++;

        rechargeRedEnvelopeRefTable.Clear();

        // Rows from the recharge_RedEnvelope asset are keyed by id, following the same count,
        // clear and fill pattern.
        AssetMng.instance.LoadAsset<RechargeRedEnvelopeRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "recharge_RedEnvelope" + extension, delegate(RechargeRedEnvelopeRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    rechargeRedEnvelopeRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    public RechargeRedEnvelopeRef GetRechargeRedEnvelopeRef(int _id)
    {
        if (rechargeRedEnvelopeRefTable.ContainsKey(_id))
        {
            return rechargeRedEnvelopeRefTable[_id] as RechargeRedEnvelopeRef;
        }

        return null;
    }

    public FDictionary GetRechargeRedEnvelopeRefTable()
    {
        return rechargeRedEnvelopeRefTable;
    }
    #endregion

    #region GuildLevRefTable
    public void InitGuildLevRefTable()
    {
        pendings++;

        guildLevRefTable.Clear();

        // Guild level rows are keyed by their level field, so GetGuildLevelRef takes a level
        // number directly.
        AssetMng.instance.LoadAsset<GuildLevelRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "guildLevel" + extension, delegate(GuildLevelRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    guildLevRefTable[x.infoList[i].level] = x.infoList[i];
                }
            }
        });
    }

    public GuildLevelRef GetGuildLevelRef(int _level)
    {
        if (guildLevRefTable.ContainsKey(_level))
        {
            return guildLevRefTable[_level] as GuildLevelRef;
        }

        return null;
    }

    //公会等级配置表
    public FDictionary GetGuildLevelTable()
    {
        return guildLevRefTable;
    }
    #endregion

    #region GuildPointRefTable
    public void InitGuildPointRefTable()
    {
        pendings++;

        guildPointRefTable.Clear();

        // Point rows are keyed by their lv field, so GetGuildPointRef looks them up by level.
        AssetMng.instance.LoadAsset<GuildPointRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "GuildPoint" + extension, delegate(GuildPointRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    guildPointRefTable[x.infoList[i].lv] = x.infoList[i];
                }
            }
        });
    }

    public GuildPointRef GetGuildPointRef(int _level)
    {
        if (guildPointRefTable.ContainsKey(_level))
        {
            return guildPointRefTable[_level] as GuildPointRef;
        }

        return null;
    }
    #endregion

    #region GuildRankingSignRefTable
    public void InitGuildRankingSignRefTable()
    {
        pendings++;

        guildRankingSignRefTable.Clear();

        // Rows from the sign asset are keyed by their level field rather than an id.
        AssetMng.instance.LoadAsset<GuildRankingSignRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "sign" + extension, delegate(GuildRankingSignRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    guildRankingSignRefTable[x.infoList[i].level] = x.infoList[i];
                }
            }
        });
    }

    public GuildRankingSignRef GetGuildRankingSignRef(int _level)
    {
        if (guildRankingSignRefTable.ContainsKey(_level))
        {
            return guildRankingSignRefTable[_level] as GuildRankingSignRef;
        }

        return null;
    }
    #endregion

    #region GuildHomelandRefTable
    public void InitGuildHomelandRefTable()
    {
        pendings++;

        guildHomelandRefTable.Clear();

        // The guild homeland table is filled from the activity_Invasion_set asset, so its entries
        // are ActivityInvasionSetRef rows keyed by id.
        AssetMng.instance.LoadAsset<ActivityInvasionSetRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "activity_Invasion_set" + extension, delegate(ActivityInvasionSetRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    guildHomelandRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    /// <summary>
    /// Despite the parameter name, the lookup key is the row id stored above. A miss returns null.
    /// </summary>
    public ActivityInvasionSetRef GetguildHomelandRef(int _level)
    {
        if (guildHomelandRefTable.ContainsKey(_level))
        {
            return guildHomelandRefTable[_level] as ActivityInvasionSetRef;
        }

        return null;
    }
    #endregion

    #region GuildHomelandMonstrRefTable
    public void InitGuildHomelandMonstrRefTable()
    {
        pendings++;

        guildHomelandMonsterRefTable.Clear();

        // The homeland monster table is filled from the activity_Invasion_monster asset, with
        // ActivityInvasionMonsterRef rows keyed by id.
        AssetMng.instance.LoadAsset<ActivityInvasionMonsterRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "activity_Invasion_monster" + extension, delegate(ActivityInvasionMonsterRefTable x, EResult y)
        {
            pendings--;
            if (y == EResult.Success)
            {
                for (int i = 0; i < x.infoList.Count; i++)
                {
                    guildHomelandMonsterRefTable[x.infoList[i].id] = x.infoList[i];
                }
            }
        });
    }

    public ActivityInvasionMonsterRef GetGuildHomelandMonsterRef(int _level)
    {
        if (guildHomelandMonsterRefTable.ContainsKey(_level))
        {
            return guildHomelandMonsterRefTable[_level] as ActivityInvasionMonsterRef;
        }

        return null;
    }

    public FDictionary GetGuildHomelandMonsterRefTable()
    {
        return guildHomelandMonsterRefTable;
    }
    #endregion

    #region gsRewardRefTable
    public void InitGSRewardRefTable()
	{
		pendings++;
		
		gsRewardRefTable.Clear();
		
		// GS reward rows are keyed by id. Later duplicates overwrite earlier ones, as in the other
		// tables.
		AssetMng.instance.LoadAsset<GSRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "gsReward" + extension, (GSRewardRefTable x, EResult y) => {
			pendings--;
			if (y == EResult.Success)
			{
				for (int i = 0; i < x.infoList.Count; i++)
				{
					gsRewardRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	
	/// <summary>
	/// An unknown id logs an error and returns null.
	/// </summary>
	public GSRewardRef GetGSRewardRef(int _id)
	{
		if (!gsRewardRefTable.ContainsKey(_id))
		{
			UnityEngine.Debug.LogError("gsRewardRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		
		return gsRewardRefTable[_id] as GSRewardRef;
	}
	
	public FDictionary GetGSRewardRefTable()
	{
		return gsRewardRefTable;
	}
	#endregion

	#region growthConfigRefTable
	/// <summary>
	/// Exposes the live level-keyed dictionary that InitgrowConfigDic fills. Callers see it
	/// populate as the growth config load completes.
	/// </summary>
	public Dictionary<int, GrowthConfigRef> GrowConfigDic
	{
		get
		{
			return growConfigDic;
		}
	}

	public void InitGrowthConfigRefTable()
	{
		pendings++;
		
		growthConfigRefTable.Clear();
		
		// Growth config rows come from the guildconfig asset.
		AssetMng.instance.LoadAsset<GrowthConfigRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "guildconfig" + extension, (GrowthConfigRefTable x, EResult y) => {
			pendings--;
			if (y == EResult.Success)
			{
				for (int i = 0; i < x.infoList.Count; i++)
				{
					// Each row is stored by id, then its growDic is built from its parallel lists,
					// and then it is indexed by level in growConfigDic. These three steps run for
					// each row, in that order.
					growthConfigRefTable[x.infoList[i].id] = x.infoList[i];

					InitGrowDic(x.infoList[i]);
					InitgrowConfigDic(x.infoList[i]);
				}
			}
		});
	}

	/// <summary>
	/// Builds a row's type-to-value map by pairing growTypeList and growValueList index by index. A
	/// null row is skipped.
	/// </summary>
	protected void InitGrowDic(GrowthConfigRef _ref)
	{
		if (_ref == null)
		{
			return;
		}

        // Pairing stops at the shorter list, so extra entries are ignored. For example, 3 types
        // and 2 values give only 2 map entries.
        int len = Mathf.Min(_ref.growTypeList.Count, _ref.growValueList.Count);
        for (int i = 0; i < len; i++)
		{
            GrowthType type = _ref.growTypeList[i];
            int value = _ref.growValueList[i];
			// A type that repeats in the list keeps its last value. For example, types [A, A] with
			// values [5, 9] leave A = 9.
			if (!_ref.growDic.ContainsKey(type))
			{
				_ref.growDic.Add(type, value);
			}
			else
			{
				_ref.growDic[type] = value;
			}
		}
	}

	/// <summary>
	/// Indexes growth rows by level, so a later row with the same level replaces the earlier one.
	/// GrowConfigDic therefore holds one row per level.
	/// </summary>
	protected void InitgrowConfigDic(GrowthConfigRef _ref)
	{
		if (_ref == null)
		{
			return;
		}
		
		if (growConfigDic.ContainsKey(_ref.level))
		{
			growConfigDic[_ref.level] = _ref;
		}
		else
		{
			growConfigDic.Add(_ref.level, _ref);
		}
	}
	
	/// <summary>
	/// Looks up by id, not by level; the level view is GrowConfigDic. A miss logs an error and
	/// returns null.
	/// </summary>
	public GrowthConfigRef GetGrowthConfigRef(int _id)
	{
		if (!growthConfigRefTable.ContainsKey(_id))
		{
			UnityEngine.Debug.LogError("growthConfigRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		
		return growthConfigRefTable[_id] as GrowthConfigRef;
	}
	#endregion

	#region growthTypeRefTable
	public void InitGrowthTypeRefTable()
	{
		pendings++;
		
		growthTypeRefTable.Clear();
		
		// Growth type rows come from the Growth asset and are keyed by id.
		AssetMng.instance.LoadAsset<GrowthTypeRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "Growth" + extension, (GrowthTypeRefTable x, EResult y) => {
			pendings--;
			if (y == EResult.Success)
			{
				for (int i = 0; i < x.infoList.Count; i++)
				{
					growthTypeRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}

	public FDictionary GetGrowthTypeRefTable()
	{
		return growthTypeRefTable;
	}
	
	/// <summary>
	/// An unknown id logs an error and returns null.
	/// </summary>
	public GrowthTypeRef GetGrowthTypeRef(int _id)
	{
		if (!growthTypeRefTable.ContainsKey(_id))
		{
			UnityEngine.Debug.LogError("growthTypeRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		
		return growthTypeRefTable[_id] as GrowthTypeRef;
	}
	#endregion

	#region gemIntoRefTable
	public void InitGemIntoRefTable()
	{
		pendings++;
		
		gemIntoRefTable.Clear();
		
		// Gem slot rows come from the StoneSet asset and are keyed by id.
		AssetMng.instance.LoadAsset<GemIntoRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "StoneSet" + extension, delegate(GemIntoRefTable x, EResult y)
		{
			pendings--;
			if (y == EResult.Success)
			{
				for (int i = 0; i < x.infoList.Count; i++)
				{
					gemIntoRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}

	/// <summary>
	/// The slot number is used directly as the row id key. A miss returns null without logging.
	/// </summary>
	public GemIntoRef GetGemIntoRefFormSlot(int _slot)
	{
		if (!gemIntoRefTable.ContainsKey(_slot))
		{
			return null;
		}
		
		return gemIntoRefTable[_slot] as GemIntoRef;
	}
	#endregion

	#region gemIntoPropRefTable
	public void InitGemIntoPropRefTable()
	{
		pendings++;
		
		gemIntoPropRefTable.Clear();
		
		// Gem property rows come from the StoneProperty asset and are keyed by id.
		AssetMng.instance.LoadAsset<GemIntoPropRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "StoneProperty" + extension, delegate(GemIntoPropRefTable x, EResult y)
		{
			pendings--;
			if (y == EResult.Success)
			{
				for (int i = 0; i < x.infoList.Count; i++)
				{
					gemIntoPropRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}

	public GemIntoPropRef GetGemIntoPropRef(int _id)
	{
		if (!gemIntoPropRefTable.ContainsKey(_id))
		{
			return null;
		}
		
		return gemIntoPropRefTable[_id] as GemIntoPropRef;
	}
	#endregion

	#region uiTypeRefTable
	public void InitUiTypeRefTable()
	{
		pendings++;
		
		uiTypeRefTable.Clear();
		
		// Rows are keyed by their guiType enum value rather than by an int id.
		AssetMng.instance.LoadAsset<UiTypeRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "GUITYPE" + extension, delegate(UiTypeRefTable x, EResult y)
		{
			pendings--;
			if (y == EResult.Success)
			{
				for (int i = 0; i < x.infoList.Count; i++)
				{
					uiTypeRefTable[x.infoList[i].guiType] = x.infoList[i];
				}
			}
		});
	}
	
	/// <summary>
	/// The enum value is the key. Types that have no row return null without logging.
	/// </summary>
	public UiTypeRef GetUiTypeRef(GUIType _tppe)
	{
		if (!uiTypeRefTable.ContainsKey(_tppe))
		{
			return null;
		}
		
		return uiTypeRefTable[_tppe] as UiTypeRef;
	}
	#endregion

	#region herosChallengeRefTable
	public void IniHerosChallengeRefTable()
	{
		pendings++;
		
		herosChallengeRefTable.Clear();
		
		AssetMng.instance.LoadAsset<HerosChallengeRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "herosChallenge" + extension, (HerosChallengeRefTable x, EResult y) => {
			pendings--;
			if (y == EResult.Success)
			{
				for (int i = 0; i < x.infoList.Count; i++)
				{
					herosChallengeRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	
	/// <summary>
	/// An unknown id logs an error and returns null.
	/// </summary>
	public HerosChallengeRef GetHerosChallengeRef(int _id)
	{
		if (!herosChallengeRefTable.ContainsKey(_id))
		{
			UnityEngine.Debug.LogError("herosChallengeRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		
		return herosChallengeRefTable[_id] as HerosChallengeRef;
	}
	
	public FDictionary GetHerosChallengeRefTable()
	{
		return herosChallengeRefTable;
	}
	#endregion

	#region heroStarRewardRefTable
	public void InitHeroStarRewardRefTable()
	{
		pendings++;
		
		heroStarRewardRefTable.Clear();
		
		AssetMng.instance.LoadAsset<HeroStarRewardRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "heroStarReward" + extension, (HeroStarRewardRefTable x, EResult y) => {
			pendings--;
			if (y == EResult.Success)
			{
				for (int i = 0; i < x.infoList.Count; i++)
				{
					heroStarRewardRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	
	/// <summary>
	/// An unknown id logs an error and returns null.
	/// </summary>
	public HeroStarRewardRef GetHeroStarRewardRef(int _id)
	{
		if (!heroStarRewardRefTable.ContainsKey(_id))
		{
			UnityEngine.Debug.LogError("heroStarRewardRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		
		return heroStarRewardRefTable[_id] as HeroStarRewardRef;
	}
	
	public FDictionary GetHeroStarRewardRefTable()
	{
		return heroStarRewardRefTable;
	}
	#endregion

	#region heroExpeditionRefTable
	public void InitHeroExpeditionRefTable()
	{
		pendings++;
		
		heroExpeditionRefTable.Clear();
		
		// Expedition rows come from the expedition_task asset and are keyed by id.
		AssetMng.instance.LoadAsset<HeroExpeditionRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "expedition_task" + extension, delegate(HeroExpeditionRefTable x, EResult y)
		{
			pendings--;
			if (y == EResult.Success)
			{
				for (int i = 0; i < x.infoList.Count; i++)
				{
					heroExpeditionRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	
	/// <summary>
	/// An unknown task id returns null without logging.
	/// </summary>
	public HeroExpeditionRef GetHeroTaskRef(int _heroTaskID)
	{
		if (heroExpeditionRefTable.ContainsKey(_heroTaskID))
		{
			return heroExpeditionRefTable[_heroTaskID] as HeroExpeditionRef;
		}
		
		return null;
	}
	#endregion

	#region heroMasteryRefTable
	public void InitHeroMasteryRefTable()
	{
		pendings++;
		
		heroMasteryRefTable.Clear();
		
		AssetMng.instance.LoadAsset<HeroMasteryRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "HeroMastery" + extension, delegate(HeroMasteryRefTable x, EResult y)
		{
			pendings--;
			if (y == EResult.Success)
			{
				for (int i = 0; i < x.infoList.Count; i++)
				{
					heroMasteryRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	
	/// <summary>
	/// Despite the parameter name, the key is the mastery row id. A miss returns null silently.
	/// </summary>
	public HeroMasteryRef GetHeroMasteryRef(int _heroTaskID)
	{
		if (heroMasteryRefTable.ContainsKey(_heroTaskID))
		{
			return heroMasteryRefTable[_heroTaskID] as HeroMasteryRef;
		}
		
		return null;
	}
	
	public FDictionary GetHeroMasteryRefTable()
	{
		return heroMasteryRefTable;
	}
	#endregion
	
	#region heroMasteryGrowRefTable
	public void InitHeroMasteryGrowRefTable()
	{
		pendings++;
		
		heroMasteryGrowRefTable.Clear();
		
		AssetMng.instance.LoadAsset<HeroMasteryGrowRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "MasteryGrow" + extension, delegate(HeroMasteryGrowRefTable x, EResult y)
		{
			pendings--;
			if (y == EResult.Success)
			{
				for (int i = 0; i < x.infoList.Count; i++)
				{
					// InitData runs on each row before it is stored, so the row is prepared before
					// GetMasteryStepRef is called on it.
					x.infoList[i].InitData();
					
					heroMasteryGrowRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	
	/// <summary>
	/// Returns the whole grow row for an id. An unknown id logs an error and returns null.
	/// </summary>
	public HeroMasteryGrowRef GetHeroMasteryGrowRef(int _heroTaskID)
	{
		if (!heroMasteryGrowRefTable.ContainsKey(_heroTaskID))
		{
			UnityEngine.Debug.LogError("heroMasteryGrowRefTable 中找不到索引为" + _heroTaskID + "的配置!");
			return null;
		}
		
		return heroMasteryGrowRefTable[_heroTaskID] as HeroMasteryGrowRef;
	}
	
	/// <summary>
	/// Overload that finds the grow row by id and then returns its step for _lev via
	/// GetMasteryStepRef. An unknown id logs an error and returns null.
	/// </summary>
	public HeroMasteryGrowStepRef GetHeroMasteryGrowRef(int _id, int _lev)
	{
		if (!heroMasteryGrowRefTable.ContainsKey(_id))
		{
			UnityEngine.Debug.LogError("heroMasteryGrowRefTable 中找不到索引为" + _id + "的配置!");
			return null;
		}
		
		HeroMasteryGrowRef growRef = heroMasteryGrowRefTable[_id] as HeroMasteryGrowRef;
		if (growRef != null)
		{
			HeroMasteryGrowStepRef stepRef = growRef.GetMasteryStepRef(_lev);
			return stepRef;
		}
		
		return null;
	}
	
	/// <summary>
	/// The maximum level is the number of entries in the row's stepList; for example, 10 steps give
	/// a maximum of 10. It returns 0 when the id is unknown or the cast fails, and callers cannot
	/// tell that apart from an empty step list.
	/// </summary>
	public int GetEntourageMasteryMaxLevel(int _id)
	{
		if (!heroMasteryGrowRefTable.ContainsKey(_id))
		{
			UnityEngine.Debug.LogError("heroMasteryGrowRefTable 中找不到索引为" + _id + "的配置!");
			return 0;
		}
		
		HeroMasteryGrowRef growRef = heroMasteryGrowRefTable[_id] as HeroMasteryGrowRef;
		if (growRef != null)
		{
			return growRef.stepList.Count;
		}
		return 0;
	}
	#endregion
	
	#region heroMasteryLevelRefTable
	public void InitHeroMasteryLevelRefTable()
	{
		pendings++;
		
		heroMasteryLevelRefTable.Clear();
		
		AssetMng.instance.LoadAsset<HeroMasteryLevelRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "MasteryLevel" + extension, delegate(HeroMasteryLevelRefTable x, EResult y)
		{
			pendings--;
			if (y == EResult.Success)
			{
				for (int i = 0; i < x.infoList.Count; i++)
				{
					// Mastery level rows are keyed by their level field.
					heroMasteryLevelRefTable[x.infoList[i].level] = x.infoList[i];
				}
			}
		});
	}
	
	/// <summary>
	/// Returns the row for the next level, at key _totalLev + 1; for example, a total of 4 reads
	/// row 5. It returns null once the total reaches the last configured level.
	/// </summary>
	public HeroMasteryLevelRef GetHeroMasteryLevelRef(int _totalLev)
	{
		if (heroMasteryLevelRefTable.ContainsKey(_totalLev + 1))
		{
			return heroMasteryLevelRefTable[_totalLev + 1] as HeroMasteryLevelRef;
		}
		
		return null;
	}
	
	public FDictionary GetHeroMasteryLevelRefTable()
	{
		return heroMasteryLevelRefTable;
	}
	#endregion

	#region improveRefTable
	public void InitImproveRefTable()
	{
		pendings++;

		improveRefTable.Clear();

		// Improve rows come from the ImproveLevelConfig asset and are keyed by id, with the same
		// count, clear and fill steps as the other tables.
		AssetMng.instance.LoadAsset<ImproveRefTable>(AssetMng.GetPathWithoutExtension("Config/", AssetPathType.PersistentDataPath) + "ImproveLevelConfig" + extension, delegate(ImproveRefTable x, EResult y)
		{
			pendings--;
			if (y == EResult.Success)
			{
				for (int i = 0; i < x.infoList.Count; i++)
				{
					// Indexer assignment again, so duplicate ids keep the later row.
					improveRefTable[x.infoList[i].id] = x.infoList[i];
				}
			}
		});
	}
	#endregion
}
